/*
 * Routes attachment operations on tax documents to actions defined in an XML settings resource.
 * Each settings-driven operation detects the document's form and picks the first settings entry
 * whose schema list contains the form key and whose ignore list lacks the document's content type.
 * It then fills an AttachmentsEnvironment with named services and arguments, appends the
 * parameters registered through RegisterEnvironmentParam, and runs the configured action. The
 * CreateAttachment overloads instead read the document's XML to find a related document by file
 * name and pass it to caller-supplied callbacks. The only state kept between calls is the
 * registered parameter dictionary, which every environment built afterwards receives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.Interface.Attachments;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Includes;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Delegate;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.Tax.Repository.Entities;
using LANBEREL.Repository.Delegates;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.XPath;
using LANBEREL.Utility.WorkWithImageService;
using Repository = LANBEREL.Repository;
using System.Xml.XPath;
using ViewMode = LANBEREL.FormInfrastructure.ViewMode;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments
{
    /// <summary>
    /// Сервис для работы с вложениями
    /// </summary>
    public class AttachmentsService : AbstractAttachmentsDispatcher, IAttachmentsService
    {
        /// <summary>
        /// Application-mode name used to keep only the AppModesAttachAbility entries whose AppMode
        /// equals it when deciding whether attachments can be edited.
        /// </summary>
        public const string FEMode = "FE";

        #region Fields

        protected IFormSchemasFacade _formFacade;
        protected IHostContentFactory _hostFactory;
        /// <summary>
        /// Parameters registered through RegisterEnvironmentParam; they are copied into every
        /// environment this service builds after registration, so they act as shared state across
        /// all operations.
        /// </summary>
        protected Dictionary<string, object> _defaultParams;

        readonly IEventAggregator _eventAggregator;
        readonly ISearchParamEngineService _searchParamEngineService;
        readonly ITransportLayerFacade _transportFacade;
        readonly IContentTypeService _сontentTypeService;

        private const string _xmlExtension = ".xml";

        private ITaxUoWService _uowService;
        private ITaxDalFacade _dalFacade;
        private IWorkWithImageService _workWithImageService;
        private IAnswerForInventoryService _answerService;
        private readonly IDocumentInfoFactory _docInfoFactory;
        private readonly ILoggerFacade _logger;

        #endregion

        #region Constructor

        /// <summary>
        /// Создает экземпляр сервиса для работы с вложениями
        /// </summary>        
        /// <param name="eventAggregator">Агрегатор событий</param>
        /// <param name="formFacade">Фасад для работы со схемами форм</param>
        /// <param name="hostFactory">Фабрика, создающая элементы управления для открытия форм</param>
        /// <param name="searchParamEngineService">Сервис для работы с поиском</param>
        /// <param name="transportFacade">Транспортный фасад</param>
        /// <param name="сontentTypeService">Сервис определяющий тип контента</param>
        /// <param name="uowService">Сервис фабрика для неоходимых объектов</param>
        /// <param name="dalFacade">Фасад для DAL работы с коллекцией документов</param>
        /// <param name="workWithImageService">Сервис для работы с изображениями</param>
        public AttachmentsService(IFormSchemasFacade formFacade,
                                  IHostContentFactory hostFactory,
                                  IEventAggregator eventAggregator,
                                  ISearchParamEngineService searchParamEngineService,
                                  ITransportLayerFacade transportFacade,
                                  IContentTypeService сontentTypeService,
                                  ITaxUoWService uowService,
                                  ITaxDalFacade dalFacade,
                                  IWorkWithImageService workWithImageService,
                                  IAnswerForInventoryService answerService,
                                  IDocumentInfoFactory docInfoFactory,
                                  ILoggerFacade logger)
        {
            _formFacade              = formFacade;
            _hostFactory             = hostFactory;
            _eventAggregator         = eventAggregator;
            _searchParamEngineService = searchParamEngineService;
            _transportFacade         = transportFacade;
            _сontentTypeService       = сontentTypeService;
            _uowService              = uowService;
            _dalFacade               = dalFacade;
            _workWithImageService     = workWithImageService;
            _answerService           = answerService;
            _docInfoFactory          = docInfoFactory;
            _logger                  = logger;
            // Starts empty, so environments carry only the per-call parameters until something is
            // registered.
            _defaultParams           = new Dictionary<string, object>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the assembly of the runtime type, not of this declaring class, so a subclass
        /// defined elsewhere would report its own assembly.
        /// </summary>
        protected override System.Reflection.Assembly SettingsAssembly
        {
            get { return GetType().Assembly; }
        }

        /// <summary>
        /// Fully qualified resource name paired with SettingsAssembly; the two must match for the
        /// settings XML to be located.
        /// </summary>
        protected override string SettingsResname
        {
            get { return "LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Services.AttachmentsSettings.xml"; }
        }

        /// <summary>
        /// Регистрирует параметр для необходимого объекта в окружении выполнения сервиса вложений
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <param name="value">Значение параметра</param>
        public void RegisterEnvironmentParam(string paramName, object value)
        {
            // Uses the indexer, so registering an existing name replaces its value instead of
            // throwing; the change affects only environments built after this call.
            _defaultParams[paramName] = value;
        }


        public bool CanEditAttachmentsFor(IDocument doc, ViewMode mode)
        {
            // Without a detected form there is no schema key to match against the settings, so
            // editing is refused.
            IFormInfo docFormInfo = _docInfoFactory.DetectForm(doc);
            if (docFormInfo.IsNull())
                return false;
            // Two fixed form codes bypass the settings lookup and always allow editing; for the
            // second one this holds only when the content type is not ФайлПодтвержденияАдресаЮЛ,
            // which falls through to the settings check.
            if (docFormInfo.KND == "1165034" || (docFormInfo.KND == "1184002" && doc.ContentType != DocumentContentType.ФайлПодтвержденияАдресаЮЛ))
                return true;
            return CanEditAttachmentsFor(docFormInfo, mode, doc.ContentType);
        }

        public bool CanEditAttachmentsFor(IFormInfo shema, ViewMode mode, DocumentContentType documentType)
        {
            try
            {
                // Produces, for every matching settings entry, its FE-mode attach abilities; the
                // result is a sequence of sequences, and only the first matching entry is used
                // below.
                var documentSettings =
                    Settings.DocumentsSettings.Where(
                        ds =>
                        ds.Shemas.Any(s => s.Name == shema.Key)
                        && ds.IgnoreDocumentTypes.All(it => it != documentType.ToString()))
                            .Select(x => x.AbilityAttach.AppModesAttachAbility.Where(ap => ap.AppMode == FEMode));

                // Keeps the FE-mode entries whose ViewModes list a name equal to the mode's string
                // value; for example, if the mode's string value is listed under some FE entry,
                // the list has one element and the method returns true.
                var modesByParameters = documentSettings.FirstOrDefault().With(i => i.Where(a => a.ViewModes.Any(m => m.Name == mode.ToStringValue()))
                                                 .ToList());
                // Editing is allowed only when at least one FE-mode entry of the first matching
                // settings entry names the requested view mode; an empty or missing list gives
                // false.
                if (modesByParameters != null && modesByParameters.Count>0)
                    return true;
                return false;
            }
            catch (Exception e)
            {
                // Any exception during the lookup, such as from an absent nested settings element,
                // is treated as "cannot edit" rather than propagated.
                return false;
            }
        }

        /// <summary>
        ///  Возвращает признак, можно ли добавить вложения к документу
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool CanAddAttachments(IDocument doc)
        {
            IFormInfo docFormInfo = _docInfoFactory.DetectForm(doc);
            if (docFormInfo.IsNull())
                return false;

            // Unlike CanEditAttachmentsFor, this lookup is not inside a try block, so exceptions
            // from the settings or the configured action reach the caller.
            var documentSettings =
                Settings.DocumentsSettings.Where(
                        ds =>
                        ds.Shemas.Any(s => s.Name == docFormInfo.Key)
                        && ds.IgnoreDocumentTypes.All(it => it != doc.ContentType.ToString())).FirstOrDefault();
            if (documentSettings == null)
                return false;

            // The configured CanAddAttachments action sees the document under its runtime type
            // name, the event aggregator and the registered defaults, and its boolean result is
            // returned directly.
            AttachmentsEnvironment environ = new AttachmentsEnvironment();
            environ.AddParam("TaxAttachmentsParamNames:Document", doc.GetType().FullName, doc);
            environ.AddParam("TaxAttachmentsParamNames:EventAggregator", _eventAggregator);
            AddDefaultParamsToEnvironment(environ);
            return documentSettings.CanAddAttachments.Execute(environ);
        }

        /// <summary>
        /// Добавляет аттачмент к документу
        /// </summary>
        /// <param name="doc">Документ, к которому происходит добавление вложения</param>
        public void AddAttachments(IDocument doc)
        {
            // Passes a no-op continuation, so the add flow runs with nothing to do after it
            // finishes and with no confirm or info delegates.
            AddAttachments(doc, () => { });
        }

        /// <summary>
        /// Добавляет аттачмент к документу
        /// </summary>
        /// <param name="doc">Документ, к которому происходит добавление вложения</param>
        /// <param name="confirmAction">Делегат отвечающий за вывод всплывающего окна</param>
        /// <param name="continueAction">Действие, выполняющееся после завершения добавления вложения</param>
        public void AddAttachments(IDocument doc, Action continueAction, ConfirmDelegate confirmAction)
        {
            // Extra parameters are collected per overload and merged into the environment by
            // InnerAddAttachments after the fixed parameters.
            Dictionary<string, object> attachParams = new Dictionary<string, object>();
            attachParams.Add("TaxAttachmentsParamNames:ConfirmAction", confirmAction);
            InnerAddAttachments(doc, continueAction, attachParams);
        }

        /// <summary>
        /// Добавляет аттачмент к документу
        /// </summary>
        /// <param name="doc">Документ, к которому происходит добавление вложения</param>
        /// <param name="confirmAction">Делегат отвечающий за вывод всплывающего окна</param>
        /// <param name="continueAction">Действие, выполняющееся после завершения добавления вложения</param>
        /// <param name="infoAction">Делегат отвечающий за вывод информационного окна</param>
        public void AddAttachments(IDocument doc, Action continueAction, ConfirmDelegate confirmAction, ReportProgressDelegate infoAction)
        {
            // Same as the confirm-only overload, plus an info delegate under its own key.
            Dictionary<string, object> attachParams = new Dictionary<string, object>();
            attachParams.Add("TaxAttachmentsParamNames:ConfirmAction", confirmAction);
            attachParams.Add("TaxAttachmentsParamNames:InfoAction", infoAction);
            InnerAddAttachments(doc, continueAction, attachParams);
        }

        /// <summary>
        /// Добавляет аттачмент к документу
        /// </summary>
        /// <param name="doc">Документ, к которому происходит добавление вложения</param>
        /// <param name="continueAction">Действие, выполняющееся после завершения добавления вложения</param>
        public void AddAttachments(IDocument doc, Action continueAction)
        {
            // Empty extra-parameter dictionary: only the fixed parameters and the registered
            // defaults reach the add action.
            Dictionary<string, object> attachParams = new Dictionary<string, object>();
            InnerAddAttachments(doc, continueAction, attachParams);
        }

        public bool SyncAttachments(IDocument doc)
        {
            // Every failure path, including exceptions from the configured action, yields false,
            // so a false result does not distinguish "not configured" from "failed".
            try
            {
                IFormInfo docFormInfo = _docInfoFactory.DetectForm(doc);
                if (docFormInfo.IsNull())
                    return false;

                var documentSettings =
                    Settings.DocumentsSettings.Where(
                    ds =>
                        ds.Shemas.Any(s => s.Name == docFormInfo.Key)
                        && ds.IgnoreDocumentTypes.All(it => it != doc.ContentType.ToString())).FirstOrDefault();
                if (documentSettings == null)
                    return false;
                // A settings entry may omit the sync action; documents of such forms report false
                // instead of throwing.
                if (documentSettings.SyncAttachments == null)
                    return false;
                AttachmentsEnvironment environ = new AttachmentsEnvironment();
                environ.AddParam("TaxAttachmentsParamNames:Document", doc.GetType().FullName, doc);
                environ.AddParam("TaxAttachmentsParamNames:EventAggregator", _eventAggregator);
                // Sync is the only operation that receives the transport facade.
                environ.AddParam("TaxAttachmentsParamNames:TransportFacade", _transportFacade);
                AddDefaultParamsToEnvironment(environ);
                return documentSettings.SyncAttachments.Execute(environ);
            }
            catch (Exception exc)
            {
                return false;
            }
        }

        /// <summary>
        /// Открывает элемент управления для просмотра и редактирования имеющихся вложений
        /// </summary>
        /// <param name="doc">Документ, для которого нужно открывать вложения</param>
        /// <param name="viewMode">Режим просмотра документа</param>
        /// <param name="saveDocumentAction">Действие, которое сохраняет документ</param>
        public void OpenAttachments(IDocument doc, ViewMode viewMode, Func<IDocument> saveDocumentAction)
        {
            // All early returns below are silent: an undetected form, no matching settings entry
            // or no configured open action leave the caller with no feedback.
            IFormInfo docFormInfo = _docInfoFactory.DetectForm(doc);
            if (docFormInfo.IsNull())
                return;

            var documentSettings =
            Settings.DocumentsSettings.Where(
                    ds =>
                    ds.Shemas.Any(s => s.Name == docFormInfo.Key)
                    && ds.IgnoreDocumentTypes.All(it => it != doc.ContentType.ToString())).FirstOrDefault();
            if (documentSettings == null)
                return;
            if (documentSettings.OpenAttachments == null)
                return;
            AttachmentsEnvironment environ = new AttachmentsEnvironment();
            environ.AddParam("TaxAttachmentsParamNames:Document", doc.GetType().FullName, doc);
            environ.AddParam("TaxAttachmentsParamNames:HostFactory", _hostFactory);
            environ.AddParam("TaxAttachmentsParamNames:ViewMode", viewMode);
            environ.AddParam("TaxAttachmentsParamNames:EventAggregator", _eventAggregator);
            // Passed through so the opened view can save the document itself; this service never
            // calls it.
            environ.AddParam("TaxAttachmentsParamNames:SaveDocumentAction", saveDocumentAction);
            AddDefaultParamsToEnvironment(environ);
            documentSettings.OpenAttachments.Execute(environ);
        }

        /// <summary>
        /// Отредактировать вложение
        /// </summary>
        /// <param name="doc">Документ, вложение которого редактируется</param>
        /// <param name="attachment">Вложение, которое нужно отредактировать</param>
        /// <param name="continueAction">Действие, выполняющееся после завершения редактирования вложения</param>
        /// <param name="viewMode">Режим просмотра документа</param>
        public void EditAttachment(IDocument doc, IAttachment attachment, Action continueAction, ViewMode viewMode)
        {
            // Returns silently under the same conditions as OpenAttachments when no form, settings
            // entry or edit action is found.
            IFormInfo docFormInfo = _docInfoFactory.DetectForm(doc);
            if (docFormInfo.IsNull())
                return;

            var documentSettings =
                Settings.DocumentsSettings.Where(
                ds =>
                ds.Shemas.Any(s => s.Name == docFormInfo.Key)
                && ds.IgnoreDocumentTypes.All(it => it != doc.ContentType.ToString())).FirstOrDefault();
            if (documentSettings == null)
                return;
            if (documentSettings.EditAttachment == null)
                return;
            AttachmentsEnvironment environ = new AttachmentsEnvironment();
            environ.AddParam("TaxAttachmentsParamNames:Document", doc.GetType().FullName, doc);
            environ.AddParam("TaxAttachmentsParamNames:HostFactory", _hostFactory);
            environ.AddParam("TaxAttachmentsParamNames:ViewMode", viewMode);
            // The attachment's runtime type name is read here, so the attachment must be non-null.
            environ.AddParam("TaxAttachmentsParamNames:Attachment", attachment.GetType().FullName, attachment);
            environ.AddParam("TaxAttachmentsParamNames:EventAggregator", _eventAggregator);
            environ.AddParam("TaxAttachmentsParamNames:ContinueAction", continueAction);
            environ.AddParam("TaxAttachmentsParamNames:Logger", _logger);
            AddDefaultParamsToEnvironment(environ);
            documentSettings.EditAttachment.Execute(environ);
        }

        /// <summary>
        ///  Отредактировать группу вложений 
        /// </summary>
        /// <param name="doc">Документ, к которому происходит добавление вложения</param>
        /// <param name="attachments">Коллекция вложений</param>
        /// <param name="continueAction">Действие, выполняющееся после завершения добавления вложения</param>
        /// <param name="viewMode">Режим просмотра документа</param>
        public void EditAttachmentGroup(IDocument doc, IEnumerable<IAttachment> attachments, Action continueAction, ViewMode viewMode)
        {
            // Reuses the single-attachment EditAttachment action and its null checks; the only
            // difference in the environment is that the collection is passed under the plural
            // Attachments key instead of one attachment under Attachment.
            IFormInfo docFormInfo = _docInfoFactory.DetectForm(doc);
            if (docFormInfo.IsNull())
                return;

            var documentSettings =
                Settings.DocumentsSettings.Where(
                ds =>
                    ds.Shemas.Any(s => s.Name == docFormInfo.Key)
                    && ds.IgnoreDocumentTypes.All(it => it != doc.ContentType.ToString())).FirstOrDefault();
            if (documentSettings == null)
                return;
            if (documentSettings.EditAttachment == null)
                return;
            AttachmentsEnvironment environ = new AttachmentsEnvironment();
            environ.AddParam("TaxAttachmentsParamNames:Document", doc.GetType().FullName, doc);
            environ.AddParam("TaxAttachmentsParamNames:HostFactory", _hostFactory);
            environ.AddParam("TaxAttachmentsParamNames:ViewMode", viewMode);
            environ.AddParam("TaxAttachmentsParamNames:Attachments", attachments);
            environ.AddParam("TaxAttachmentsParamNames:EventAggregator", _eventAggregator);
            environ.AddParam("TaxAttachmentsParamNames:ContinueAction", continueAction);
            environ.AddParam("TaxAttachmentsParamNames:Logger", _logger);
            AddDefaultParamsToEnvironment(environ);
            documentSettings.EditAttachment.Execute(environ);
        }

        /// <summary>
        /// Finds the document referenced from inside this document's XML by file name; returns null
        /// when the XML names none or no stored document has that original name.
        /// </summary>
        private IDocument FindDemandDocumentFor(IDocument document)
        {
            string nameFile;
            // The read-only scope is disposed before the second query, so the document content is
            // loaded and parsed in one scope and the lookup runs in a separate one.
            using (_uowService.GetReadonlyScope())
            {
                var includes = _dalFacade.Includes.DocumentIncludes.IncludeContent;
                // Reassigning the parameter replaces only the local reference; the caller's
                // document object is not swapped for the reloaded one.
                document = _dalFacade.Repositories.DocumentRepository.Reload(document, includes);
                // Rewinds the stream before parsing, because it may already have been read.
                document.Content.Position = 0;
                // CloseInput = false keeps the content stream open after the reader is disposed,
                // so the document remains usable afterwards.
                using (var reader = System.Xml.XmlReader.Create(document.Content, new System.Xml.XmlReaderSettings() { CloseInput = false }))
                {
                    var nav = new XPathDocument(reader).CreateNavigator();
                    // The first path is tried first and the second is used only when the first
                    // finds nothing.
                    var node = nav.XPath("Файл/Документ/ИдФайлОсн/ИмяФайлТребПояс")
                               ??
                               nav.XPath("Файл/Документ/ДокПредстНО/ИдФайлОсн");
                    // Rewinds again after parsing so later readers of the content start from the
                    // beginning.
                    document.Content.Position = 0;
                    // The node's inner XML plus ".xml" forms the stored file name; for example,
                    // inner XML "REQ_1" gives "REQ_1.xml".
                    nameFile = node == null ? null : (node.InnerXml + _xmlExtension);
                }
            }

            // An empty or missing name skips the repository query entirely.
            if (String.IsNullOrEmpty(nameFile))
                return null;
            IDocument demandDocument;
            using (_uowService.GetReadonlyScope())
            {
                // Matches on OriginalName only; if several documents share the name, the first
                // result is taken.
                demandDocument = _dalFacade.Repositories.DocumentRepository.Query(new TaxDocumentQueryParam()
                {
                    OriginalName = nameFile
                }).FirstOrDefault();
               
            }

            return demandDocument;
        }

        /// <summary>
        /// When a related document exists, the caller decides between the two outcomes through
        /// confirmAction: the OK command opens the related document in CreateNew mode and the
        /// cancel command opens it in View mode.
        /// </summary>
        public void CreateAttachment(IDocument document, 
                                     Action<IDictionary<string, Action>> confirmAction, 
                                     Action<ViewMode, IDocument> eventAction)
        {
            var demandDocument = FindDemandDocumentFor(document);
            if (demandDocument != null)
            {
                confirmAction(new Dictionary<string, Action>
                              { 
                                    { "utility:OKCommand",     () => eventAction(LANBEREL.FormInfrastructure.ViewMode.CreateNew, demandDocument) },
                                    { "utility:CancelCommand", () => eventAction(LANBEREL.FormInfrastructure.ViewMode.View, demandDocument) }
                              });
            }
            else
                eventAction(LANBEREL.FormInfrastructure.ViewMode.View, demandDocument);
        }



        /// <summary>
        /// Instead of asking for confirmation, this overload builds answer data from the related
        /// document and passes it to the configuration callback.
        /// </summary>
        public void CreateAttachment(IDocument document, 
                                     ConfigAnswerForInventoryDelegate openConfigAction,
                                     OpenAdditionDocumentDelegate eventAction)
        {
            var demandDocument = FindDemandDocumentFor(document);
            if (demandDocument != null)
            {
               // The query in FindDemandDocumentFor requests no includes, so the related document
               // is reloaded with its content before the answer service reads it.
               using (_uowService.GetReadonlyScope())
               {
                   var includes = _dalFacade.Includes.DocumentIncludes.IncludeContent;
                   demandDocument = _dalFacade.Repositories.DocumentRepository.Reload(demandDocument, includes);
               }
                IDataAnswerForInventory data = _answerService.GetAnswerData(demandDocument, document);
                // Receives the answer data, the current document and the reloaded related
                // document, in that order.
                openConfigAction(data, document, demandDocument);
            }
            else
                eventAction(LANBEREL.FormInfrastructure.ViewMode.View, demandDocument, null);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Добавляет в окружение сервиса вложений все доступные параметры
        /// </summary>
        /// <param name="environ">Окружение для сервиса вложений</param>
        private void AddDefaultParamsToEnvironment(IAttachmentsEnviron environ)
        {
            // Called last in every environment build, so registered parameters are added after all
            // per-call parameters.
            foreach (KeyValuePair<string, object> pair in _defaultParams)
            {
                environ.AddParam(pair.Key, pair.Value);
            }
        }


        /// <summary>
        /// Shared body of all AddAttachments overloads; it returns silently when no form, no
        /// matching settings entry or no add action exists.
        /// </summary>
        private void InnerAddAttachments(IDocument doc, Action continueAction, IDictionary<string, object> additionalParams)
        {
            // Default when the settings entry has no allowed-types list: only Unknown is offered.
            ContentType[] allowedContentTypes = new ContentType[] { ContentType.Unknown };

            IFormInfo docFormInfo = _docInfoFactory.DetectForm(doc);
            if (docFormInfo.IsNull())
                return;

            var documentSettings =
                Settings.DocumentsSettings.Where(
                ds =>
                ds.Shemas.Any(s => s.Name == docFormInfo.Key)
                && ds.IgnoreDocumentTypes.All(it => it != doc.ContentType.ToString())).FirstOrDefault();
            if (documentSettings == null)
                return;
            if (documentSettings.AddAttachments == null)
                return;
            // Each configured type name is parsed into ContentType with Enum.Parse, which is
            // case-sensitive and throws for a name that is not a member; this path has no try
            // block, so the exception reaches the caller.
            if (documentSettings.AllowedTypesAttachments != null)
                allowedContentTypes = documentSettings.AllowedTypesAttachments.AllowedTypes.Select(type => (ContentType)Enum.Parse(typeof(ContentType), type.Name)).ToArray();


            AttachmentsEnvironment environ = new AttachmentsEnvironment();
            environ.AddParam("TaxAttachmentsParamNames:Document", doc.GetType().FullName, doc);
            // Registered under the array's runtime type name, like the document and attachment
            // parameters, unlike the service parameters that pass no type name.
            environ.AddParam("TaxAttachmentsParamNames:AllowedContentTypes", allowedContentTypes.GetType().FullName, allowedContentTypes);
            environ.AddParam("TaxAttachmentsParamNames:HostFactory", _hostFactory);
            environ.AddParam("TaxAttachmentsParamNames:ContinueAction", continueAction);
            environ.AddParam("TaxAttachmentsParamNames:EventAggregator", _eventAggregator);
            environ.AddParam("TaxAttachmentsParamNames:SearchParamEngineService", _searchParamEngineService);
            environ.AddParam("TaxAttachmentsParamNames:ContentTypeService", _сontentTypeService);
            environ.AddParam("TaxAttachmentsParamNames:WorkWithImageService", _workWithImageService);
            environ.AddParam("TaxAttachmentsParamNames:Logger", _logger);
            // Overload-specific parameters such as the confirm and info delegates are added after
            // the fixed parameters and before the registered defaults.
            foreach (KeyValuePair<string, object> pair in additionalParams)
            {
                environ.AddParam(pair.Key, pair.Value);
            }
            AddDefaultParamsToEnvironment(environ);
            // The add action's outcome is not returned; completion is signalled only through the
            // continue action placed in the environment.
            documentSettings.AddAttachments.Execute(environ);
        }

        #endregion
    }
}
