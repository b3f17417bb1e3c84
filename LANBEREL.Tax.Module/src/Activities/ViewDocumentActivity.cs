namespace LANBEREL.Tax.Module.Activities
{
    using System;

    using LANBEREL.FormInfrastructure;
    using LANBEREL.Infrastructure.DAL.Enums;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Repository.ProgressReport;
    using LANBEREL.Tax.DAL;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.DAL.Enums;
    using LANBEREL.Tax.DAL.Services;
    using LANBEREL.Tax.FormInfrastructure.Forms;
    using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
    using LANBEREL.Tax.LogicLayer.Services;
    using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Utility;
    using LANBEREL.Tax.Module.Constants;
    using LANBEREL.Tax.Module.Events;

    using global::Microsoft.Practices.Prism.Events;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Extensions;

    /// <summary>
    /// Activity системы для получения данных для открытия отчета
    /// </summary>
    public sealed class ViewDocumentActivity : Activity, IDocumentViewActivity
    {
        /// <summary>
        /// Объект для просмотра(редактирования/создания)
        /// </summary>
        private readonly IDocument _docToView;

        /// <summary>
        /// Параметр, уточняющий вызывается ли VM модального окна только для отображения результатов проверки
        /// </summary>
        private bool _displayCheckResults;

        /// <summary>
        /// Действия для открытия модального окна
        /// </summary>
        private Action<string> _openModal;

        /// <summary>
        /// Признак просмотра
        /// </summary>
        private bool _isView;

        /// <summary>
        /// Интерфейс для объекта, обеспечивающего доступ на уровень DAL
        /// </summary>
        private ITaxDalFacade _dalFacade;

        /// <summary>
        /// Интерфейс объекта, осуществляющего публикацию и подписку на события для данного приложения
        /// </summary>
        private IEventAggregator _eventAggregator;
        private ITaxUoWService _uowService;
        private IFormSchemasFacade _schemasFacade;
        private IDocInfrastructureStatusService _docStatusService;
        private readonly IDocumentInfoFactory _docInfoFactory;

        /// <summary>
        /// Initializes a new instance of the ViewDocumentActivity class.
        /// </summary>
        /// <param name="docToView">Объект передающийся в VM для просмотра(редактирования/создания)</param>
        /// <param name="dalFacade"> Интерфейс объекта, обеспечивающего доступ на уровень DAL </param>
        /// <param name="uowService"> Сервис единиц работы </param>
        /// <param name="eventAggregator"> интерфейс объекта, осуществляющего публикацию и подписку на события для данного приложения </param>
        public ViewDocumentActivity(IDocument docToView,
                                    ITaxDalFacade dalFacade,
                                    ITaxUoWService uowService,
                                    IEventAggregator eventAggregator,
                                    IFormSchemasFacade schemasFacade,
                                    IDocInfrastructureStatusService docStatusService,
                                    IDocumentInfoFactory docInfoFactory)
        {
            _docToView = docToView;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _schemasFacade = schemasFacade;
            _docStatusService = docStatusService;
            _docInfoFactory = docInfoFactory;
        }

        /// <summary> Свойство, сигнализирующее о наличии ошибки </summary>
        public bool HasError { get; set; }

        /// <summary>
        /// Свойство, показывающее пользователю причину появления ошибки
        /// </summary>
        public Exception ViewException { get; private set; }

        /// <summary>
        /// Метод для выполнения действий активити
        /// </summary>
        /// <param name="progress"> Интерфейс для отчета о ходе определенного выполнения сложной или продолжительной операции. </param>
        protected override void InnerRun(IProgressReport progress)
        {
            // The error flag is reset at the start of every run, so a failure from an earlier run
            // does not carry over.
            HasError = false;
            try
            {
                using (_uowService.GetReadonlyScope())
                {
                    // The document info calls back into OpenDocument, so the connection and form
                    // it resolves are what reach the published event. The open runs inside a
                    // read-only unit-of-work scope that is disposed once the event is published.
                    GetInfoAbout(_docToView).Open(_openModal, _isView, null);
                }
            }
            catch (Exception ex)
            {
                HasError = true;

                ViewException = ex;
                progress.ReportError(ex);
            }
        }

        /// <summary>
        /// Метод, устанавливающий выводить ли результаты проверки голого xml в представление
        /// </summary>
        /// <param name="yesNoValue"> флаг, выводить ли результаты проверки в представление </param>
        public void SetShowCheckResultsTo(bool yesNoValue)
        {
            // The flag is only stored here; InnerRun does not read it.
            _displayCheckResults = yesNoValue;
        }

        /// <summary>
        /// Метод, устанавливает флаг просмотра
        /// </summary>
        /// <param name="isView">Флаг просмотра</param>
        public void SetOpenModalAction(bool isView)
        {
            _isView = isView;
        }

        /// <summary>
        /// Метод для установки действия для открытия модального окна
        /// </summary>
        /// <param name="openModal">делегат действия</param>
        public void SetOpenModalAction(Action<string> openModal)
        {
            _openModal = openModal;
        }

        private IDocumentInfo GetInfoAbout(IDocument document)
        {
            return _docInfoFactory.GetInfoAbout(document, OpenDocument);
        }

        private void OpenDocument(IDocument document, IConnection connection, IFormInfo formInfo,
                                  Action<string> OpenAction, Action callback, bool isView)
        {
            var openArg = CreateOpenArg(document, connection, formInfo, OpenAction, callback, isView);

            _eventAggregator.GetEvent<ViewDocumentEvent>().Publish(openArg);
        }

        private ViewDocumentEventArg CreateOpenArg(IDocument document, IConnection connection, IFormInfo formInfo,
                                  Action<string> OpenAction, Action callback, bool isView)
        {
            // A form passed in by the caller is used as is; only when it is null is the form
            // detected from the document content.
            formInfo = formInfo ?? _schemasFacade.DetectForm(document.Content);
            // A detected form with no form resource opens the declaration view, whatever the
            // content type is. If no form is detected at all, the choice falls to the content type
            // below.
            if (formInfo.IsNotNull() && formInfo.FormResource.IsNullEmpty())
            {
                // The view is opened through the caller's delegate before the event is published,
                // so the open request reaches the view after the view has been created.
                OpenAction(ViewNames.TaxDeclarationView);
            }
            else
            {
                // Every group and consolidated group type, including the distribution and update
                // variants, shares one view; unlisted types fall back to the general document
                // view.
                switch (document.ContentType)
                {
                    case DocumentContentType.XmlTextDocument:
                        OpenAction(ViewNames.TaxTextDocumentView);
                        break;
                    case DocumentContentType.XmlGroup:
                    case DocumentContentType.XmlGroupDistribution:
                    case DocumentContentType.XmlGroupDistributionUpdate:
                    case DocumentContentType.XmlConsolidatedGroup:
                    case DocumentContentType.XmlConsolidatedGroupUpdate:
                        OpenAction(ViewNames.TaxGroupDistributionView);
                        break;
                    default:
                        OpenAction(ViewNames.TaxDocumentView);
                        break;
                }
            }
            // Editable only when the statement is still New and the company is not archived; any
            // other status, or an archived company, gives read-only mode without saving.
            var mode = _docStatusService.GetStatementStatusOf(document) == StatementStatus.New
                && !connection.Company.IsArchive ? ViewMode.Processing : ViewMode.ViewWithoutSave;
            // An explicit view request always wins: it forces read-only even for a New statement
            // of an active company.
            if (isView)
                mode = ViewMode.ViewWithoutSave;
            // The route is taken from the document itself, not from the connection.
            return new ViewDocumentEventArg(document, mode, connection, formInfo, document.RelatedRoute, false, callback);
        }
    }
}
