/*
 * Edits a company's PFR connections during self-registration, building on the general company edit
 * view model. Setup fills one connection per registration number taken from the company data.
 * Toggling ConnectionIsNeeded or removing a connection publishes ConnectionIsNeedChangedEvent so
 * the mail settings view can rebuild its list. PublishEvents hands the save, registration and
 * validation callbacks to the host as the SelfRegisterEdit module, and those callbacks act only
 * while a connection is needed. Generated data cannot be edited, and server registration is always
 * offered.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.HtmlFormRenderingCore;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.Synchronization;
using LANBEREL.Pfr.LogicLayer.Utility;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Repository.CommonTypes;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources;
using LANBEREL.Resources.Pfr;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Pfr.Module.Views
{
	public class PfrCompanySelfRegistrationViewModel : PfrCompanyEditViewModel, IPfrCompanySelfRegistrationViewModel
	{
		public PfrCompanySelfRegistrationViewModel(
			IEventAggregator eventAggregator,
			IPfrUoWService uowService,
			IPfrDalFacade dalFacade,
			IApplicationState appState,
			IViewModelErrorsInfo errorsInfo,
			IRegionManager regionManager,
			IHostContentFactory hostFactory,
			IPfrDepCodeFactory pfrDepCodeFactory,
			IPfrRegNumberFactory pfrRegNumberFactory,
			ICertificateBoxFactory certBoxFactory,
			IPfrSettingsService settingsService,
			ICertStoreDialogFactory certDlgFactory,
			IPfrConnectionImporter connectionImporter,
			IPfrActivitiesSet activitiesSet,
			IVariableResources variableResources,
			IPfrSyncService pfrSyncService,
			IWcfFactory wcfFactory,
			ILoggerFacade logger,
			IPfrDepartmentDialogFactory departmentDialogFactory,
			IApplicationSettingsService appSettings,
			IDispatcherService dispatcherService,
			IPfrDepartmentUpdater departmentUpdater)
			: base(
				eventAggregator,
				uowService,
				dalFacade,
				appState,
				errorsInfo,
				regionManager,
				hostFactory,
				pfrDepCodeFactory,
				pfrRegNumberFactory,
				certBoxFactory,
				settingsService,
				certDlgFactory,
				connectionImporter,
				activitiesSet,
				variableResources,
				pfrSyncService,
				wcfFactory,
				logger,
				departmentDialogFactory,
				appSettings,
				dispatcherService,
				departmentUpdater)
		{
		}

		public override bool ConnectionIsNeeded
		{
			get { return _connectionIsNeeded; }
			set
			{
				_connectionIsNeeded = value;
				RaisePropertyChanged(() => ConnectionIsNeeded);

				// Subscribers get only the connections of registered adapters, as a LINQ query
				// over the current adapter list.
				_eventAggregator.GetEvent<ConnectionIsNeedChangedEvent>().Publish(
					new ConnectionIsNeedChangedEvent()
					{
						IsShowView = value,
						Connections = _originalConnectionAdapters
							.Where(a => a.ConnectionRegistered)
							.Select(e => e.AdaptedItem)
					});
			}
		}

		public override bool IsAllowEditGeneratedData
		{
			get { return false; }
			protected set { }
		}

		public override bool CanRegistrateOnServer
		{
			get
			{
				return true;
			}
		}

		protected override void ConfigurateCommands()
		{
			// Replaces the command table entries; the remove command is also kept in a field so
			// RunConnectionSave can refresh its enabled state.
			_commands[nameof(DisplayPfrDepartments)] = new DelegateCommand<IConnectionAdapter>(DisplayPfrDepartments);
			_commands[nameof(ChooseAdditionalDepartment)] = new DelegateCommand<IConnectionAdapter>(ChooseAdditionalDepartment);
			_commands[nameof(AddConnection)] = new AutoCanExecuteCommandWrapper( new DelegateCommand(() => { AddConnection(); }, CanAddConnection));
			_removeConnection = new DelegateCommand<IConnectionAdapter>(RemoveConnection, CanRemoveConnection);
			_commands[nameof(RemoveConnection)] = _removeConnection;
			_commands[nameof(UpdateStatus)] = new DelegateCommand(() => UpdateStatus());
		}

		protected override bool CanAddConnection()
		{
			// Adding is allowed only when every existing adapter has a PFR department and a
			// non-empty department code; with no adapters All returns true.
			return _originalConnectionAdapters.All(e => e.PfrDepartment.IsNotNull() &&
				!e.DepartmentCode.IsNullEmpty());
		}

		protected override void RemoveConnection(IConnectionAdapter adapter)
		{
			_originalConnectionAdapters.Remove(adapter);
			_connectionsToRemove.Add(adapter.AdaptedItem);
			// Unlike the ConnectionIsNeeded setter, this publishes the connections of all
			// remaining adapters, registered or not. The removed entity is queued in
			// _connectionsToRemove rather than deleted here.
			_eventAggregator.GetEvent<ConnectionIsNeedChangedEvent>().Publish(
				new ConnectionIsNeedChangedEvent()
				{
					IsShowView = _connectionIsNeeded,
					Connections = _originalConnectionAdapters.Select(e => e.AdaptedItem)
				});
		}

		protected override void SubscribeEvents()
		{
			// The base is not called, so the only subscription here is to CompanyClosedEvent,
			// which calls UnSubscribeEvents and is registered with _unSubscriptionActions.
			_eventAggregator.GetEvent<CompanyClosedEvent>().Subscribe(x =>
				{
					UnSubscribeEvents();
				}, _unSubscriptionActions);
		}

		protected override void PublishEvents()
		{
			_eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Publish(
				new SetModuleEditingCompanyActionEvent()
				{
					ModuleType = ModuleType.SelfRegisterEdit,
					SaveAction = RunConnectionSave,
					RegistrationAction = OnRegistrationStart,
					Validation = Validate
				});
		}

		public override void Setup(CompanyForEditLoadedEvent parameters)
		{
			base.Setup(parameters);
			OnFillConnectionData(parameters.CompanyData);
		}

		private void OnFillConnectionData(CompanyData connectionData)
		{
			// When the company data has registration numbers, the existing adapters are dropped
			// and AddConnection adds a single fresh one, which receives the first number.
			if (connectionData.PfrRegNumbers.Count > 0 && _originalConnectionAdapters.Count() > 0)
			{
				_originalConnectionAdapters.Clear();
				AddConnection();
			}
			bool isFirstItem = true;
			foreach (var pfrRegNumber in connectionData.PfrRegNumbers)
			{
				if (isFirstItem)
				{
					// The regex splits a run of twelve digits into 3-3-6 groups, so 123456789012
					// becomes 123-456-789012; text with no such run passes unchanged. Setting
					// ConnectionIsNeeded also publishes the change event.
					_originalConnectionAdapters.First().ConectionRegNumber = Regex.Replace(pfrRegNumber,
						@"(\d{3})(\d{3})(\d{6})", "$1-$2-$3");
					ConnectionIsNeeded = true;
					isFirstItem = false;
				}
				else
				{
					AddConnection().ConectionRegNumber = Regex.Replace(pfrRegNumber,
						@"(\d{3})(\d{3})(\d{6})", "$1-$2-$3");
				}
			}
		}

		protected override bool? Validate()
		{
			// Returns null when no connection is needed; otherwise returns true when valid and
			// false when invalid, with the errors attached to the adapter fields.
			if (ConnectionIsNeeded)
			{
				ClearConnectionErrorInfo();
				bool isInvalid = false;
				foreach (var adapter in _originalConnectionAdapters)
				{
					var connection = adapter.AdaptedItem;
					adapter.Clear();
					bool badFormat = false;
					bool absentDepartment = false;
					var results = global::Microsoft.Practices.EnterpriseLibrary.Validation.Validation.Validate(connection);
					// Results tagged Email are dropped. Only registration number and main
					// department errors mark an adapter invalid, and any other failure is ignored
					// here.
					results = results.FindAll(TagFilter.Ignore, (new[] { "Email" }));
					if (!results.IsValid)
					{
						badFormat = results
							.GetValidationResultsFor(()=>connection.RegistrationNumber)
							.Any();
						if (badFormat)
							adapter[() => adapter.ConectionRegNumber] = Text.InvalidPfrRegNumber;
						absentDepartment = results.GetValidationResultsFor(() => connection.MainPfrDepartment)
							.Any();
						if (absentDepartment)
							adapter[()=>adapter.DepartmentCode] = LANBEREL.Resources.Common.Text.DepartmentIsNull;
					}
					if (!isInvalid)
					{
						isInvalid = badFormat || absentDepartment;
					}
				}
				// The duplicate check runs only after every adapter has passed field validation.
				// Adapters are grouped by the number as displayed, and each member of a group
				// larger than one gets the error.
				if (!isInvalid)
				{
					foreach (var otherConnectionAdapters in _originalConnectionAdapters.GroupBy(e => e.ConectionRegNumber))
					{
						if (otherConnectionAdapters.Count() > 1)
						{
							foreach (var item in otherConnectionAdapters)
							{
								item[()=>item.ConectionRegNumber] =
										LANBEREL.Resources.Common.Text.DuplicatesWereFound;
							}
							isInvalid = true;
						}
					}
				}
				if (!isInvalid)
				{
					// The last stage asks the repository whether each connection is unique. It
					// runs only when both earlier stages passed, so errors from different stages
					// are never shown together.
					using (_uowService.GetScope())
					{
						var rep = _dalFacade.Repositories.ConnectionRepository;
						foreach (var adapter in _originalConnectionAdapters)
						{
							if (!rep.IsUniqueConnection(adapter.AdaptedItem))
							{
								adapter[() => adapter.ConectionRegNumber] =
										LANBEREL.Resources.Common.Text.DuplicatesWereFound;
								isInvalid = true;
							}
						}
					}
				}
				return !isInvalid;
			}
			return null;
		}

		protected override void SetEditableConnection()
		{
			try
			{
				IsCreateMode = true;
				// Setting this to false publishes the change event, so the mail settings view sets
				// IsShowMailConfig to false before the adapters are replaced.
				ConnectionIsNeeded = false;
				// The new connection is bound to _editableCompany and becomes the only adapter.
				var connAdapter = new ConnectionAdapter(_dalFacade.Repositories.ConnectionRepository.CreateNew()
					.ForCompany(_editableCompany).Done(), true);
				_originalConnectionAdapters.Clear();
				_originalConnectionAdapters.Add(connAdapter);
			}
			catch (Exception ex)
			{
				// A failure is shown in an error dialog, and UpdateView still runs afterwards.
				ErrorDialog.Raise(ex.Message);
			}
			UpdateView();
		}

		protected override void RunConnectionSave()
		{
			if (ConnectionIsNeeded)
			{
				using (var scope = _uowService.GetScope())
				{
					// Only registered connections are saved, all in one scope that is committed
					// together.
					foreach (var adapter in _originalConnectionAdapters.Where(a=>a.ConnectionRegistered))
					{
						_dalFacade.Repositories.ConnectionRepository.Save(adapter.AdaptedItem);
					}
					scope.Commit();
				}

				_removeConnection.RaiseCanExecuteChanged();
			}
		}

		protected override void GetObserver(PropertyChangeObserver changeObserver)
		{
			_changeObserver = changeObserver;
			// Only adapters present at this moment get observers for their number and department
			// code.
			foreach (var adapter in _originalConnectionAdapters)
			{
				_changeObserver.Create(() => adapter.ConectionRegNumber);
				_changeObserver.Create(() => adapter.DepartmentCode);
			}
		}

		private void RaiseConnectionNeeded(bool isNeeded)
		{
			ConnectionIsNeeded = isNeeded;
		}
	}
}
