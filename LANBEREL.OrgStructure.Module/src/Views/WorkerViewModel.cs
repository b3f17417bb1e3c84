/*
 * Drives the worker edit form. An OpenWorkerEvent supplies the worker and company, and the switch
 * to the personal tab navigates that tab's region and publishes SelectWorkerTabsEvent to pass the
 * data on. Save publishes ValidateWorkerEvent so subscribers can veto, then runs the injected save
 * action in a Task. Back on the UI thread it either reports a failure or closes the form and
 * publishes UpdateWorkersEvent. Every close, from Save or Cancel, goes through the CanCloseDialog
 * setter, which tears down the subscription and both tab regions.
 */
using System;
using System.Runtime.Remoting.Contexts;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.Module.Constants;
using LANBEREL.OrgStructure.Module.Enums;
using LANBEREL.Repository.Constants;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.OrgStructure.Module.Events;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq.Expressions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility;
using LANBEREL.Infrastructure.Interface.Events;

namespace LANBEREL.OrgStructure.Module.Views
{
    internal class WorkerViewModel : WithCommandsViewModel, IWorkerViewModel
    {
        #region Fields

        protected IRegionManager _regionManager;
        protected IEventAggregator _eventAggregator;
        protected bool _canCloseDialog = false;
        /// <summary>
        /// Starts as default(WorkerTabs), which is 0 and matches neither Personal (1) nor Staff
        /// (2), so the first switch to Personal passes the change check in the setter.
        /// </summary>
        protected WorkerTabs _currentWorkerTab;
        protected bool _hasErrors;
        /// <summary>
        /// Runs inside the Task that Save starts, not in the command handler itself.
        /// </summary>
        protected Action<IWorker> _saveAction;
        protected IWorker _worker;
        /// <summary>   The company. </summary>
        private ICompany _company;
        /// <summary>   The actual divisions. </summary>
        private IEnumerable<IDivision> _actualDivisions;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The divisions stay fixed for the life of this view model and reach only the Staff tab.
        /// Commands exist before the OpenWorkerEvent subscription is made.
        /// </summary>
        public WorkerViewModel(IRegionManager regionManager, IEventAggregator eventAggregator,
            Action<IWorker> saveAction, IEnumerable<IDivision> actualDivisions)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;

            _saveAction = saveAction;
            _actualDivisions = actualDivisions;

            ConfigureCommands();
            SubscribeEvents();
        }
        #endregion Constructors

        #region IWorkerViewModel Members

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            // Any assignment, including false, unsubscribes from OpenWorkerEvent, publishes
            // OnWorkerCloseEvent with a null payload and removes both tab regions. The change
            // notification is raised last, after this teardown.
            protected set
            {
                _canCloseDialog = value;

                UnSubscribeEvents();
                _eventAggregator.GetEvent<OnWorkerCloseEvent>().Publish(null);
                
                _regionManager.Regions.Remove(OrgStructureRegionsNames.ORG_PERSONAL_DATA_WORKER_REGION);
                _regionManager.Regions.Remove(OrgStructureRegionsNames.ORG_STAFF_DATA_WORKER_REGION);
                
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public WorkerTabs CurrentWorkerTab
        {
            get { return _currentWorkerTab; }
            set
            {
                // Assigning the tab that is already current does nothing: no navigation, no event
                // and no change notification.
                if (_currentWorkerTab != value)
                {
                    _currentWorkerTab = value;
                    switch (value)
                    {
                        case WorkerTabs.Personal:
                            // Navigation is requested before publishing, so a tab view created by
                            // it can receive the event. The Personal payload leaves
                            // ActualDivisions null, while the Staff payload carries the
                            // constructor's divisions.
                            _regionManager.RequestNavigate(OrgStructureRegionsNames.ORG_PERSONAL_DATA_WORKER_REGION,
                                ViewNames.PersonalDataWorkerView);
                            _eventAggregator.GetEvent<SelectWorkerTabsEvent>().Publish(
                                new SelectWorkerTabsEventArg { Worker = _worker, ForCompany = _company });
                            break;
                        case WorkerTabs.Staff:
                            _regionManager.RequestNavigate(OrgStructureRegionsNames.ORG_STAFF_DATA_WORKER_REGION,
                                ViewNames.StaffDataWorkerView);
                            _eventAggregator.GetEvent<SelectWorkerTabsEvent>().Publish(
                                new SelectWorkerTabsEventArg
                                {
                                    Worker = _worker,
                                    ForCompany = _company,
                                    ActualDivisions = _actualDivisions
                                }
                                );
                            break;
                    }

                    RaisePropertyChanged(() => CurrentWorkerTab);
                }
            }
        }

        public bool HasErrors
        {
            get { return _hasErrors; }
            protected set
            {
                _hasErrors = value;
                RaisePropertyChanged(() => HasErrors);
            }
        }

        #endregion IWorkerViewModel Members

        #region Members

        protected void ConfigureCommands()
        {
            _commands["Save"] = new DelegateCommand(() =>
            {
                // IsValid starts true and validation subscribers may set it to false. With no
                // subscriber at all, the worker counts as valid and is saved.
                var arg = new ValidateWorkerEventArg() { IsValid = true, };
                _eventAggregator.GetEvent<ValidateWorkerEvent>().Publish(arg);

                // After a veto nothing is saved, and HasErrors is set to true instead. It is
                // cleared only when another worker is opened.
                if (arg.IsValid)
                {
                    // The form is closed and the list refresh is published only after the background
                    // save has finished, so the list reloads with the new data.
                    // Any exception thrown by the save action is observed by the continuation,
                    // which runs on the UI thread, reports it and keeps the form open.
                    Task task = new Task(() =>
                        {
                            _saveAction(_worker);
                        });
                    // FromCurrentSynchronizationContext is evaluated when Save runs, so the
                    // continuation and the CanCloseDialog setter it calls run on that same
                    // context.
                    task.ContinueWith(t =>
                        {
                            if (t.IsFaulted)
                            {
                                // GetBaseException unwraps the AggregateException to its innermost
                                // cause.
                                _eventAggregator.GetEvent<ApplicationErrorEvent>().Publish(t.Exception.GetBaseException());
                                return;
                            }

                            CanCloseDialog = true;
                            // The payload is a new, empty UpdateWorkersEvent whose Workers
                            // property stays null. It carries nothing beyond the notification
                            // itself.
                            _eventAggregator.GetEvent<UpdateWorkersEvent>().Publish(new UpdateWorkersEvent());
                        }, TaskScheduler.FromCurrentSynchronizationContext());
                    task.Start();
                }
                else
                    HasErrors = true;
            });

            // Closes without saving and without publishing UpdateWorkersEvent.
            _commands["Cancel"] = new DelegateCommand(() =>
            {
                CanCloseDialog = true;
            });
        }

        protected void SubscribeEvents()
        {
            _eventAggregator.GetEvent<OpenWorkerEvent>().Subscribe(OpenWorkerHandler);
        }

        protected void UnSubscribeEvents()
        {
            _eventAggregator.GetEvent<OpenWorkerEvent>().Unsubscribe(OpenWorkerHandler);
        }

        private void OpenWorkerHandler(OpenWorkerEventArg args)
        {
            var w = args.Worker;
            var c = args.ForCompany;
            // The form edits whatever Clone returns, not args.Worker itself, and Save hands that
            // object to the save action. A null Worker in the argument throws here.
            _worker = (IWorker)w.Clone();
            _company = c;
            CurrentWorkerTab = WorkerTabs.Personal;
            HasErrors = false;
        }

        #endregion Members
    }
}
