/*
 * Contract for choosing a meta-form template from an observable MetaForms collection, with
 * settable name and OKUD filters, a switch for old templates and busy state.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections.ObjectModel;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IReportListViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        string FormNameFilter { get; set; }
        string OkudFilter { get; set; }
        bool IsShowOldTemplates { get; set; }

        CanCloseUserDialogRequestt DialogRequest { get; set; }

        bool IsBusy { get; }

        IMetaFormSummary SelectedMetaForm { get; set; }
        ObservableCollection<IMetaFormSummary> MetaForms { get; }
    }
}
