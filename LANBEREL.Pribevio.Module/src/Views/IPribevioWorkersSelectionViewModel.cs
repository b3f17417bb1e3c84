/*
 * Declares the worker selection view model: Initialize supplies a connection and a callback that
 * receives the chosen worker, while the other members expose the worker list and its paging state,
 * with only the list and page number settable from outside.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IPribevioWorkersSelectionViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged, IConfirmNavigationRequest, INavigationAware
    {
        List<IWorkerInfo> Workers { get; set; }

        void Initialize(IConnection selectedConnection, Action<IWorkerInfo> selectionResult);

        List<IWorkerInfo> CurrentPageItems { get; }

        int TotalItemsCount { get; }

        int ItemsPerPage { get; }

        int CurrentPageNumber { get; set; }
    }
}
