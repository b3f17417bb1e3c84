/*
 * Backs a worker's staffing-data tab: it shows and edits personnel number, order numbers and
 * dates, division, post, employment contract and work-type fields directly on a worker entity that
 * arrives through an event-aggregator message. Prism navigation drives the event wiring: arriving
 * at the view subscribes to open, close and validate events, and leaving it unsubscribes. When the
 * open event delivers a worker, the view model keeps it, loads that company's posts through a
 * unit-of-work scope and raises a change for every bound property. A validate request first drops
 * contract, division and post objects that hold nothing. It then checks the worker and those parts
 * and writes messages into an errors store that the IDataErrorInfo members read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.ComponentModel;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.EnterpriseLibrary.Validation;

using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.UoW;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.Module.Events;

namespace LANBEREL.OrgStructure.Module.Views
{
    internal class StaffDataWorkerViewModel : WithCommandsViewModel, IStaffDataWorkerViewModel
    {
        /// <summary>
        /// Holds per-property error messages; IsValid clears and refills it, and the IDataErrorInfo
        /// members read from it.
        /// </summary>
        protected IViewModelErrorsInfo _errorsInfo;
        protected IEventAggregator _eventAggregator;
        protected IOrgStructureDalFacade _dalFacade;
        protected IOrgStructureUoWService _uowService;
        protected readonly IWorkerPartBuilder _workerPartBuilder;

        /// <summary>
        /// Set once by OpenWorkerHandler and never replaced; until then the getters fall back to
        /// null or zero, while the setters assume it is present.
        /// </summary>
        protected IWorker _worker;
        protected bool _isEditingPost;
        /// <summary>
        /// The post shown in the inline editor: a new entity from AddPost or an existing one from
        /// EditPost, saved by SavePost.
        /// </summary>
        protected IPost _editingPost;
        protected bool _isSelectingPost;
        protected string _postToFind;
        /// <summary>
        /// Every post of the current company, sorted by title; Posts filters this list and does not
        /// query again.
        /// </summary>
        protected IEnumerable<IPost> _posts;

        /// <summary>
        /// Keeps SubscribeEvents and UnSubscribeEvents idempotent, so a handler is never attached
        /// twice and never detached when it was not attached.
        /// </summary>
        private bool _subscribed;
        /// <summary>
        /// Together with _worker, marks whether a worker has been loaded; OpenWorkerHandler acts
        /// only while both are null.
        /// </summary>
        private ICompany _company;

        public StaffDataWorkerViewModel(IEventAggregator eventAggregator, IOrgStructureDalFacade dalFacade,
                                        IOrgStructureUoWService uowService, IWorkerPartBuilder workerPartBuilder)
        {
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _workerPartBuilder = workerPartBuilder;
            SetupViewModel();
        }

        /// <summary>
        /// Returns false, so Prism drops this instance when the region navigates away, and a later
        /// visit builds a new one with empty state.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            UnSubscribeEvents();
        }

        /// <summary>
        /// Subscribing here and not in the constructor means events reach only the view model that
        /// is currently shown.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            SubscribeEvents();
        }

        string IDataErrorInfo.Error
        {
            get { return _errorsInfo.Error; }
        }

        /// <summary>
        /// Returns the message IsValid stored for that property name, which the binding uses to
        /// show the field as invalid.
        /// </summary>
        string IDataErrorInfo.this[string columnName]
        {
            get { return _errorsInfo[columnName]; }
        }

        public string PersonnelNumber
        {
            get { return _worker.With(w => w.PersonnelNumber); }
            set
            {
                _worker.PersonnelNumber = value;
                RaisePropertyChanged(() => PersonnelNumber);
            }
        }

        public DateTime? RecruitmentDate
        {
            get { return _worker != null ? _worker.RecruitmentDate : null; }
            set
            {
                _worker.RecruitmentDate = value;
                RaisePropertyChanged(() => RecruitmentDate);
            }
        }

        public DateTime? TerminationDate
        {
            get { return _worker != null ? _worker.TerminationDate : null; }
            set
            {
                _worker.TerminationDate = value;
                RaisePropertyChanged(() => TerminationDate);
            }
        }

        public DateTime? TerminationOrderDate
        {
            get { return _worker != null ? _worker.TerminationOrderDate : null; }
            set
            {
                _worker.TerminationOrderDate = value;
                RaisePropertyChanged(() => TerminationOrderDate);
            }
        }

        public string NumberOfRecruitmentOrder
        {
            get { return _worker.With(w => w.NumberOfRecruitmentOrder); }
            set
            {
                _worker.NumberOfRecruitmentOrder = value;
                RaisePropertyChanged(() => NumberOfRecruitmentOrder);
            }
        }

        public string NumberOfTerminationOrder
        {
            get { return _worker.With(w => w.NumberOfTerminationOrder); }
            set
            {
                _worker.NumberOfTerminationOrder = value;
                RaisePropertyChanged(() => NumberOfTerminationOrder);
            }
        }

        public ObservableCollection<IDivision> Divisions { get; protected set; }

        /// <summary>
        /// Matches the worker's division to an entry of Divisions by title, not by reference, so
        /// the combo box gets an instance from its own list; First throws if no entry has that
        /// title.
        /// </summary>
        public IDivision SelectedDivision
        {
            get
            {
                return _worker == null || _worker.Division == null
                       ? null
                       : Divisions.First(d => d.DivisionTitle == _worker.Division.DivisionTitle);
            }
            set
            {
                if (value != null)
                {
                    _worker.Division = value;
                }
                else
                {
                    _worker.Division = null;
                }
                RaisePropertyChanged(() => SelectedDivision);
            }
        }

        public IEnumerable<IPost> Posts
        {
            get
            {
                // Filters by case-insensitive substring match; for example PostToFind "eng" keeps
                // "Senior Engineer" and "Engineer" but drops "Manager". An empty or null search
                // returns the whole list.
                return !string.IsNullOrEmpty(PostToFind)
                       ? _posts.Where(p => p.PostTitle.ToLower().Contains(PostToFind.ToLower()))
                       : _posts;
            }
        }

        public IPost SelectedPost
        {
            get { return _worker.With(w => w.Post); }
            set
            {
                _worker.Post = value;
                RaisePropertyChanged(() => SelectedPost);
            }
        }

        public bool IsSelectingPost
        {
            get { return _isSelectingPost; }
            set
            {
                _isSelectingPost = value;
                RaisePropertyChanged(() => IsSelectingPost);
            }
        }

        public bool IsEditingPost
        {
            get { return _isEditingPost; }
            set
            {
                _isEditingPost = value;
                RaisePropertyChanged(() => IsEditingPost);
            }
        }

        /// <summary>
        /// Text of the inline post editor; with no editing post it reads null and ignores writes,
        /// but still raises the change.
        /// </summary>
        public string EditingPostName
        {
            get { return _editingPost.With(p => p.PostTitle); }
            set
            {
                if (_editingPost != null && value != null)
                    _editingPost.PostTitle = value;
                RaisePropertyChanged(() => EditingPostName);
            }
        }

        public string PostToFind
        {
            get { return _postToFind; }
            set
            {
                _postToFind = value;
                RaisePropertyChanged(() => PostToFind);
                // Posts is computed from PostToFind, so the list binding must be told to re-read
                // it each time the search text changes.
                RaisePropertyChanged(() => Posts);
            }
        }

        public string ContractNumber
        {
            // Yields null when either the worker or its contract is missing.
            get { return _worker.With(w => w.EmploymentContract.With(c => c.ContractNumber)); }
            set
            {
                // Creates the contract the first time any contract field is set, so a worker with
                // no contract can be edited; CleanEmptyProperties removes it again if every field
                // ends up blank.
                if (_worker.EmploymentContract == null)
                    _worker.EmploymentContract = _workerPartBuilder.GetIEmploymentContractEntity();
                _worker.EmploymentContract.ContractNumber = value;
                RaisePropertyChanged(() => ContractNumber);
            }
        }

        public IEnumerable<ContractType> ContractTypes { get; protected set; }

        public ContractType SelectedContractType
        {
            // Shows the enum's zero value while there is no worker or contract; reading it never
            // creates a contract.
            get { return _worker == null || _worker.EmploymentContract == null ? 0 : _worker.EmploymentContract.ContractType; }
            set
            {
                if (_worker.EmploymentContract == null) _worker.EmploymentContract = _workerPartBuilder.GetIEmploymentContractEntity();
                _worker.EmploymentContract.ContractType = value;
                RaisePropertyChanged(() => SelectedContractType);
            }
        }

        public DateTime? ContractDate
        {
            get { return _worker == null || _worker.EmploymentContract == null ? null : _worker.EmploymentContract.ContractDate; }
            set
            {
                if (_worker.EmploymentContract == null) _worker.EmploymentContract = _workerPartBuilder.GetIEmploymentContractEntity();
                _worker.EmploymentContract.ContractDate = value;
                RaisePropertyChanged(() => ContractDate);
            }
        }

        public IEnumerable<ProbationPeriod> ProbationPeriods { get; protected set; }

        public ProbationPeriod SelectedProbationPeriod
        {
            get { return _worker == null || _worker.EmploymentContract == null ? 0 : _worker.EmploymentContract.ProbationPeriod; }
            set
            {
                if (_worker.EmploymentContract == null) _worker.EmploymentContract = _workerPartBuilder.GetIEmploymentContractEntity();
                _worker.EmploymentContract.ProbationPeriod = value;
                RaisePropertyChanged(() => SelectedProbationPeriod);
            }
        }

        public IEnumerable<WorkType> WorkTypes { get; protected set; }

        public WorkType SelectedWorkType
        {
            // Falls back to the enum's zero value before a worker is loaded.
            get { return _worker == null ? 0 : _worker.WorkType; }
            set
            {
                _worker.WorkType = value;
                RaisePropertyChanged(() => SelectedWorkType);
            }
        }

        public IEnumerable<WorkingConditions> WorkingConditions { get; protected set; }

        public WorkingConditions SelectedWorkingCondition
        {
            get { return _worker == null ? 0 : _worker.WorkingConditions; }
            set
            {
                _worker.WorkingConditions = value;
                RaisePropertyChanged(() => SelectedWorkingCondition);
            }
        }

        private void SubscribeEvents()
        {
            if (!_subscribed)
            {
                _eventAggregator.GetEvent<SelectWorkerTabsEvent>().Subscribe(OpenWorkerHandler);
                // UnSubscribeEvents has an optional EventArgs parameter, so it also serves as the
                // close-event handler and detaches all three subscriptions when the worker closes.
                _eventAggregator.GetEvent<OnWorkerCloseEvent>().Subscribe(UnSubscribeEvents);
                _eventAggregator.GetEvent<ValidateWorkerEvent>().Subscribe(ValidateHandler);
                _subscribed = true;
            }
        }

        private void UnSubscribeEvents(EventArgs args = null)
        {
            if (_subscribed)
            {
                _eventAggregator.GetEvent<SelectWorkerTabsEvent>().Unsubscribe(OpenWorkerHandler);
                _eventAggregator.GetEvent<OnWorkerCloseEvent>().Unsubscribe(UnSubscribeEvents);
                _eventAggregator.GetEvent<ValidateWorkerEvent>().Unsubscribe(ValidateHandler);
                _subscribed = false;
            }
        }

        private void OpenWorkerHandler(SelectWorkerTabsEventArg args)
        {
            // Only the first open message is used; later ones are ignored because this instance
            // stays tied to one worker and company.
            if (_worker == null && _company == null)
            {
                var worker = args.Worker;
                var company = args.ForCompany;
                var divisions = args.ActualDivisions;

                _worker = worker;
                _company = company;
                // Posts are loaded after _company is set because the query filters by it.
                GetPosts();
                Divisions = divisions.ToObservableCollection();
                RefreshVisualData();
            }
        }

        private void ValidateHandler(ValidateWorkerEventArg arg)
        {
            // Cleaning runs first so that placeholder parts made by the setters are not validated.
            // For example, typing a contract number and then erasing it leaves an empty contract
            // that is removed here, so no ContractNumber error appears.
            CleanEmptyProperties();
            if (!IsValid())
            {
                // Only ever sets IsValid to false, never back to true, so if several subscribers
                // check the same argument, any one failing marks the whole worker invalid.
                arg.IsValid = false;
            }
        }

        private void ConfigureCommands()
        {
            Commands["AddPost"] = new DelegateCommand(() =>
                {
                    // Toggles rather than sets the flag, so a second click closes the editor, yet
                    // a fresh post for the current company is still created and assigned.
                    IsEditingPost = !IsEditingPost;
                    _editingPost = _dalFacade.Repositories.PostRepository.CreateNew().ForCompany(_company).Done();
                    RaisePropertyChanged(() => EditingPostName);
                });
            Commands["EditPost"] = new DelegateCommand<IPost>(p =>
                {
                    IsEditingPost = true;
                    _editingPost = p;
                    RaisePropertyChanged(() => EditingPostName);
                });
            Commands["SavePost"] = new DelegateCommand(() =>
                {
                    // A blank title keeps the editor open and saves nothing.
                    if (!string.IsNullOrEmpty(EditingPostName))
                    {
                        IsEditingPost = false;
                        // Saves in a scope created with the Suppress option and commits it, then
                        // reloads the list so the new or renamed post appears in sorted order.
                        using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
                        {
                            _dalFacade.Repositories.PostRepository.Save(_editingPost);
                            scope.Commit();
                        }
                        GetPosts();
                    }
                });
            Commands["SelectPost"] = new DelegateCommand<IPost>(p =>
                {
                    // Assigning the post to the worker and closing the picker happen in one
                    // command, so one click in the list both selects and dismisses.
                    SelectedPost = p;
                    IsSelectingPost = false;
                });
        }

        private bool IsValid()
        {
            // Old messages are removed first, so a field fixed since the last check no longer
            // shows an error.
            _errorsInfo.Clear();
            var result = Validation.Validate(_worker);
            if (_worker.EmploymentContract != null)
            {
                // Only the contract-number rule is reported; failures on other contract fields do
                // not add a message here.
                var employmentContractResults = Validation.Validate(_worker.EmploymentContract).GetValidationResultsFor(() => _worker.EmploymentContract.ContractNumber);
                if (employmentContractResults.Any())
                {
                    _errorsInfo[() => ContractNumber] = employmentContractResults.FirstOrDefault().Message;
                }
            }
            if (_worker.Division != null)
            {
                var divisionValidation = Validation.Validate(_worker.Division);
                var divisionResult1 = divisionValidation.GetValidationResultsFor(() => _worker.Division.DivisionTitle);
                var divisionResult2 = divisionValidation.GetValidationResultsFor(() => _worker.Division.Email);
                var divisionResult3 = divisionValidation.GetValidationResultsFor(() => _worker.Division.Manager);
                var divisionResult4 = divisionValidation.GetValidationResultsFor(() => _worker.Division.PhoneNumber);
                // A failure in any of the four division fields produces one fixed message on
                // SelectedDivision, because the view has no separate field for each of them.
                if (divisionResult1.Any() || divisionResult2.Any() || divisionResult3.Any() || divisionResult4.Any())
                {
                    _errorsInfo[() => SelectedDivision] = "Подразделение заполнено неправильно";
                }
            }
            if (_worker.Post != null)
            {
                var postResults = Validation.Validate(_worker.Post).GetValidationResultsFor(() => _worker.Post.PostTitle);
                if (postResults.Any())
                {
                    _errorsInfo[() => SelectedPost] = postResults.FirstOrDefault().Message;
                }
            }
            // Of the worker's own results, only these three properties are turned into messages.
            var personnelNumberResults = result.GetValidationResultsFor(() => _worker.PersonnelNumber);
            var numberofRecOrderResults = result.GetValidationResultsFor(() => _worker.NumberOfRecruitmentOrder);
            var numberOfTerminationOrderResults = result.GetValidationResultsFor(() => _worker.NumberOfTerminationOrder);
            if (personnelNumberResults.Any())
            {
                _errorsInfo[() => PersonnelNumber] = personnelNumberResults.FirstOrDefault().Message;
            }
            if (numberofRecOrderResults.Any())
            {
                _errorsInfo[() => NumberOfRecruitmentOrder] = numberofRecOrderResults.FirstOrDefault().Message;
            }
            if (numberOfTerminationOrderResults.Any())
            {
                _errorsInfo[() => NumberOfTerminationOrder] = numberOfTerminationOrderResults.FirstOrDefault().Message;
            }
            // The empty name tells bindings that every property changed, so each field re-reads
            // the IDataErrorInfo indexer and shows or clears its error.
            RaisePropertyChanged("");
            // Reports success when the store's summary Error text is empty after all the checks
            // above.
            return string.IsNullOrEmpty(_errorsInfo.Error);

        }

        private void SetupViewModel()
        {
            _errorsInfo = new ViewModelErrorsInfo();
            // The four option lists are built once from every value of each enum, in declaration
            // order, and bound to the combo boxes.
            ContractTypes = Enum.GetValues(typeof(ContractType)).Cast<ContractType>().ToList();
            ProbationPeriods = Enum.GetValues(typeof(ProbationPeriod)).Cast<ProbationPeriod>().ToList();
            WorkTypes = Enum.GetValues(typeof(WorkType)).Cast<WorkType>().ToList();
            // The fully qualified enum name is needed because the WorkingConditions property in
            // this class has the same name.
            WorkingConditions = Enum.GetValues(typeof(LANBEREL.Repository.Enums.WorkingConditions)).Cast<LANBEREL.Repository.Enums.WorkingConditions>().ToList();
            ConfigureCommands();
        }

        private void GetPosts()
        {
            // Runs in a new scope, and ToList reads every row before the scope is disposed, so
            // later filtering works only on memory.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                var qParam = new PostQueryParam { ForCompany = _company };
                _posts = _dalFacade.Repositories.PostRepository.Query(qParam).OrderBy(p => p.PostTitle).ToList();
            }
            RaisePropertyChanged(() => Posts);
        }

        private void RefreshVisualData()
        {
            // Closes the post picker and editor left open for an earlier worker, then refreshes
            // every binding for the newly loaded one.
            IsSelectingPost = false;
            IsEditingPost = false;
            RaisePropertyChanged("");
        }

        private void CleanEmptyProperties()
        {
            if (_worker.EmploymentContract != null)
            {
                var contract = _worker.EmploymentContract;
                // A contract counts as empty only when it has no date, a blank number, and Unknown
                // for both type and probation period. A contract with only a date set is kept.
                if (!contract.ContractDate.HasValue
                    && contract.ContractNumber.IsNullEmptyOrWhiteSpace()
                    && contract.ContractType == Repository.Enums.ContractType.Unknown
                    && contract.ProbationPeriod == ProbationPeriod.Unknown)
                {
                    _worker.EmploymentContract = null;
                }
            }
            if (_worker.Division != null)
            {
                var division = _worker.Division;
                // The division is dropped only when all four text fields are blank; one filled
                // field keeps it, and then it is validated.
                if (division.DivisionTitle.IsNullEmptyOrWhiteSpace() && division.Email.IsNullEmptyOrWhiteSpace()
                    && division.Manager.IsNullEmptyOrWhiteSpace() && division.PhoneNumber.IsNullEmptyOrWhiteSpace())
                {
                    _worker.Division = null;
                }
            }
            // A post is kept or dropped by its title alone.
            if (_worker.Post != null && _worker.Post.PostTitle.IsNullEmptyOrWhiteSpace())
            {
                _worker.Post = null;
            }
        }
    }
}
