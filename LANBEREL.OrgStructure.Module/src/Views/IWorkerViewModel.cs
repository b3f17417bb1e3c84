/*
 * Declares what the worker form host exposes: the current tab and an error flag, along with
 * commands, a can-close notification and a region lifetime. In WorkerViewModel, HasErrors becomes
 * true when Save finds the worker invalid and is reset when a worker opens.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Events;
using System.Runtime.Remoting.Contexts;
using LANBEREL.OrgStructure.Module.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.OrgStructure.Module.Enums;

namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// Contract for the worker form host; setting CurrentWorkerTab navigates the matching tab
    /// region.
    /// </summary>
    internal interface IWorkerViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime
    {
        WorkerTabs CurrentWorkerTab { get; set; }
        Boolean HasErrors { get; }
    }
}
