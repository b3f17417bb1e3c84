/*
 * Joins the company mail settings contract with the view model and property change contracts; it
 * adds nothing else.
 */
using System.ComponentModel;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxCompanyMailSettingsViewModel : ICompanyMailSettingsViewModel, IViewModel, INotifyPropertyChanged
    {
    }
}
