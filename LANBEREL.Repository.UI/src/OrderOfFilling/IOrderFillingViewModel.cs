/*
 * Host contract for filling-order navigation: exposes the shown view and takes a starting
 * document, while also taking part in Prism region lifetime, navigation confirmation and close
 * notification.
 */
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Repository.UI.OrderOfFilling
{
    public interface IOrderFillingViewModel<T> : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INotifyCanCloseChanged where T : class
    {
        FrameworkElement CurrentOrderFilling { get; }

        void SetDocument(T document);
    }
}
