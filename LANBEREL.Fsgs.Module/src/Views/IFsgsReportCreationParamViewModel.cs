/*
 * Contract for the report creation parameters view: a connection and a meta-form summary, both
 * settable for binding, in a Prism region that can confirm or veto navigation away.
 */
using System.Collections.Generic;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsReportCreationParamViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        CanCloseUserDialogRequestt DialogRequest { get; }
        IEnumerable<ConnectionsAdapter> Connections { get; }
        ConnectionsAdapter SelectedConnection { get; set; }
        IMetaFormSummary SelectedMetaForm { get; set; }
    }
}
