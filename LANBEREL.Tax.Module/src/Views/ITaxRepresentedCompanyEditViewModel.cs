/*
 * Contract for editing a represented company together with its tax routes. Setup receives the
 * payload of the company-loaded event; the observable route adapters, the procuration switches,
 * the one-window tax code and the create and read-only modes describe the edit state.
 * ConfirmDeleteDialog is the dialog request for delete confirmation.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.Module.Views.Utility;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxRepresentedCompanyEditViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, Microsoft.Practices.Prism.Regions.IRegionMemberLifetime
    {
        void Setup(CompanyForEditLoadedEvent parameters);

        bool IsJuridical { get; }
        ObservableCollection<ITaxRouteAdapter> Routes { get; }
        bool ConnectionIsNeeded { get; set; }
        bool ChangeProcurationRepresentativeAcordingRoute { get; set; }
        bool ChangeProcurationAcordingRoute { get; set; }
        bool UseProcurationForAllRoutes { get; set; }
        bool IsCreateMode { get; set; }
        /// <summary>
        /// Value and visibility are separate settable members, so showing the code is controlled
        /// apart from its content.
        /// </summary>
        string OneWindowTaxCode { get; set; }
        bool ShowOneWindowTaxCode { get; set; }

        UserDialogRequest ConfirmDeleteDialog { get; }

        bool IsReadOnly { get; }
    }
}
