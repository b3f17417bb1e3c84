/*
 * Contract for the report creation parameters view model. The user picks a period from Periods, a
 * year, and a form from Forms; period and year are nullable so they can stay unset. As a Prism
 * navigation target, it can confirm or hold navigation away through IConfirmNavigationRequest.
 */
using LANBEREL.Repository.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;
using LANBEREL.CalviNia.DAL.Enums;

namespace LANBEREL.CalviNia.Module.Views
{
    interface ICalviNiaReportCreationParamsViewModel :
        IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        IEnumerable<PeriodType> Periods { get; }

        Nullable<PeriodType> SelectedPeriod
        {
            get;
            set;
        }

        Nullable<int> SelectedYear
        {
            get;
            set;
        }

        IEnumerable<IBaseReportingInfo> Forms { get; }

        IBaseReportingInfo SelectedForm
        {
            get;
            set;
        }

        UserDialogRequest ErrorRequest { get; }

        CanCloseUserDialogRequestt DialogRequest { get; }
    }
}
