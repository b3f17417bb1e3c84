/*
 * Specialises the company editor for a company that registers itself on the EDO server. Reglament
 * joining starts out allowed, generated data stays locked against editing, and the register button
 * stays enabled. After initialisation it publishes save, registration, validation and
 * certificate-change actions so the host window can drive this module. Saving stores the
 * connection only when it is needed and has both an abonent identifier and an email.
 * UpdateConnection resets the view to a fresh, unsaved connection for the edited company.
 */
using System;
using System.Security.Cryptography.X509Certificates;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.LogicLayer.ConnectionImport;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Synchronization;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;

using LANBEREL.Repository;using LANBEREL.Resources;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Edo.Module.Views
{
	internal class EdoCompanySelfRegistrationViewModel : EdoCompanyEditViewModel, IEdoCompanySelfRegistrationViewModel
	{
		/// <summary>
		/// Constructor used by the Unity container; it only turns reglament joining on after the
		/// base setup.
		/// </summary>
		[InjectionConstructor]
		public EdoCompanySelfRegistrationViewModel(IEventAggregator eventAggregator,
		IEdoUoWService uowService,
		IEdoDalFacade dalFacade,
		IApplicationState appState,
		IViewModelErrorsInfo errorsInfo,
		IEdoSettingsService settingsService,
		IEdoReglamentService reglamentService,
		IHostContentFactory hostFactory,
		IRegionManager regionManager,
		IEdoConnectionImporter connectionImporter, IEdoActivitiesSet activitiesSet,
		IVariableResources variableResources,
		IEdoSyncService syncService,
		IWcfFactory wcfFactory,
		ILoggerFacade logger)
			: base(eventAggregator, uowService, dalFacade, appState, errorsInfo,
						 settingsService, reglamentService, hostFactory, regionManager,
						 connectionImporter, activitiesSet, variableResources, syncService,
						 wcfFactory, logger)
		{
			_allowJoinToReglament = true;
		}

		/// <summary>
		/// Конструктор для юнит-тестов
		/// </summary>
		public EdoCompanySelfRegistrationViewModel(IEventAggregator eventAggregator,
			IEdoUoWService uowService,
			IEdoDalFacade dalFacade,
			IApplicationState appState,
			IViewModelErrorsInfo errorsInfo,
			IEdoSettingsService settingsService,
			IEdoReglamentService reglamentService,
			IHostContentFactory hostFactory,
			IRegionManager regionManager,
			IEdoConnectionImporter connectionImporter,
			IEdoActivitiesSet activitiesSet,
			IVariableResources variableResources,
			IEdoSyncService syncService,
			Action<Action> runInUIAction,
			IWcfFactory wcfFactory,
			ILoggerFacade logger)
			: this(eventAggregator, uowService, dalFacade, appState, errorsInfo,
						 settingsService, reglamentService, hostFactory, regionManager,
						 connectionImporter, activitiesSet, variableResources, syncService,
						 wcfFactory, logger)
		{
			// Replaces the _runInUI delegate with the one supplied, after the chained constructor
			// has finished its setup.
			_runInUI = runInUIAction;
		}

		#region Implements

		/// <summary>
		/// 17	Реквизит "Признак открытого реглламента (onlyInstant)" для Компании
		/// 17.1	Действие "Деактивировать Реквизит" для Компании
		///Действие выполняется при загрузке окна компании.
		///Реквизит "Признак открытого реглламента (onlyInstant)" деактивируется.
		/// </summary>
		public override bool IsAllowEditGeneratedData
		{
			get { return false; }
			// Assignments are ignored, so the getter keeps returning false whatever the base class
			// sets.
			protected set { }
		}

		/// <summary>
		/// 45 Реквизит "Кнопка Зарегистрироваться" для Компании
		/// Реквизит "Кнопка Зарегистрироваться" активен
		/// </summary>
		public override bool CanRegistrateOnServer
		{
			// The register button is offered unconditionally in this editor.
			get { return true; }
		}


		protected override void SubscribeEvents()
		{
			// Only the company-closed event is subscribed here. Its handler calls
			// UnSubscribeEvents, and the subscription itself is recorded in
			// _unSubscriptionActions.
			_eventAggregator.GetEvent<CompanyClosedEvent>().Subscribe(x =>
			{
				UnSubscribeEvents();
			},
						_unSubscriptionActions);
		}

		/// <summary>
		/// Публикация событий ПОСЛЕ инициализации.
		/// </summary>
		protected override void PublishEvents()
		{
			//Регистрация действия для сохранения текущих данных компании и для регистрации
			this._eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Publish(new SetModuleEditingCompanyActionEvent()
			{
				ModuleType = ModuleType.Edo,
                SaveAction = () => this.RunConnectionSave(),
                RegistrationAction = () => this.OnRegistrationStart(),
				Validation = () => this.Validate(),
				ChangeCertificateAction = (cert) => { this.OnCompanyCertificateChanged(cert);}
			});
		}

		/// <summary>
		/// Коннектор Команд
		/// </summary>
		protected override void ConfigureCommands()
		{
			// Registers just the UpdateStatus command, keyed by the method name.
			_commands[nameof(UpdateStatus)] = new DelegateCommand(UpdateStatus);
		}

		protected override bool? Validate()
		{
			UpdateView();

			// Returns true when Error is empty after UpdateView and false when it is not. It
			// returns null when no connection is needed, so the caller can tell there was nothing
			// to check apart from a pass.
			if (ConnectionIsNeeded)
			{
				// Findings for Email and for both abonent-identifier rules are filtered out of the
				// connection's validation results.
				Validation.Validate(_editableConnection)
							.FindAll(TagFilter.Ignore, "Email")
							.FindAll(TagFilter.Ignore, "AbonentIdentifierNotNull")
							.FindAll(TagFilter.Ignore, "AbonentIdentifierLength");
				return string.IsNullOrEmpty(Error);
			}

			return null;
		}

		/// <summary>
		/// 15 Действие "Сохранить данные Компании" для Компании
		/// Выполняется сохранение данных модуля.
		/// </summary>
		protected override void RunConnectionSave()
		{
			using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadWrite))
			{
				//45.16 Закрытие (сохранение) окна с кнопкой "Зарегистрировать" для Компании 
				
				if(ConnectionIsNeeded && _editableConnection.AbonentIdentifier.IsNotNull() && !_editableConnection.Email.IsNullEmpty())
				{ 
					_dalFacade.Repositories.ConnectionRepository.Save(_editableConnection);
				}
				scope.Commit();
			}
		}

		/// <summary>
		/// Обновление представления (Edo Connection).
		/// </summary>
		protected override void UpdateConnection()
		{
			// IsBusy brackets the reset so bound views can show progress, and LoadingStatus is
			// emptied.
			IsBusy = true;
			LoadingStatus = string.Empty;
			// Clears the join choice back to undecided, marks the connection as not needed and
			// switches to create mode before a new connection is built.
			_isJoinToReglament = null;
			ConnectionIsNeeded = false;
			IsCreateMode = true;
			_editableConnection =
				_dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(_editableCompany).Done();
			// Announces the fresh, unsaved connection to listeners together with the current need
			// flag.
			_eventAggregator.GetEvent<ConnectionIsNeedChangedEvent>().Publish(new ConnectionIsNeedChangedEvent()
			{
				IsShowView = _connectionIsNeeded, Connection = _editableConnection
			});
			UpdateView();
			IsBusy = false;
		}

		protected override void GetObsever(PropertyChangeObserver changeObserver)
		{
			_changeObserver = changeObserver;
			// Keeps the observer and registers AllowJoinToReglament as the property it watches.
			_changeObserver.Create(() => AllowJoinToReglament);
		}
		#endregion
	}
}
