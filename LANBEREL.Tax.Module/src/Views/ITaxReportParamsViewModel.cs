/*
 * Contract for the report parameters screen, where a route, reporting period, year and form are
 * each chosen from their own list into a settable selection. ReportingYear is a nullable int, so a
 * missing year can be represented, and Years is observable so the bound list can change.
 * ErrorRequest is the dialog request for errors.
 */
using LANBEREL.Repository;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Repository.Entities;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxReportParamsViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        IEnumerable<ITaxRoute> Routes { get; }
        ITaxRoute SelectedRoute { get; set; }
        IEnumerable<IReportingPeriod> ReportingPeriods { get; }
        IReportingPeriod SelectedReportingPeriod { get; set; }
        ObservableCollection<int> Years { get; }
        int? ReportingYear { get; set; }

        IEnumerable<IReportingInfo> FormsCollection { get; }
        IReportingInfo SelectedForm { get; set; }
        UserDialogRequest ErrorRequest { get; }
    }
}
