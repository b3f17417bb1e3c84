/*
 * A dialog view model for express import of tax documents. A caller first supplies document paths,
 * a company-choice function and a progress report through SetDocumentGroupImportParams, which
 * wraps each path in an adapter. The Import command turns the stored paths into a group import
 * activity and publishes it on the event aggregator. The Cancel command reports failure to the
 * stored progress report. Both commands set CanCloseDialog, whose change notification lets the
 * view close, and the navigation hooks accept every request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.ProgressReport.Enums;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.Module.Views.DocumentsExpressImportViewUtility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Представляет ViewModel, реализующую взаимодействие формы экспресс-импорта с моделью через соответствующий сервис.
    /// </summary>
    public class DocumentsExpressImportViewModel : WithCommandsViewModel, IDocumentsExpressImportViewModel
    {
        #region CanCloseDialog

        /// <summary>
        /// Starts false, so the dialog stays open until one of the two command handlers runs.
        /// </summary>
        private bool _canClose;

        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set { _canClose = value; RaisePropertyChanged(() => CanCloseDialog); }
        }
#endregion

        #region Переиспользуемые сервисы

        /// <summary>
        /// Kept as a concrete List so SetDocumentGroupImportParams can clear and refill the same
        /// instance.
        /// </summary>
        private List<IImportedDocumentAdapter> _documentsInfo;
        private IHostContentFactory _hostFactory;
        private IRegionManager _regionManager;
        private IEventAggregator _eventAggregator;
        private ITaxActivitiesSet _taxActivities;
        /// <summary>
        /// Stays null until SetDocumentGroupImportParams runs, which is why the cancel handler
        /// checks it before use.
        /// </summary>
        private IProgressReport _progressReport;

        #endregion

        /// <summary>
        /// Запрос на интерактивный диалог
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Импортируемые документы
        /// </summary>
        public IEnumerable<IImportedDocumentAdapter> ImportedDocumentsInfo
        {
            get { return _documentsInfo; }
            set
            {
                // ToList copies the incoming sequence into a new list, so later changes to the
                // caller's sequence are not seen; a null value throws here.
                _documentsInfo = value.ToList();
                RaisePropertyChanged(() => ImportedDocumentsInfo);
            }
        }

        /// <summary>
        /// функция выбора компании используемая при реализации импорта некорректных документов
        /// </summary>
        private Func<IEnumerable<ICompany>, ICompany> _chooseCompanyFunc;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public DocumentsExpressImportViewModel(
            IHostContentFactory hostFactory,
            IRegionManager regionManager,
            IEventAggregator eventAggregator,
            ITaxActivitiesSet taxActivities)
        {
            // Все входные сервисы закэшировать-сохранить.
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _taxActivities = taxActivities;

            DialogRequest = new CanCloseUserDialogRequestt();
            // Initialised empty so that importing before any parameters are set yields an empty
            // path sequence rather than a null reference.
            _documentsInfo = new List<IImportedDocumentAdapter>();
            // Настроить команды.
            ConfigureCommands();
        }

        ~DocumentsExpressImportViewModel()
        {
        }

        /// <summary>
        /// Настраивает команды формы.
        /// </summary>
        private void ConfigureCommands()
        {
            // Registers the handlers in the base class's _commands dictionary under these keys.
            _commands["ImportCommand"] = new DelegateCommand(HandleImportCommand);
            _commands["CancelCommand"] = new DelegateCommand(HandleCancelCommand);
        }

        /// <summary>
        /// Обработчик события закрытия формы (импорт).
        /// </summary>
        private void HandleImportCommand()
        {
            // Set first, so the dialog is marked closable even if building or publishing the
            // activity throws.
            CanCloseDialog = true;

            // Only the stored paths are passed on, and the company-choice function is forwarded
            // unchanged, null included.
            var importActivity = _taxActivities.GetNdsGroupImportActivity(_documentsInfo.Select(i => i.DocumentPath), _chooseCompanyFunc);

            // Pairs the activity with a no-op action, so nothing is refreshed when it completes.
            var refreshActivitiesActions = new Dictionary<IActivity, Action>
            {
                {importActivity, () => { }}
            };

            var eventArg = new ActivityRunReportingEventArg(@"Отправка документов",
                @"Отправка документов прошла успешно", refreshActivitiesActions);
            // Publishing only hands the activity and its titles to subscribers of the event; this
            // handler does not run the import itself.
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(eventArg);
        }

        /// <summary>
        /// Обработчик события закрытия формы (отмена).
        /// </summary>
        private void HandleCancelCommand()
        {
            CanCloseDialog = true;
            // The report is null if parameters were never set or if null was passed for it, in
            // which case cancelling only closes the dialog.
            if (_progressReport.IsNotNull())
            {
                _progressReport.ReportProgress("Операция отменена!",ProgressReportState.Failed);
            }
        }

        public bool KeepAlive
        {
            // In Prism's region lifetime handling, returning false lets the view be removed once
            // it is deactivated.
            get { return false; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Always confirms, so navigating away from this view is never blocked.
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true for every context means Prism reuses an existing instance for any
            // navigation request to this view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }
        
        /// <summary>
        /// метод установки параметров для запуска активностей по отправке документов налогового периода
        /// </summary>
        /// <param name="documentsPathes">пути к документам налогового периода</param>
        /// <param name="chooseCompanyFunc">функция выбора компании из списка, полученного при импорте некорректного документа</param>
        /// <param name="progressReport">таблица прогресса</param>

        public void SetDocumentGroupImportParams(IEnumerable<string> documentsPathes, Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc, IProgressReport progressReport)
        {
            // Cleared first so that a repeated call replaces the previous documents instead of
            // appending to them; null paths leave the list empty.
            _documentsInfo.Clear();
            if (documentsPathes.IsNotNull())
            {
                foreach (string path in documentsPathes)
                    _documentsInfo.Add(new ImportedDocumentAdapter(path));
            }
            // Both values are stored as given, including null, and the previous ones are
            // overwritten.
            _chooseCompanyFunc = chooseCompanyFunc;
            _progressReport = progressReport;
        }
    }
}
