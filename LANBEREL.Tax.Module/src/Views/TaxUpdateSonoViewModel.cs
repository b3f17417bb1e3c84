/*
 * Dialog model offering the update of the tax authority directory. Configure supplies the success
 * and close callbacks before use. Update starts the update activity, shows a progress host and
 * reports the run together with a completion callback. Closing, by Cancel or after the run, goes
 * through CanCloseDialog, whose setter calls the close callback.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Repository.Activities.Enums;
    using LANBEREL.Repository.Constants;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Tax.LogicLayer.Activities;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Offers the update of the tax authorities directory; the update runs with a progress view,
    /// and the success action runs when it ends without errors.
    /// </summary>
    internal class TaxUpdateSonoViewModel : WithCommandsViewModel, ITaxUpdateSonoViewModel
    {
        private readonly ITaxActivitiesSet _taxActivities;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        private Action _onSuccessAction;
        private Action _onCloseAction;
        private bool _canCloseDialog;

        public TaxUpdateSonoViewModel(ITaxActivitiesSet taxActivities, IEventAggregator eventAggregator,
            IHostContentFactory hostFactory, IRegionManager regionManager)
        {
            _taxActivities = taxActivities;
            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            DialogRequest = new CanCloseUserDialogRequestt();

            _commands["Update"] = new DelegateCommand(OnUpdate);
            _commands["Cancel"] = new DelegateCommand(() => CanCloseDialog = true);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            private set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
                // The close callback is kept, so it runs every time the property is set to true.
                if (_canCloseDialog)
                    _onCloseAction?.Invoke();
            }
        }

        public void Configure(Action onSuccessAction, Action onCloseAction)
        {
            _onSuccessAction = onSuccessAction;
            _onCloseAction = onCloseAction;
        }

        private void OnUpdate()
        {
            // The activity is taken from the set in Update mode.
            var activity = _taxActivities.GetUpdateSonoActivity(UpdateMode.Update);
            // Maps the activity to its completion callback: a run that ends in Error skips the
            // success callback, but the dialog closes either way.
            var activities = new Dictionary<IActivity, Action>
            {
                {
                    activity, () =>
                    {
                        if (activity.RunningStatus != ActivityRunningStatus.Error)
                            _onSuccessAction?.Invoke();
                        CanCloseDialog = true;
                    }
                }
            };

            // The host is raised as the dialog before its region name is used, and then the
            // progress report view is placed in that region.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
            // Hands the activity, two fixed texts and the callback map to the reporting event;
            // this comes after the navigation, so the progress view is already in the host.
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                new ActivityRunReportingEventArg("Обновление справочника налоговых органов",
                    "Обновление справочника налоговых органов прошло успешно", activities));
        }
    }
}
