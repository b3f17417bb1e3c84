/*
 * Declares the bindable contract for a worker's employment data: personnel number, hiring and
 * termination dates with their order numbers, division, post, contract details, work type and
 * working conditions. Every choice pairs a list that has no setter with a settable Selected
 * property for the chosen item. All dates are nullable, so a date that has not been entered is
 * null. Divisions is an ObservableCollection, so the view sees items that are added or removed
 * without the property itself being replaced.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.UI;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.Repository.Enums;
using LANBEREL.OrgStructure.Module.Events;
using LANBEREL.OrgStructure.Module.Enums;
using LANBEREL.OrgStructure.Module.Constants;
using LANBEREL.Utility;

namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// The staff-data tab: it receives the actual divisions through SelectWorkerTabsEvent and can
    /// approve or refuse navigating away.
    /// </summary>
    internal interface IStaffDataWorkerViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IDataErrorInfo, IConfirmNavigationRequest, INavigationAware
    {
        string PersonnelNumber { get; set; }
        DateTime? RecruitmentDate { get; set; }
        DateTime? TerminationDate { get; set; }
        string NumberOfRecruitmentOrder { get; set; }
        string NumberOfTerminationOrder { get; set; }
        DateTime? TerminationOrderDate { get; set; }

        ObservableCollection<IDivision> Divisions { get; }
        IDivision SelectedDivision { get; set; }
        
        IEnumerable<IPost> Posts { get; }
        IPost SelectedPost { get; set; }
        
        string ContractNumber { get; set; }
        IEnumerable<ContractType> ContractTypes { get; }
        ContractType SelectedContractType { get; set; }
        DateTime? ContractDate { get; set; }
        IEnumerable<ProbationPeriod> ProbationPeriods { get; }
        ProbationPeriod SelectedProbationPeriod { get; set; }
        
        IEnumerable<WorkType> WorkTypes { get; }
        WorkType SelectedWorkType { get; set; }
        IEnumerable<WorkingConditions> WorkingConditions { get; }
        WorkingConditions SelectedWorkingCondition { get; set; }

        /// <summary>
        /// These flags switch the post field between picking a post from the list and editing a
        /// post name.
        /// </summary>
        Boolean IsSelectingPost { get; set; }
        Boolean IsEditingPost { get; set; }
        string EditingPostName { get; set; }
        /// <summary>
        /// PostToFind is a separate settable string, apart from SelectedPost and EditingPostName.
        /// </summary>
        string PostToFind { get; set; }
    }
}
