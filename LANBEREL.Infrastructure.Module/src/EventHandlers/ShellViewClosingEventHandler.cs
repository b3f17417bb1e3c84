/*
 * Decides whether closing the main window must wait for shutdown work. The window closes at once
 * when the application exit code equals Environment.ExitCode or when no activities are needed.
 * Otherwise a modal progress host is shown, and an activity run is published whose completion
 * callback performs the close.
 */
#region Usings

using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Prism;

#endregion

namespace LANBEREL.Infrastructure.Module.EventHandlers
{
	/// <summary> Обработчик события закрытия главного окна </summary>
	public class ShellViewClosingEventHandler : IPracticesEventHandler<ShellViewClosingEventArgs>
	{
		private IApplicationSettingsService _appSettings;
		private IHostContentFactory _hostFactory;
		private IRegionManager _regionManager;
		private IEventAggregator _eventAggregator;
		private IInfrastructureActivitiesSet _activities;
		private IApplicationState _appState;

		/// <summary> Конструктор класса </summary>
		public ShellViewClosingEventHandler(IApplicationSettingsService appSettings, IHostContentFactory hostFactory,
		                                    IRegionManager regionManager, IEventAggregator eventAggregator, IInfrastructureActivitiesSet activities,
		                                    IApplicationState appState)
		{
			_appSettings = appSettings;
			_hostFactory = hostFactory;
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
			_activities = activities;
			_appState = appState;
		}

		/// <summary> Обработчик события закрытия главного окна </summary>
		public void Handle(ShellViewClosingEventArgs parameter)
		{
			// Matching exit codes close the window immediately with no shutdown activities. If
			// CloseAction is null, nothing runs.
			if(_appState.ApplicationExitCode == Environment.ExitCode)
			{
				parameter.CloseAction.IfNotNullExecute(x => x());
				return;
			}

			Dictionary<IActivity, Action> activitiesToPerform = GetActivitiesToPerform();
			if(activitiesToPerform.Count == 0)
			{
				parameter.CloseAction.IfNotNullExecute(x => x());
				return;
			}

            // The host is shown through the caller's modal action, and the progress view is
            // navigated into its region before the run is published.
            var host = _hostFactory.CreateHost();
			parameter.ShowModalDialogAction(host);
			_regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

			ActivityRunReportingEventArg run = new ActivityRunReportingEventArg(
				"Завершение работы...",
				"Теперь приложение может быть закрыто",
				activitiesToPerform);
			// Closing waits until the progress view closes, so the window stays open while the
			// activities run.
			run.AfterProgressViewClosed = () =>
			{
				parameter.CloseAction.IfNotNullExecute(x => x());
			};

			_eventAggregator.GetEvent<ActivityRunReportingEvent>()
				.Publish(run);
		}

		private Dictionary<IActivity, Action> GetActivitiesToPerform()
		{
			Dictionary<IActivity, Action> activitiesToPerform = new Dictionary<IActivity, Action>();
			// The backup activity is added only when both settings are true. If either is false,
			// the dictionary stays empty and the window closes without a dialog. The action paired
			// with the backup does nothing.
			bool createBackup = _appSettings.GetSetting<bool>("inf:CreateBackupOnAppStop");
			bool isFileStoreUsing = _appSettings.GetSetting<bool>("inf:UseFileStore");
			if(isFileStoreUsing && createBackup)
			{
				IActivity backupActivity = _activities.GetBackupActivity();
				activitiesToPerform.Add(backupActivity, () => { });
			}
			return activitiesToPerform;
		}
	}
}
