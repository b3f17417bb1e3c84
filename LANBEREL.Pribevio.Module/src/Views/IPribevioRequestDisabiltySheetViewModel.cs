/*
 * Declares the view model for requesting disability sheets, joining navigation, close-confirmation
 * and can-close notification contracts with one replaceable list of request rows.
 */
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.Module.Views.PribevioDisabilitySheets;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IPribevioRequestDisabiltySheetViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        ObservableCollection<IRequestDisabiltySheetAdapter> DisabiltySheetList { get; set; }
    }
}
