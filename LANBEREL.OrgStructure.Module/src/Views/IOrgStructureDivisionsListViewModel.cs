/*
 * Contract for the divisions list view model: a read-only list of divisions, a search string, a
 * user dialog request, an error dialog and a flag for whether the filter area is expanded.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.OrgStructure.Module.Events;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.OrgStructure.Module.Views
{
    internal interface IOrgStructureDivisionsListViewModel : IDelayBusyViewModel
    {
        IList<IDivision> Divisions { get; }
        string FindQuery { get; set; }
        CanCloseUserDialogRequestt DialogRequest { get; }
        UserDialogRequest ErrorDialog { get; }
        Boolean IsFilterExpanded { get; set; }
    }
}
