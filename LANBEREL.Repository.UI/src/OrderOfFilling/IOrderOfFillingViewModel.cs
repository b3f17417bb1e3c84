/*
 * View model of one filling-order page, with a NavigateTo delegate that receives the pages it
 * opens.
 */
using LANBEREL.Utility.MVVM;
using System.Windows;

namespace LANBEREL.Repository.UI.OrderOfFilling
{
    public interface IOrderOfFillingViewModel : IWithCommandsViewModel
    {
        NavigationDelegate NavigateTo { get; set; }
    }
}
