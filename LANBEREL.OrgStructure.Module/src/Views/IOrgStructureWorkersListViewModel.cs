/*
 * Contract for the workers list view model: a read-only list of worker items and filters by
 * FioFilter text, active or dismissed state, men or women and an optional date, with dialog
 * requests and an expanded-filter flag.
 */
using System;
using System.Collections.Generic;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.OrgStructure.Module.Views
{
    internal interface IOrgStructureWorkersListViewModel : IDelayBusyViewModel
    {

        IList<IWorkerListItem> Workers { get; }
        String FioFilter { get; set; }
        Boolean IsShowActiveWorkers { get; set; }
        Boolean IsShowDismissedWorkers { get; set; }
        Boolean IsShowMans { get; set; }
        Boolean IsShowWomans { get; set; }
        DateTime? FilterDate { get; set; }
        CanCloseUserDialogRequestt DialogRequest { get; }
        Boolean IsFilterExpanded { get; set; }
        UserDialogRequest ErrorDialog { get; }
    }
}
