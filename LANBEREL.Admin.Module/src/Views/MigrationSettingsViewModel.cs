/*
 * Backs a screen whose DoMigration command runs ITransferService.MigrateToAnotherStorage and lists
 * its progress in a protocol. The command clears the protocol, marks the view busy and runs the
 * migration on a worker task, with this object as the progress reporter. An exception is written
 * into the protocol rather than shown in a dialog. Afterwards the view is told to re-read
 * IsUseFileSystemStorage, which comes straight from the application settings.
 */
namespace LANBEREL.Admin.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.Practices.Prism.Commands;
    using global::LANBEREL.Infrastructure.DAL.Services;
    using global::LANBEREL.Infrastructure.Interface;
    using global::LANBEREL.Infrastructure.Interface.Enums;
    using global::LANBEREL.Infrastructure.LogicLayer.Entities;
    using global::LANBEREL.Utility;
    using global::LANBEREL.Utility.MVVM;
    using global::LANBEREL.Utility.WPF;
    using LANBEREL.Admin.LogicLayer.Services;
    using LANBEREL.Repository.ProgressReport;
    using LANBEREL.Repository.ProgressReport.Enums;

    public class MigrationSettingsViewModel : WithCommandsViewModel, IMigrationSettingsViewModel, IProgressReport
    {
        protected bool _isUseFileSystemStorage;
        protected bool _isBusy;
        protected ObservableCollection<IStatusMessage<ProtocolMessageStatus>> _protocolMessages;
        protected ITransferService _transferService;
        /// <summary>
        /// The settings service is read by IsUseFileSystemStorage on every get.
        /// </summary>
        protected IApplicationSettingsService _settingService;

        public MigrationSettingsViewModel(IApplicationSettingsService settingService, ITransferService transferService)
        {
            this._transferService = transferService;
            this._settingService = settingService;
            
            this._protocolMessages = new ObservableCollection<IStatusMessage<ProtocolMessageStatus>>();

            this.ConfigureCommands();
        }

        public bool IsUseFileSystemStorage
        {
            get
            {
                // The value is read from the "inf:UseFileStore" setting on each access and not
                // cached, so refreshing the view needs only a PropertyChanged notice.
                return this._settingService.GetSetting<bool>("inf:UseFileStore");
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

        public IEnumerable<IStatusMessage<ProtocolMessageStatus>> ProtocolMessages
        {
            get
            {
                return this._protocolMessages;
            }
        }

        protected void ConfigureCommands()
        {
            // The command is registered through the _commands field and has no can-execute
            // predicate.
            this._commands["DoMigration"] = new DelegateCommand(() =>
            {
                // The protocol is cleared and the busy state set on the calling thread before the
                // task starts.
                this._protocolMessages.Clear();
                this.IsBusy = true;

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        this._transferService.MigrateToAnotherStorage(this);
                    }

                    catch (Exception ex)
                    {
                        // A failure becomes an Exception line in the protocol through AddMessage,
                        // which switches to the UI thread.
                        this.ReportError(ex);                        
                    }
                }).ContinueWith((t) =>
                {
                    // The exception is caught inside the task, so this continuation runs after
                    // success and after failure alike.
                    this.IsBusy = false;
                    // The notice is sent on the UI thread, so bound controls re-read the storage
                    // setting once the migration has finished.
                    UIThreadDispatcher.Instance.Invoke(new Action(() =>
                    {
                        this.RaisePropertyChanged(() => this.IsUseFileSystemStorage);
                    }));
                });
            });
        }

        /// <summary>
        /// Вывод сообщения о состоянии обработки запроса в окно протокола выполнения работ
        /// </summary>
        /// <param name="progress">Сообщение о состоянии обработки запроса</param>
        public void ReportProgress(string progress)
        {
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
            // Unlike the other protocol screens, this one gives SqlException no special line
            // handling or rollback notice; the message is added unchanged.
            this.AddMessage(new ProtocolMessage(ex.Message, ProtocolMessageStatus.Exception));
        }

        /// <summary>
        /// Вывод ошибки
        /// </summary>
        public void ReportError(string errorMessage)
        {
            this.AddMessage(new ProtocolMessage(errorMessage, ProtocolMessageStatus.Exception));
        }

        public void AddAdditionalInformation(string key, object value)
        {
        }

        public void ReportHeader(string headerText)
        {
            // Headers are shown as ordinary Info lines.
            this.ReportProgress(headerText);
        }

        void AddMessage(IStatusMessage<ProtocolMessageStatus> message)
        {
            // Each addition goes through UIThreadDispatcher at Send priority, so the bound
            // collection changes on the UI thread while the migration reports from the worker
            // task.
            UIThreadDispatcher.Instance.Invoke(System.Windows.Threading.DispatcherPriority.Send,
                                    new Action(() => { this._protocolMessages.Add(message); }));
        }

        public void ReportValidationError(string errorMessage)
        {
        }
    }
}
