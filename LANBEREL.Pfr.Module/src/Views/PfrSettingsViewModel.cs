/*
 * Presents the module's settings for editing: the constructor loads each value from the settings
 * service into a bindable property, then registers through WatchForChanges a lambda that writes
 * that property back under the same key. On top of this, CheckPopd and CheckPopdOnline clear each
 * other, and the watcher lambdas for CheckPopd and CheckPopdPath refuse to store an enabled check
 * without a usable folder. OnNavigatedTo subscribes to event aggregator events, and the
 * navigated-from event removes them. ConfirmNavigationRequest asks the user before leaving while
 * the save command can still execute. Folder pickers and a department dialog are exposed as
 * commands.
 */
using System;
using System.IO;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Pfr.Module.Views
{
	/// <summary>
	/// View model for the settings page, registered in a Prism region; it also answers Prism's
	/// navigation confirmation and lifetime questions.
	/// </summary>
	public class PfrSettingsViewModel: BaseSettingsViewModel, IPfrSettingsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest
	{
		#region Поля
		/// <summary>
		/// Dialog host that DisplayPfrDepartments replaces with a fresh one on each call; its
		/// RegionName tells the region manager where the department view goes.
		/// </summary>
		private BaseCanCloseContent _sendHost;
		//Фабрика для создания окон с работниками пфр
		protected IHostContentFactory _hostFactory;

		/// <summary>
		/// Creates the department view shown inside _sendHost.
		/// </summary>
		private IPfrDepartmentDialogFactory _dialogFactory;
		//доступ к данным
		protected IPfrDalFacade _dalFacade;
		//managerUoW
		protected IPfrUoWService _uowService;
		//менеджер регионов
		private IRegionManager _regionManager;
		//фабрика окон выбора сертификатов
		private ICertStoreDialogFactory _certDlgFactory;
		//сервис работы с настройками
		private IPfrSettingsService _settingsService;
		//фабрика создания кнота выбора сертификата
		private ICertificateBoxFactory _certBoxFactory;
		//Отображать ПФР сообщения по местному времени
		private bool _displayLocalTimePfrMessages;
		//Проверка соответствия отдела по сертификату при подписании документа на ЭП
		private bool _checkPfrDepartmentCertOnSigning;
		//Проверять XML-файлы входящих/исходящих пакетов
		private bool _checkXmlPfr;
		//Путь к XSD-схемам ПФР для проверки входящих и исходящих пакетов
		private string _checkXmlPfrPath;
		//Проверять XML-файлы с отчетностью
		private bool _checkXml;
		//Путь к XSD-схемам для проверки отчетности
		private string _checkXmlPath;
		//Проверять XML-файлы при помощи ПОПД
		private bool _useCheckPopd;
		//Проверять XML-файлы при помощи online-проверки
		private bool _useCheckOnline;		
		//Путь к ПОПД
		private string _popdPath;		
		//Хост ПФР сервера
		private string _pfrServerHost;
		//Порт ПФР сервера
		private int _pfrServerPort;
		//Альтернативный хост ПФР сервера
		private string _pfrServerAlternativeHost;
		//Альтернативный порт ПФР сервера
		private int _pfrServerAlternativePort;
		//Е-mail ПФР сервера
		private string _pfrServerEMail;
		//Автоматическое обновление XSD схем для контроля данных СЗВ-М в соответствии с обновленными нормативными документами ПФР
		private bool _checkUpDateXml;
		//EventAggregator
		private IEventAggregator _eventAggregator;
		/// <summary>
		/// True while the settings-changed and discard handlers are subscribed;
		/// HandleNavigationEvent resets it so the next OnNavigatedTo subscribes them again.
		/// </summary>
		private bool _isSubscribed;
		#endregion
		
		public PfrSettingsViewModel(IPfrSettingsService settingsService, 
			ICertificateBoxFactory certBoxFactory, IPfrUoWService uowService, IPfrDalFacade dalFacade,
			IRegionManager regionManager, IHostContentFactory hostFactory, ICertStoreDialogFactory certDlgFactory, 
			IViewModelErrorsInfo errorsInfo, IEventAggregator eventAggregator, IWcfFactory wcfFactory,
			IPfrDepartmentDialogFactory departmentDialogFactory)
		{
			// Created before SetupViewModel because the watcher lambdas registered there raise
			// ErrorDialog.
			ErrorDialog = new UserDialogRequest();
			_eventAggregator = eventAggregator;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_regionManager = regionManager;
			_certDlgFactory = certDlgFactory;
			_settingsService = settingsService;
			_certBoxFactory = certBoxFactory;
			_hostFactory = hostFactory;
			// This first host is replaced by DisplayPfrDepartments before it is used there.
			_sendHost = _hostFactory.CreateHost();
			// Added straight to _commands without the AutoCanExecuteCommandWrapper used in
			// ConfigureCommands.
			_commands.Add("DisplayPfrDepartments", new DelegateCommand(DisplayPfrDepartments));
			DialogRequest = new CanCloseUserDialogRequestt();
			ConfirmDialog = new UserDialogRequest();
			_dialogFactory = departmentDialogFactory;
			// Инициализация ViewModel.
			SetupViewModel();
			// Конфигурация команд.
			ConfigureCommands();
		}

		public UserDialogRequest ConfirmDialog { get; private set; }

		#region Implementation of IRegionMemberLifetime

		public bool KeepAlive
		{
			// Per Prism's IRegionMemberLifetime, false lets the region drop this view once it is
			// deactivated instead of keeping it alive.
			get { return false; }
		}

		/// <summary>
		/// Called by Prism before navigating away. When SaveChangedSettings can execute, the user
		/// gets a three-way confirmation; otherwise navigation continues at once.
		/// </summary>
		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
			var saveCommand = this.SaveChangedSettings;
			if (saveCommand.CanExecute(null))
			{
				// Cancel continues navigation without saving.
				var cancelCommand = CommandInfo.GetInfo(
						"utility:CancelCommand",
						() =>
						{
							continuationCallback(true);
						}
					);
				// Close runs nothing and never calls continuationCallback, so navigation does not
				// proceed and the page stays open with its edits.
				var closeCommand = CommandInfo.GetInfo(
						"utility:CloseCommand",
						() =>
						{
						}
					);
				// OK saves first and then continues navigation, so the save runs while this view
				// model is still active.
				var okCommand = CommandInfo.GetInfo(
						"utility:OKCommand",
						() =>
						{
							saveCommand.Execute(null);
							continuationCallback(true);
						}
					);
				ConfirmDialog.Raise(cancelCommand, closeCommand, okCommand);
			}
			else
			{
				continuationCallback(true);
			}
		}

		#endregion

		#region Implementation of INavigationAware

		/// <summary>
		/// Returning true lets Prism reuse this instance for any navigation request aimed at this
		/// view.
		/// </summary>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}

		/// <summary>
		/// The settings-changed and discard subscriptions are guarded by _isSubscribed, but the
		/// navigated-from subscription runs on every arrival.
		/// </summary>
		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			if (!_isSubscribed)
			{
				// Setting the flag between the two subscriptions still keeps both under one guard,
				// because both run in the same branch.
				_eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Subscribe(HandleChangedSettings);
				_isSubscribed = true;
				_eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Subscribe(DiscardChangesHandler);
			}
			_eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Subscribe(HandleNavigationEvent);
		}

		#endregion

		public CanCloseUserDialogRequestt DialogRequest { get; set; }

		public UserDialogRequest ErrorDialog { get; private set; }
		
		/// <summary>
		/// Отображать ПФР сообщения по местному времени
		/// </summary>
		public bool DisplayLocalTimePfrMessages
		{
			get
			{
				return _displayLocalTimePfrMessages;
			}
			set
			{
				if (_displayLocalTimePfrMessages == value)
				{
					return;
				}
				_displayLocalTimePfrMessages = value;
				RaisePropertyChanged(() => DisplayLocalTimePfrMessages);
			}
		}
		/// <summary>
		/// Проверка соответствия отдела по сертификату при подписании документа на ЭП
		/// </summary>
		public bool CheckPfrDepartmentCertOnSigning
		{
			get
			{
				return _checkPfrDepartmentCertOnSigning;
			}
			set
			{
				if (_checkPfrDepartmentCertOnSigning == value)
				{
					return;
				}
				_checkPfrDepartmentCertOnSigning = value;
				RaisePropertyChanged(() => CheckPfrDepartmentCertOnSigning);
			}
		}
		/// <summary>
		/// Проверять XML-файлы входящих/исходящих пакетов
		/// </summary>
		public bool CheckXmlPfr
		{
			get
			{
				return _checkXmlPfr;
			}
			set
			{
				if (_checkXmlPfr == value)
				{
					return;
				}
				_checkXmlPfr = value;
				RaisePropertyChanged(() => CheckXmlPfr);
			}
		}
		/// <summary>
		/// Путь к XSD-схемам ПФР для проверки входящих и исходящих пакетов
		/// </summary>
		public string CheckXmlPfrPath
		{
			get
			{
				return _checkXmlPfrPath;
			}
			set
			{
				if (_checkXmlPfrPath == value)
				{
					return;
				}
				_checkXmlPfrPath = value;
				RaisePropertyChanged(() => CheckXmlPfrPath);
			}
		}
		/// <summary>
		/// Проверять XML-файлы с отчетностью
		/// </summary>
		public bool CheckXml
		{
			get
			{
				return _checkXml;
			}
			set
			{
				if (_checkXml == value)
				{
					return;
				}
				_checkXml = value;
				RaisePropertyChanged(() => CheckXml);
			}
		}
		/// <summary>
		/// Автоматическое обновление XSD схем для контроля данных СЗВ-М в соответствии с обновленными нормативными документами ПФР
		/// </summary>
		public bool CheckUpDateXml
		{
			get
			{
				return _checkUpDateXml;
			}
			set
			{
				if (_checkUpDateXml == value)
				{
					return;
				}
				_checkUpDateXml = value;
				RaisePropertyChanged(() => CheckUpDateXml);
			}
		}
		/// <summary>
		/// Путь к XSD-схемам для проверки отчетности
		/// </summary>
		public string CheckXmlPath
		{
			get
			{
				return _checkXmlPath;
			}
			set
			{
				if (_checkXmlPath == value)
				{
					return;
				}
				_checkXmlPath = value;
				RaisePropertyChanged(() => CheckXmlPath);
			}
		}
		/// <summary>
		/// Проверка ЭП формируемого файла СЗВ-М при помощи ПОПД
		/// </summary>
		public bool CheckPopd
		{
			get
			{
				return _useCheckPopd;
			}
			set
			{
				if (_useCheckPopd == value)
				{
					return;
				}
				_useCheckPopd = value;
				RaisePropertyChanged(() => CheckPopd);
				// Switching this check on turns CheckPopdOnline off. Example: CheckPopdOnline
				// true, then CheckPopd = true sets CheckPopdOnline = false, whose setter gets
				// false and so does not call back here.
				if (value)
				{
					if (CheckPopdOnline)
						CheckPopdOnline = false;
				}
			}
		}

		/// <summary>
		/// Проверка ЭП формируемого файла СЗВ-М при помощи online-проверки
		/// </summary>
		public bool CheckPopdOnline
		{
			get
			{
				return _useCheckOnline;
			}
			set
			{
				// No equality check here, so assigning the current value still raises
				// PropertyChanged.
				_useCheckOnline = value;
			    RaisePropertyChanged(() => CheckPopdOnline);
				// Mirror of CheckPopd: turning this check on switches CheckPopd off, and that
				// setter receives false, so the calls stop after one step.
				if (value)
				{
					if (CheckPopd)
						CheckPopd = false;
				}
			}
		}

		/// <summary>
		/// Путь к ПОПД
		/// </summary>
		public string CheckPopdPath
		{
			get
			{
				return _popdPath;
			}
			set
			{
				if (_popdPath == value)
				{
					return;
				}
				_popdPath = value;
				RaisePropertyChanged(() => CheckPopdPath);
			}
		}
		/// <summary>
		/// Хост ПФР сервера
		/// </summary>
		public string PfrServerHost
		{
			get
			{
				return _pfrServerHost;
			}
			set
			{
				if (_pfrServerHost == value)
				{
					return;
				}
				_pfrServerHost = value;
				RaisePropertyChanged(() => PfrServerHost);
			}
		}
		/// <summary>
		/// Порт ПФР сервера
		/// </summary>
		public int PfrServerPort
		{
			get
			{
				return _pfrServerPort;
			}
			set
			{
				if (_pfrServerPort == value)
				{
					return;
				}
				_pfrServerPort = value;
				RaisePropertyChanged(() => PfrServerPort);
			}
		}
		/// <summary>
		/// Альтернативный хост ПФР сервера
		/// </summary>
		public string PfrServerAlternativeHost
		{
			get
			{
				return _pfrServerAlternativeHost;
			}
			set
			{
				if (_pfrServerAlternativeHost == value)
				{
					return;
				}
				_pfrServerAlternativeHost = value;
				RaisePropertyChanged(() => PfrServerAlternativeHost);
			}
		}
		/// <summary>
		/// Альтернативный порт ПФР сервера
		/// </summary>
		public int PfrServerAlternativePort
		{
			get
			{
				return _pfrServerAlternativePort;
			}
			set
			{
				if (_pfrServerAlternativePort == value)
				{
					return;
				}
				_pfrServerAlternativePort = value;
				RaisePropertyChanged(() => PfrServerAlternativePort);
			}
		}
		/// <summary>
		/// Е-mail ПФР сервера
		/// </summary>
		public string PfrServerEMail
		{
			get
			{
				return _pfrServerEMail;
			}
			set
			{
				if (_pfrServerEMail == value)
				{
					return;
				}
				_pfrServerEMail = value;
				RaisePropertyChanged(() => PfrServerEMail);
			}
		}
		/// <summary>
		/// Сертификат для подписания регламентных документов ПФР
		/// </summary>
		public ICertificateBoxViewModel PfrCertificateBox { get; private set; }

		private void ConfigureCommands()
		{
			// The key OpenDialogCheckPrfPath drives the picker for CheckXmlPfrPath.
			_commands.Add("OpenDialogCheckPrfPath", new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleOpenDialogCheckPrfPath)));
			_commands.Add("OpenDialogCheckXmlPath", new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleOpenDialogCheckXmlPath)));
			_commands.Add("OpenDialogCheckPopdPath", new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleOpenDialogCheckPopdPath)));
		}

		/// <summary>
		/// Folder picker for CheckXmlPath. The current value seeds the dialog only when it is not
		/// null, and cancelling leaves the property unchanged.
		/// </summary>
		private void HandleOpenDialogCheckXmlPath()
		{
			var dialog = new System.Windows.Forms.FolderBrowserDialog();
			if (CheckXmlPath != null)
			{
				dialog.SelectedPath = CheckXmlPath;
			}
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				CheckXmlPath = dialog.SelectedPath;
			}
		}

		/// <summary>
		/// Same picker flow, writing the chosen folder to CheckXmlPfrPath.
		/// </summary>
		private void HandleOpenDialogCheckPrfPath()
		{
			var dialog = new System.Windows.Forms.FolderBrowserDialog();
			if (CheckXmlPfrPath != null)
			{
				dialog.SelectedPath = CheckXmlPfrPath;
			}
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				CheckXmlPfrPath = dialog.SelectedPath;
			}
		}

		/// <summary>
		/// Same picker flow for CheckPopdPath. Its watcher then checks that the folder contains
		/// run.cmd.
		/// </summary>
		private void HandleOpenDialogCheckPopdPath()
		{
			var dialog = new System.Windows.Forms.FolderBrowserDialog();
			if (CheckPopdPath != null)
			{
				dialog.SelectedPath = CheckPopdPath;
			}
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				CheckPopdPath = dialog.SelectedPath;
			}
		}

		/// <summary>
		/// Each property is assigned before its WatchForChanges call, so the initial load happens
		/// before that property's watcher is registered.
		/// </summary>
		private void SetupViewModel()
		{
			DisplayLocalTimePfrMessages = _settingsService.GetSetting<bool>("pfr:DisplayLocalTimePfrMessages");
			WatchForChanges(() => DisplayLocalTimePfrMessages, value => _settingsService.SaveSetting("pfr:DisplayLocalTimePfrMessages", value));

			CheckPfrDepartmentCertOnSigning = _settingsService.GetSetting<bool>("pfr:CheckPfrDepartmentCertOnSigning");
			WatchForChanges(() => CheckPfrDepartmentCertOnSigning, value => _settingsService.SaveSetting("pfr:CheckPfrDepartmentCertOnSigning", value));

			CheckXmlPfr = _settingsService.GetSetting<bool>("pfr:CheckXmlPfr");
			WatchForChanges(() => CheckXmlPfr, value => _settingsService.SaveSetting("pfr:CheckXmlPfr", value));

			CheckXmlPfrPath = _settingsService.GetSetting<string>("pfr:CheckXmlPfrPath");
			WatchForChanges(() => CheckXmlPfrPath, value => _settingsService.SaveSetting("pfr:CheckXmlPfrPath", value));

			CheckXml = _settingsService.GetSetting<bool>("pfr:CheckXml");
			WatchForChanges(() => CheckXml, value => _settingsService.SaveSetting("pfr:CheckXml", value));

			CheckUpDateXml = _settingsService.GetSetting<bool>("pfr:CheckUpDateXml");
			WatchForChanges(() => CheckUpDateXml, value => _settingsService.SaveSetting("pfr:CheckUpDateXml", value));

			CheckXmlPath = _settingsService.GetSetting<string>("pfr:CheckXmlPath");
			WatchForChanges(() => CheckXmlPath, value => _settingsService.SaveSetting("pfr:CheckXmlPath", value));

			// CheckPopdOnline is still false here, so loading CheckPopd cannot trigger the mutual
			// clearing yet.
			CheckPopd = _settingsService.GetSetting<bool>("pfr:UseCheckPOPD");
			WatchForChanges(
				() => CheckPopd, value =>
					{
						// Enabling the check with a null, empty or whitespace path shows an error
						// and stores nothing, yet the property itself stays true in the view
						// model.
						if (value && CheckPopdPath.IsNullEmptyOrWhiteSpace())
						{
							ErrorDialog.Raise("Необходимо указать путь к исполняемому файлу ПОПД");
						}
						else
						{
							_settingsService.SaveSetting("pfr:UseCheckPOPD", value);
						}
					});

			// If both keys are stored as true, this assignment switches CheckPopd back to false
			// through its setter. The result after loading is CheckPopd false and CheckPopdOnline
			// true, and CheckPopd's watcher is already registered when this happens.
			CheckPopdOnline = _settingsService.GetSetting<bool>("pfr:UseOnlineCheckPOPD");
			WatchForChanges(() => CheckPopdOnline, value => _settingsService.SaveSetting("pfr:UseOnlineCheckPOPD", value));

			CheckPopdPath = _settingsService.GetSetting<string>("pfr:CheckXmlPOPDPath");
			WatchForChanges(
				() => CheckPopdPath, value =>
					{
						// Rejects a non-blank folder that has no run.cmd directly inside it, but
						// only while CheckPopd is on. For a chosen folder F, the file checked is
						// Path.Combine(F, "run.cmd"). A blank path, or any path while the check is
						// off, goes to the else branch and is saved as is.
						if (value.IsNotNullEmptyOrWhiteSpace() && !File.Exists(Path.Combine(value, "run.cmd")) && CheckPopd)
						{
							ErrorDialog.Raise(string.Format("Не найден исполняемый файл ПОПД по пути {0}", value));
							// Turning CheckPopd off here goes through its setter, and the key is
							// also written false directly. The rejected path itself is not saved.
							CheckPopd = false;
							_settingsService.SaveSetting("pfr:UseCheckPOPD", false);
						}
						else
						{
							_settingsService.SaveSetting("pfr:CheckXmlPOPDPath", value);
						}
					});

			PfrServerHost = _settingsService.GetSetting<string>("pfr:PfrServerHost");
			WatchForChanges(() => PfrServerHost, value => _settingsService.SaveSetting("pfr:PfrServerHost", value));

			PfrServerPort = _settingsService.GetSetting<int>("pfr:PfrServerPort");
			WatchForChanges(() => PfrServerPort, value => _settingsService.SaveSetting("pfr:PfrServerPort", value));

			PfrServerAlternativeHost = _settingsService.GetSetting<string>("pfr:PfrServerAlternativeHost");
			WatchForChanges(() => PfrServerAlternativeHost, value => _settingsService.SaveSetting("pfr:PfrServerAlternativeHost", value));

			PfrServerAlternativePort = _settingsService.GetSetting<int>("pfr:PfrServerAlternativePort");
			WatchForChanges(() => PfrServerAlternativePort, value => _settingsService.SaveSetting("pfr:PfrServerAlternativePort", value));

			PfrServerEMail = _settingsService.GetSetting<string>("pfr:PfrServerEMail");
			WatchForChanges(() => PfrServerEMail, value => _settingsService.SaveSetting("pfr:PfrServerEMail", value));

			// The certificate box reads its thumbprint from the LocalMachine store type.
			PfrCertificateBox = _certBoxFactory.CreateCertificateBox(_settingsService.GetSetting<string>("pfr:PfrCertificateThumbprint"), StoreType.LocalMachine);
			// A cleared certificate gives a null thumbprint, which is stored as an empty string.
			WatchForChanges(() => PfrCertificateBox.CertificateThumbprint, value => _settingsService.SaveSetting("pfr:PfrCertificateThumbprint", value ?? string.Empty));

			// Leaves the subscription guard cleared so the first OnNavigatedTo subscribes.
			_isSubscribed = false;
		}

		/// <summary>
		/// Each call builds a new host and a new department view, raises the dialog request with
		/// the host, then registers the view under that host's region name.
		/// </summary>
		private void DisplayPfrDepartments()
		{
			_sendHost = _hostFactory.CreateHost();
		    // The factory receives null as its argument.
		    var departmentView = _dialogFactory.Create(null);
			DialogRequest.Raise(_sendHost);
			_regionManager.RegisterViewWithRegion(_sendHost.RegionName, () => departmentView);
		}
		
		/// <summary>
		/// Обработчик события соъбытия ISModuleSettingsChanged
		/// </summary>
		/// <param name="arg"></param>
		private void HandleChangedSettings(IsModuleSettingsChangedEventArg arg)
		{
			// Reports pending edits to whoever raised the event. When the save command can
			// execute, the arg is flagged and given an action that runs the save later. Otherwise
			// the arg is left untouched, so other handlers' results are kept.
			if (SaveChangedSettings.CanExecute(null))
			{
				arg.HasSettingsChanges = true;
				arg.SaveSettingsActions.Add(() => SaveChangedSettings.Execute(null));
			}
		}

		/// <summary>
		/// Removes all three subscriptions made in OnNavigatedTo, including this handler itself,
		/// and clears the guard so the next OnNavigatedTo subscribes afresh. The bool argument is
		/// not read.
		/// </summary>
		private void HandleNavigationEvent(bool obj)
		{
			_eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Unsubscribe(HandleChangedSettings);
			_eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Unsubscribe(HandleNavigationEvent);
			_eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Unsubscribe(DiscardChangesHandler);
			_isSubscribed = false;
		}

		/// <summary>
		/// Delegates to DiscardChanges; the event argument is not read.
		/// </summary>
		private void DiscardChangesHandler(DiscardSettingsChangesEvent arg)
		{
			DiscardChanges();
		}
	}
}
