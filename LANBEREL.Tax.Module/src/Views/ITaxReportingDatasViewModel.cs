/*
 * Contract for picking reporting data documents: SelectedDocuments is a settable non-generic
 * IEnumerable holding the current selection, while Documents and ObjectiveReportingDatas are
 * read-only sources for the view. CanContinue tells the view whether moving on is allowed.
 */
using LANBEREL.Repository;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Tax.LogicLayer.Entities;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxReportingDatasViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        IEnumerable SelectedDocuments { get; set; }
        IEnumerable<IDocumentRowAdapter> Documents { get; }
        IEnumerable<IObjectiveReportingDataInfo> ObjectiveReportingDatas { get; }

        bool CanContinue { get; }
    }
}
