/*
 * Backs a screen that imports data from the database named by a connection string, optionally
 * using a storage folder. ShowSqlConnectionStringDialog opens a modal host and publishes the
 * current connection, and the chosen connection comes back through ChangeConnectionStringEvent,
 * which the constructor subscribes to. OnImport checks the folder only when folder use is on, then
 * runs ITransferService.ImportDataFromDb on a worker task with this object as the progress
 * reporter. Reports become protocol messages added on the UI thread, call failures open
 * ErrorDialog, and folder errors reach the view through IDataErrorInfo backed by
 * IViewModelErrorsInfo.
 */
namespace LANBEREL.Admin.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq.Expressions;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using global::LANBEREL.Infrastructure.DAL.Services;
    using global::LANBEREL.Infrastructure.Interface;
    using global::LANBEREL.Infrastructure.Interface.Enums;
    using global::LANBEREL.Infrastructure.Interface.Services;
    using global::LANBEREL.Infrastructure.LogicLayer.Entities;
    using global::LANBEREL.Utility;
    using global::LANBEREL.Utility.Extensions.Prism;
    using global::LANBEREL.Utility.Interactions;
    using global::LANBEREL.Utility.MVVM;
    using global::LANBEREL.Utility.WPF;
    using global::LANBEREL.Utility.WPF.Commands;
    using global::LANBEREL.Admin.Module.Events;
    using global::LANBEREL.Admin.LogicLayer.Services;
    using global::LANBEREL.Repository.ProgressReport;
    using global::LANBEREL.Repository.ProgressReport.Enums;

    public class ImportCompaniesViewModel : WithCommandsViewModel, IImportCompaniesViewModel, IDataErrorInfo, IProgressReport
    {
        private IEventAggregator _eventAggregator;
        private IRegionManager _regionManager;
        private IHostContentFactory _hostFactory;
        private IViewModelErrorsInfo _errorsInfo;
        /// <summary>
        /// The folder path is validated in OnImport and passed to the service only while
        /// _isUseStorageFolderPath is true.
        /// </summary>
        private string _storageFolderPath;
        /// <summary>
        /// This is null until a connection is typed or returned by the dialog; the
        /// SqlConnectionString getter maps null to empty text.
        /// </summary>
        private SqlConnectionString _connectionString;
        private bool _isUseStorageFolderPath;
        private ITransferService _transferService;

        private ObservableCollection<IStatusMessage<ProtocolMessageStatus>> _protocolMessages;

        bool _isBusy;

        public ImportCompaniesViewModel(IRegionManager regionManager, 
            IHostContentFactory hostFactory, 
            IEventAggregator eventAggregator,
            ITransferService transferService,
            IViewModelErrorsInfo errorsInfo)
        {
            this._regionManager = regionManager;
            this._hostFactory = hostFactory;
            this._eventAggregator = eventAggregator;
            this._transferService = transferService;
            this._errorsInfo = errorsInfo;

            // The ChangeConnectionStringEvent subscription made here is how a connection chosen in
            // the modal dialog returns to this view model.
            this.SubscribeEvents();
            this.ConfigureCommands();
            this._protocolMessages = new ObservableCollection<IStatusMessage<ProtocolMessageStatus>>();

            // These are requests the view listens to: the connection dialog request is raised with
            // the host window, and ErrorDialog is raised with the message of a failed import.
            this.SqlConnectionStringDialog = new CanCloseUserDialogRequestt();
            this.ErrorDialog = new UserDialogRequest();
            this.UserRequest = new UserDialogRequest();
        }

        public IEnumerable<IStatusMessage<ProtocolMessageStatus>> ProtocolMessages
        {
            get
            {
                return this._protocolMessages;
            }
        }

        public string SqlConnectionString
        {
            get
            {
                // With no connection chosen, the getter returns empty text rather than null; this
                // same text is what ImportDataFromDb receives.
                return this._connectionString == null ? string.Empty : this._connectionString.ToString();
            }

            set
            {
                // Typed text is wrapped in a new SqlConnectionString object, which replaces the
                // stored one; it is not merged into it.
                this._connectionString = new SqlConnectionString(value);
                this.RaisePropertyChanged(() => this.SqlConnectionString);
            }
        }

        public string StorageFolderPath
        {
            get
            {
                return this._storageFolderPath;
            }

            set
            {
                this._storageFolderPath = value;
                // Editing the path drops any earlier validation message on it.
                this.ClearErrorFor(() => this.StorageFolderPath);
                this.RaisePropertyChanged(() => this.StorageFolderPath);
            }
        }

        public bool IsUseStorageFolderPath
        {
            get
            {
                return this._isUseStorageFolderPath;
            }

            set
            {
                this._isUseStorageFolderPath = value;
                // Toggling folder use clears the folder error and raises the notice for
                // StorageFolderPath, so a leftover message disappears when folder use is switched
                // off.
                this.ClearErrorFor(() => this.StorageFolderPath);
                this.RaisePropertyChanged(() => this.StorageFolderPath);
                this.RaisePropertyChanged(() => this.IsUseStorageFolderPath);
            }
        }

        public bool IsBusy
        {
            get
            {
                return this._isBusy;
            }

            private set
            {
                this._isBusy = value;
                this.RaisePropertyChanged(() => this.IsBusy);
            }
        }

        public CanCloseUserDialogRequestt SqlConnectionStringDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest UserRequest { get; private set; }

        void ConfigureCommands()
        {
            // The view binds these three keys; none of the commands has a can-execute predicate.
            this.Commands["ChooseSqlConnectionString"] = new DelegateCommand(this.ShowSqlConnectionStringDialog);
            this.Commands["ChooseStorageFolder"] = new DelegateCommand(this.ShowChooseStorageFolderDialog);
            this.Commands["Import"] = new DelegateCommand(this.OnImport);
        }

        void OnImport()
        {
            // The protocol is cleared before validation, so a rejected attempt still leaves the
            // protocol empty.
            this._protocolMessages.Clear();

            if (this.IsUseStorageFolderPath)
            {
                // A null or empty path is rejected only while folder use is on; the message is
                // stored under StorageFolderPath and shown after PropertyChanged.
                if (string.IsNullOrEmpty(this.StorageFolderPath))
                {
                    this._errorsInfo[() => this.StorageFolderPath] = "Введите путь к папке";
                    this.RaisePropertyChanged(() => this.StorageFolderPath);
                    return;
                }

                // Directory.Exists also returns false for a file path or for a path the process
                // cannot check, so those cases get the same message.
                if (!Directory.Exists(this.StorageFolderPath))
                {
                    this._errorsInfo[() => this.StorageFolderPath] = "Данной директории не существует";
                    this.RaisePropertyChanged(() => this.StorageFolderPath);
                    return;
                }
            }

            // Busy is set on the calling thread only after validation passes.
            this.IsBusy = true;

            // The connection string is read from its property inside the task, so it is empty text
            // when no connection was chosen.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    // StorageFolderPath is passed only when folder use is on; otherwise the
                    // service receives no folder.
                    this._transferService.ImportDataFromDb(this.SqlConnectionString, this.IsUseStorageFolderPath ? this.StorageFolderPath : null, this);
                }

                catch (Exception ex)
                {
                    // The failure is shown through ErrorDialog on the UI thread at Send priority;
                    // the protocol keeps any messages already reported.
                    UIThreadDispatcher.Instance
                            .Invoke(System.Windows.Threading.DispatcherPriority.Send, 
                                    new Action(() => { this.ErrorDialog.Raise(ex.Message); }));
                }
            }).ContinueWith((t) => 
            {
                // The exception is caught inside the task, so this continuation clears the busy
                // state after success and failure alike.
                this.IsBusy = false;
            });
        }

        void ShowChooseStorageFolderDialog()
        {
            // This is the WinForms folder browser, shown from this WPF view model.
            var chooseFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            // Hiding the new-folder button limits the choice to folders that already exist.
            chooseFolderDialog.ShowNewFolderButton = false;
            // The dialog is preselected only when the current path is an existing directory;
            // otherwise it opens at its default.
            if (Directory.Exists(this.StorageFolderPath))
            {
                chooseFolderDialog.SelectedPath = this.StorageFolderPath;
            }

            if (chooseFolderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only OK assigns the path, through the setter, which also clears any folder
                // error; cancelling keeps the old value.
                this.StorageFolderPath = chooseFolderDialog.SelectedPath;
            }
        }

        void ShowSqlConnectionStringDialog()
        {
            // A host window is created, the dialog request is raised with it, and then
            // SqlConnectionStringView is navigated into the region named by that host.
            var modalWindow = this._hostFactory.CreateHost();
            this.SqlConnectionStringDialog.Raise(modalWindow);
            this._regionManager.NavigateView<SqlConnectionStringView>(modalWindow.RegionName);

            // This publishes the current connection, or, when none exists yet, a new one with
            // integrated security on and pooling off. The user's choice comes back through
            // ChangeConnectionStringEvent.
            this._eventAggregator
                .GetEvent<ShowConnectionStringDilaogEvent>()
                .Publish(this._connectionString
                    ?? new SqlConnectionString 
                       { 
                           IntegratedSecurity = true, 
                           Pooling = false 
                       });
        }

        void SubscribeEvents()
        {
            this._eventAggregator
                .GetEvent<ChangeConnectionStringEvent>()
                .Subscribe(this.ChangeConnectionStringEventHandler);
        }

        void ChangeConnectionStringEventHandler(SqlConnectionString connectionString)
        {
            // The received object is stored as is and republished the next time the dialog opens;
            // raising PropertyChanged refreshes the displayed text.
            this._connectionString = connectionString;
            this.RaisePropertyChanged(() => this.SqlConnectionString);
        }

        /// <summary>
        /// This removes the stored error for the property, then raises PropertyChanged for it so a
        /// bound control drops the error display.
        /// </summary>
        void ClearErrorFor(Expression<Func<object>> expression)
        {
            this._errorsInfo.ClearDataFor(expression);
            this.RaisePropertyChanged(expression);
        }

        string IDataErrorInfo.Error
        {
            get
            {
                return this._errorsInfo.Error;
            }
        }

        /// <summary>
        /// The view asks this indexer per property name; OnImport stores folder errors under
        /// StorageFolderPath.
        /// </summary>
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                return this._errorsInfo[columnName];
            }
        }

        /// <summary>
        /// Вывод сообщения о состоянии обработки запроса в окно протокола выполнения работ
        /// </summary>
        /// <param name="progress">Сообщение о состоянии обработки запроса</param>
        public void ReportProgress(string progress)
        {
            // Progress text becomes an Info line in the protocol.
            this.AddMessage(new ProtocolMessage(progress, ProtocolMessageStatus.Info));
        }

        /// <summary>
        /// Сообщение о состянии выполнения запроса в окне протокола выполнения работ с указанием о состоянии текущей обработки обмена
        /// </summary>
        /// <param name="progress">Сообщение</param>
        /// <param name="progressState">Состояние текущего обмена</param>
        public void ReportProgress(string progress, ProgressReportState progressState)
        {
            // The progress state is not used; the text becomes an ordinary Info line.
            this.ReportProgress(progress);
        }

        public void ReportProgress(int percentage)
        {
        }

        /// <summary>
        /// Вывод ошибки
        /// </summary>
        /// <param name="ex">Exception</param>
        public void ReportError(Exception ex)
        {
            // For a SqlException, carriage returns are removed and line feeds become spaces, so a
            // multi-line server message fits one protocol line. A fixed rollback notice with Error
            // status follows it.
            if (ex is System.Data.SqlClient.SqlException)
            {
                this.AddMessage(new ProtocolMessage((ex.Message.Replace("\r", string.Empty).Replace("\n", " ")), ProtocolMessageStatus.Error));

                this.AddMessage(new ProtocolMessage("Откат изменений...", ProtocolMessageStatus.Error));
                return;
            }

            // Any other exception keeps its message unchanged and is marked with Exception status.
            this.AddMessage(new ProtocolMessage(ex.Message, ProtocolMessageStatus.Exception));
        }

        /// <summary>
        /// Вывод ошибки
        /// </summary>
        public void ReportError(string errorMessage)
        {
            this.AddMessage(new ProtocolMessage(errorMessage, ProtocolMessageStatus.Exception));
        }

        public void ReportValidationError(string errorMessage)
        {
        }

        public void ReportHeader(string headerText)
        {
            // Headers are shown as ordinary Info lines.
            this.ReportProgress(headerText);
        }

        public void AddAdditionalInformation(string key, object value)
        {
        }

        void AddMessage(IStatusMessage<ProtocolMessageStatus> message)
        {
            // Each addition is handed to UIThreadDispatcher at Send priority, so the bound
            // collection changes on the UI thread even when the service reports from the worker
            // task.
            UIThreadDispatcher.Instance.Invoke(System.Windows.Threading.DispatcherPriority.Send,
                                    new Action(() => { this._protocolMessages.Add(message); }));
        }
    }
}
