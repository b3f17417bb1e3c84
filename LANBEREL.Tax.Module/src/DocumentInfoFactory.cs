/*
 * Builds document-info objects for tax documents and hands out delegates that later open, check,
 * send or delete a document picked by its reporting-information record. Each info object pairs
 * three things with the document's statement status: the form detected from KND, version and tax
 * period; the company of the connection bound to the document's route; and the reporting period.
 * Connections are looked up once per route identifier and kept in a locked cache for the factory's
 * lifetime. The delegate-producing methods do no database work until invoked, then reload the
 * document and its connection and ask a freshly obtained activity set for the activity. Opening
 * goes through CreateOpenArg, which picks a view name and a view mode and publishes a
 * ViewDocumentEvent. Signing picks a certificate thumbprint, possibly by blocking on a UI dialog,
 * and attaches procuration content that may be transformed and written back to the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;

using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.DictionaryRepository;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.FormInfrastructure.ReportingPeriod;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Utility;
using LANBEREL.Tax.Repository.Entities;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.RepositoryXml;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.Transforms;
using LANBEREL.Utility.WPF;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Tax.Module
{
    /// <summary>
    /// The instance owns a connection cache, so a connection read once stays cached for as long as
    /// the factory lives.
    /// </summary>
    public class DocumentInfoFactory : IDocumentInfoFactory
    {
        /// <summary>
        /// Invoked on every delegate call, so each send, open, check or delete uses whatever
        /// activity set the function returns at that moment rather than one captured at
        /// construction.
        /// </summary>
        private readonly System.Func<ITaxActivitiesSet> _getActivitySetFunc;
        private readonly ITaxUoWService _uowService;
        private readonly ISignerInfoFactory _signerInfoFactory;
        private readonly IProcurationService _procurationService;
        private readonly IHostContentFactory _hostContentFactory;
        protected readonly ILoggerFacade _logger;
        private readonly IEventAggregator _eventAggregator;
        private readonly ITaxDalFacade _dalFacade;
        private readonly IReportingPeriodSet _reportingPeriodSet;
        private readonly IDocInfrastructureStatusService _docStatusService;
        private readonly IRegionManager _regionManager;
        private readonly IFormSchemasFacade _schemasFacade;
        private readonly ISearchParamEngineService _searchService;
        private readonly ISerializableDictionaryService _dictionaryService;
        /// <summary>
        /// Label lookups used by GetName and GetRequirementName; the container constructor binds
        /// them to the static Dictionary methods, and the second constructor replaces them.
        /// </summary>
        private readonly System.Func<string, string> _getLabelByKndFunc;
        private readonly System.Func<string, decimal, string> _getLabelByKndAndVersionFunc;
        /// <summary>
        /// Guards _connectionCaсhe; the same lock is held while a missing connection is queried.
        /// </summary>
        private readonly object thisLockObject = new object();
        private IDispatcherService _dispatcherService;
        private ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
        
        /// <summary>
        /// Keyed by route identifier and never cleared, so later documents on the same route get
        /// the connection object read the first time.
        /// </summary>
        private IDictionary<Guid, IConnection> _connectionCaсhe = new Dictionary<Guid, IConnection>();
        
        /// <summary>
        /// Constructor chosen by Unity; the two label functions are set to wrappers around the
        /// static Dictionary lookups.
        /// </summary>
        [InjectionConstructor]
        public DocumentInfoFactory(ITaxUoWService uowService, ITaxDalFacade dalFacade,
            IEventAggregator eventAggregator, IReportingPeriodSet reportingPeriodSet,
            IRegionManager regionManager, IFormSchemasFacade schemasFacade,
            IDocInfrastructureStatusService docStatusService,
            ISignerInfoFactory signerInfoFactory, IProcurationService procurationService,
            IHostContentFactory hostContentFactory, ISearchParamEngineService searchService,
            ISerializableDictionaryService dictionaryService, System.Func<ITaxActivitiesSet> getActivitySetFunc,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate, IDispatcherService dispatcherService,
            ILoggerFacade logger)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _eventAggregator = eventAggregator;
            _reportingPeriodSet = reportingPeriodSet;
            _regionManager = regionManager;
            _schemasFacade = schemasFacade;
            _docStatusService = docStatusService;
            _getActivitySetFunc = getActivitySetFunc;

            _getLabelByKndFunc = knd => Dictionary.NameByKnd(knd);
            _getLabelByKndAndVersionFunc = (knd, version) => Dictionary.NameByKndAndVersion(knd, version);

            _signerInfoFactory = signerInfoFactory;
            _procurationService = procurationService;
            _hostContentFactory = hostContentFactory;
            _searchService = searchService;
            _dictionaryService = dictionaryService;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
            _dispatcherService = dispatcherService;
            _logger = logger;
        }
        /// <summary>
        /// Lets the caller supply its own label functions: the chained constructor runs first and
        /// sets the defaults, then this body overwrites them, so the supplied functions win.
        /// </summary>
        public DocumentInfoFactory(ITaxUoWService uowService, ITaxDalFacade dalFacade,
            IEventAggregator eventAggregator, IReportingPeriodSet reportingPeriodSet,
            IRegionManager regionManager, IFormSchemasFacade schemasFacade,
            IDocInfrastructureStatusService docStatusService, ISignerInfoFactory signerInfoFactory,
            IProcurationService procurationService, IHostContentFactory hostContentFactory,
            ISearchParamEngineService searchService, ISerializableDictionaryService dictionaryService,
            System.Func<ITaxActivitiesSet> getActivitySetFunc, System.Func<string, string> getLabelByKndFunc, System.Func<string, decimal, string> getLabelByKndAndVersionFunc,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate, IDispatcherService dispatcherService, ILoggerFacade logger)
            : this(uowService, dalFacade, eventAggregator, reportingPeriodSet, regionManager, schemasFacade,
                   docStatusService, signerInfoFactory, procurationService, hostContentFactory, searchService, dictionaryService, getActivitySetFunc, checkNeedRereleaseCertificate, dispatcherService, logger)
        {
            // Readonly fields may still be reassigned in a constructor body, which is what makes
            // this override of the defaults possible.
            _getLabelByKndAndVersionFunc = getLabelByKndAndVersionFunc;
            _getLabelByKndFunc = getLabelByKndFunc;
        }

        #region Методы IDocumentInfoFactory

        /// <summary>
        /// Same as GetInfoAbout, except that opening goes through OpenDocumentWithCheck, which
        /// turns on ShowCheckResults in the published argument.
        /// </summary>
        public LANBEREL.Infrastructure.Interface.Entities.IDocumentInfo GetInfoWithCheck(LANBEREL.Tax.DAL.Entities.IDocument document)
        {
            return GetInfoAbout(document, OpenDocumentWithCheck);
        }

        /// <summary>
        /// Returns a factory rather than an activity; the document, connection and signer are
        /// resolved only when the factory is called with the confirmation view delegate.
        /// </summary>
        public Func<LANBEREL.Repository.Delegates.ReportConfirmViewDelegate, LANBEREL.Repository.Activities.IDocumentSendActivity> SendActivity(
            LANBEREL.Infrastructure.DAL.Entities.IReportingInformation repInfo)
        {
            return (confirmView) =>
            {
                #region назначение подписанта
                IDocument doc;
                IConnection connection;
                // Reloads the document with tax, route and signatures on every call, so a document
                // deleted in the meantime makes this throw.
                GetDocumentAndConnectionByReportingInfo(repInfo, out doc, out connection);
                // May block this thread on a signer dialog; yields null when no thumbprint was
                // chosen.
                SignerInfo signer = GetSignerFor(doc, connection);
                #endregion
                #region отправка документа
                // When there is no signer, or CanSign rejects its certificate, the factory returns
                // null instead of a send activity.
                if (signer.IsNotNull() && _checkNeedRereleaseCertificate.CanSign(signer.Certificate))
                {
                    // The express send activity gets a one-item list that pairs the document with
                    // its signer, and a lambda that forwards confirmation text to confirmView.
                    return _getActivitySetFunc().GetExpressSendActivity(connection, new List<IDocumentWithSign>
                            {new DocumentWithSign(doc, signer)},
                        text => confirmView(text));
                }
                return null;
                #endregion
            };

        }

        /// <summary>
        /// The returned action takes the callback that receives the view name to open; the document
        /// is loaded only when it is invoked.
        /// </summary>
        public System.Action<Action<string>> OpenActionFor(
            LANBEREL.Infrastructure.DAL.Entities.IReportingInformation repInfo, bool isView)
        {
            return openAction =>
            {
                // Wraps the supplied callback as a method group so it can be handed to the view
                // activity.
                Action<string> onecsAction = openAction.Invoke;
                IDocument doc;
                IConnection conn;
                GetDocumentAndConnectionByReportingInfo(repInfo, out doc, out conn);

                var view = _getActivitySetFunc().GetDocumentViewActivity(doc);
                // The isView flag and then the callback are passed through the two
                // SetOpenModalAction overloads before the activity is run.
                view.SetOpenModalAction(isView);
                view.SetOpenModalAction(onecsAction);
                // Runs the view activity with a ProgressReportBackground progress reporter.
                view.Run(new ProgressReportBackground());
            };
        }

        /// <summary>
        /// Loads the document and connection afresh when invoked and returns the check activity for
        /// the document.
        /// </summary>
        public Func<LANBEREL.Repository.Delegates.ReportOpenViewDelegate, LANBEREL.Repository.Activities.IDocumentCheckActivity> CheckActionFor(LANBEREL.Infrastructure.DAL.Entities.IReportingInformation repInfo)
        {
            return (openAction) =>
            {
                IDocument doc;
                IConnection conn;
                GetDocumentAndConnectionByReportingInfo(repInfo, out doc, out conn);

                return _getActivitySetFunc().GetDocumentCheckActivity(doc);
            };
        }

        /// <summary>
        /// Deletion is offered only for documents whose status is Error; for any other status the
        /// method returns null instead of a factory.
        /// </summary>
        public Func<LANBEREL.Repository.Delegates.ReportConfirmViewDelegate, LANBEREL.Repository.Activities.IActivity> DeleteActivity(
            LANBEREL.Infrastructure.DAL.Entities.IReportingInformation repInfo,
            Action<ICompany, ITaxRoute, CounterType> decrementCounterAction)
        {
            if (repInfo.Status != StatementStatus.Error) return null;
            return confirmAction =>
            {
                IDocument doc;
                IConnection conn;
                GetDocumentAndConnectionByReportingInfo(repInfo, out doc, out conn);
                #region удаление документа
                // The document's IsDirty flag is passed as the third argument of the remove
                // activity.
                return _getActivitySetFunc().GetRemoveDocumentsActivity(doc, conn, doc.IsDirty);
                #endregion
            };

        }

        public IDocumentInfo GetInfoAbout(IDocument document)
        {
            return GetInfoAbout(document, OpenDocument);
        }

        public LANBEREL.Infrastructure.Interface.Entities.IDocumentInfo GetInfoAbout(LANBEREL.Tax.DAL.Entities.IDocument document, OpenDocumentDelegate openDocumentAction)
        {
            // The form, connection and period are resolved now and captured by the open delegate
            // below, so opening later reuses them without looking them up again.
            var info = DetectForm(document);
            var connection = GetConnectionForDocument(document);

            var reportinPeriod = GetDocumentReportingPeriod(document);
            // Parameter order is shuffled: the delegate's (a, f, c) become (a, c, f), so its
            // second argument is passed on as isView and its third as the callback.
            LANBEREL.Infrastructure.Interface.Entities.OpenDocumentInfoDelegate action = (a, f, c) => openDocumentAction(document, connection, info, a, c, f);
            // The company is null when no connection was found anywhere up the TopDocument chain.
            LANBEREL.Infrastructure.Interface.Entities.IDocumentInfo result = new TaxDocumentInfo(
                document,
                info,
                connection?.Company,
                _docStatusService.GetStatementStatusOf(document),
                reportinPeriod, action
                                    );

            return result;
        }

        /// <summary>
        /// The form comes from the head document of the transaction, while the connection, status
        /// and period come from the document itself; no open action is attached to this info.
        /// </summary>
        public IDocumentInfo GetInfoAboutTransaction(IDocument document)
        {
            // Определение головного документа транзакции, форма которого определяет действия с пакетом.
            var head = document.TopDocument ?? document;

            var info = DetectForm(head);

            var connection = GetConnectionForDocument(document);
            var reportinPeriod = GetDocumentReportingPeriod(document);

            IDocumentInfo result = new TaxDocumentInfo(
                document,
                info,
                connection?.Company,
                _docStatusService.GetStatementStatusOf(document),
                reportinPeriod);

            return result;
        }

        /// <summary>
        /// Same as the overload above, but the caller supplies the company, so no connection lookup
        /// or caching takes place.
        /// </summary>
        public IDocumentInfo GetInfoAboutTransaction(IDocument document, ICompany company)
        {
            // Определение головного документа транзакции, форма которого определяет действия с пакетом.
            var head = document.TopDocument ?? document;

            var info = DetectForm(head);

            var reportinPeriod = GetDocumentReportingPeriod(document);
            IDocumentInfo result = new TaxDocumentInfo(
                document,
                info,
                company,
                _docStatusService.GetStatementStatusOf(document),
                reportinPeriod);

            return result;
        }

        /// <summary>
        /// Finds the include form whose KND equals the included document's KND; null when the main
        /// form has no includes or none matches, and SingleOrDefault throws if two includes share
        /// that KND.
        /// </summary>
        public IFormInfo GetIncludeInfo(IDocument mainDocument, IDocument includeDocument)
        {
            var mainInfo = DetectForm(mainDocument);
            if (mainInfo.Includs.IsNotNull())
            {
                return mainInfo.Includs.SingleOrDefault(i => i.KND == includeDocument.Knd);
            }

            return null;
        }

        /// <summary>
        /// With tax information present, the period code and year also take part in the lookup, so
        /// one KND and version can resolve to different forms for different periods.
        /// </summary>
        public IFormInfo DetectForm(IDocument document)
        {
            if (document.Tax.IsNull())
                return _schemasFacade.GetFormInfo(document.Knd, document.Version);
            else
                return _schemasFacade.GetFormInfo(document.Knd, document.Version,
                    document.Tax.Order693PeriodCode, document.Tax.Year);
        }
        #endregion

        #region Вспомогательные методы

        /// <summary>
        /// Precedence: certain content types first, then an empty KND, then the one KND handled as
        /// an inventory, and finally the label looked up by KND and version.
        /// </summary>
        public string GetName(IDocument document)
        {
            // Documents with this KND are named after the fixed inventory form from
            // GetInventoryName rather than by their own label.
            string inventoryKnd = "1184002";
            switch (document.ContentType)
            {
                case DocumentContentType.ConfirmationDoc:
                case DocumentContentType.GroupInventoryDoc:
                case DocumentContentType.GroupMultItemInventoryDoc:
                case DocumentContentType.GroupFlatInventoryDoc:
                case DocumentContentType.ConfirmationDocDecoded:
                    return document.ContentType.FriendlyName();
                // Requirement documents are named from their attachments by GetRequirementName.
                case DocumentContentType.RequirementDoc1184002:
                    return GetRequirementName(document.Identifier, document.Knd, document.Version);
                case DocumentContentType.RequestDoc:
                    return GetRequestName(document);
            }
            // Without a KND there is nothing to look up, so the content type's friendly name is
            // used.
            if (document.Knd.IsNullEmpty())
                return document.ContentType.FriendlyName();

            if (document.Knd == inventoryKnd)
                return GetInventoryName();

            return _getLabelByKndAndVersionFunc(document.Knd, document.Version);
        }

        /// <summary>
        /// Returns the label of the form info for a fixed KND and version.
        /// </summary>
        public string GetInventoryName()
        {
            string inventoryKnd = "1165034";
            decimal inventoryVersion = 5.03m;
            return _schemasFacade.GetFormInfo(inventoryKnd, inventoryVersion).Label;
        }

        /// <summary>
        /// Accepts only the two KND values checked below and returns an empty string for any other.
        /// Otherwise it joins the labels of the requirement's attachments and falls back to a label
        /// for the KND when no attachment yields a name.
        /// </summary>
        public string GetRequirementName(Guid requirementDocumentIdentifier, string knd, decimal version)
        {
            #region Исключения
            if (knd != "1184001" && knd != "1184002")
                return string.Empty;
            #endregion

            // Read with ReadUncommitted isolation, and ForceNotSupported is passed for the scope's
            // transaction option.
            using (_uowService.GetScope(System.Data.IsolationLevel.ReadUncommitted, UnitOfWorkScopeTransactionOptions.ForceNotSupported))
            {
                IEnumerable<AttachName> attachNames;
                try
                {
                    attachNames = _dalFacade.Repositories.DocumentRepository.GetAttachmentsNamesForDocument(requirementDocumentIdentifier, 10);
                }
                catch (Exception exc)
                {
                    // A failed attachment query is logged and treated as no attachments, so the
                    // KND-based fallback name below is returned.
                    _logger.Log($"Ошибка получения информации о вложениях требования {requirementDocumentIdentifier}: {exc.FullMessage()}", Category.Exception, Priority.Medium);
                    attachNames = Enumerable.Empty<AttachName>();
                }
                var attachNameString = string.Join(", ", attachNames
                    .Select(attachName =>
                    {
                        // The attachment's KND is first taken from the file-name association;
                        // parsing the name as a requirement attachment is tried only if that
                        // yields nothing.
                        string attachKnd = AssociateKndByFileName.GetKndByFileName(attachName.AttachOriginalName);
                        if (string.IsNullOrEmpty(attachKnd))
                        {
                            try
                            {
                                attachKnd = RequirementAttachmentFileName.Parse(attachName.AttachOriginalName).Knd;
                            }
                            catch (Exception exc)
                            {
                                // A parse failure is logged and attachKnd stays empty, so this
                                // attachment contributes no name.
                                _logger.Log($"Ошибка получения имени вложения {attachName.AttachOriginalName} требования {requirementDocumentIdentifier}: {exc.FullMessage()}", Category.Exception, Priority.Medium);
                            }

                        }
                        // Attachments without a KND produce an empty string, which the Where below
                        // drops from the list.
                        if (string.IsNullOrEmpty(attachKnd))
                            return string.Empty;

                        var label = _getLabelByKndFunc(attachKnd);
                        // Without both a creation date and a document number, the bare label is
                        // used.
                        if (attachName.CreationDate.IsNullEmpty() || attachName.DocumentNumber.IsNullEmpty())
                            return label;

                        var attachNameCreationDateString = attachName.CreationDate;
                        DateTime attachNameCreationDate;
                        // An eight-digit year-month-day value is reformatted as day.month.year
                        // with dots; a value in any other form is shown unchanged.
                        if (DateTime.TryParseExact(attachName.CreationDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out attachNameCreationDate))
                            attachNameCreationDateString = attachNameCreationDate.ToString("dd.MM.yyyy");

                        // Produces "label (number от date)"; the names of all attachments are
                        // joined with ", ".
                        return $"{label} ({attachName.DocumentNumber} от {attachNameCreationDateString})";
                    })
                    .Where(n => !string.IsNullOrEmpty(n)).ToArray());

                if (!string.IsNullOrEmpty(attachNameString))
                    return attachNameString;

                // Reached only when no attachment gave a name. The first KND uses the label for
                // the requirement's own version, and the second uses the first KND's label at the
                // fixed version 5.02.
                switch (knd)
                {
                    case "1184001":
                        return _getLabelByKndAndVersionFunc(knd, version);
                    case "1184002":
                        decimal inventoryVersion = 5.02m;
                        return _getLabelByKndAndVersionFunc("1184001", inventoryVersion);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps the request type code read from the document content to its label in the
        /// RequestCode.xml dictionary; a missing code, a non-string value or an unknown code falls
        /// back to the content type's friendly name.
        /// </summary>
        public string GetRequestName(IDocument document)
        {
            // The lookup dictionary is rebuilt on every call, and ToDictionary throws if the
            // dictionary has duplicate keys.
            var dictionary =
                this._dictionaryService.GetDictionaryByName("RequestCode.xml").EntriesCollection.ToDictionary(
                    i => i.Key,
                    i => i.Label);
            var code = _searchService.GetParamValue(document.Content, TaxParamNames.ExternalRequestTypeCode) as string;
            return code.IsNotNull() && dictionary.ContainsKey(code) ? dictionary[code] : document.ContentType.FriendlyName();
        }

        public SignerInfo GetSignerFor(LANBEREL.Tax.DAL.Entities.IDocument document, LANBEREL.Tax.DAL.Entities.IConnection connection)
        {
            // Stays null unless a thumbprint is assigned below, which leads to a null signer.
            string signerThumbprint = null;

            // Without custom signing the company CEO's certificate thumbprint is used, and no
            // dialog is shown.
            if (!connection.CanCustomSign)
            {
                signerThumbprint = connection.Company.CeoCertificateThumbprint;
            }
            else
            {
                // The calling thread waits at WaitOne until the view model's callback sets this
                // event; if the callback is never invoked, the wait has no timeout and does not
                // end.
                var waiter = new AutoResetEvent(false);
                _dispatcherService.ExecuteInUIThread(() =>
                {
                    // Creates a modal host, announces it through ShowModalDialogEvent, and
                    // navigates its region to the signer options view. The view cast next needs
                    // exactly one active view in that region, because Single throws otherwise.
                    var options = _hostContentFactory.CreateHost();
                    _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(options);
                    _regionManager.RequestNavigate(options.RegionName, ViewNames.SignerOptionsView);
                    ((IView<ITaxSignerOptionsViewModel>)_regionManager.Regions[options.RegionName].ActiveViews.Single()).ViewModel.Initialize(connection,
                        selectedCertThumbprint =>
                        {
                            // Written from the UI-thread callback and read by the waiting thread
                            // only after WaitOne returns.
                            signerThumbprint = selectedCertThumbprint;
                            waiter.Set();
                        });
                });
                waiter.WaitOne();
            }

            // An empty thumbprint covers a CEO thumbprint that was never filled in and a dialog
            // that returned no choice.
            if (string.IsNullOrEmpty(signerThumbprint))
            {
                return null;
            }

            // May throw when a non-CEO connection has no procuration and the company is not
            // represented by itself.
            var procurationContent = GetProcurationContent(connection, document);

            // The signer is always created with the SignerUser role.
            return _signerInfoFactory.CreateSigner(signerThumbprint, LANBEREL.Tax.DAL.Enums.SignerRole.SignerUser, procurationContent);
        }

        /// <summary>
        /// Returns null when no procuration is needed. Otherwise it returns the stored procuration,
        /// or the transformed one when a transform exists; transformed content that differs after
        /// an update is saved back to the connection first.
        /// </summary>
        private byte[] GetProcurationContent(IConnection connection, IDocument document)
        {
            byte[] procurationContent;
            // CEO connections sign without a procuration.
            if (connection.IsCeo)
            {
                procurationContent = null;
            }
            else
            {
                procurationContent = _procurationService.GetProcurationContent(connection, document.RelatedRoute);
                if (procurationContent == null || !procurationContent.Any())
                {
                    // Missing content is accepted only when the representing company's INN string
                    // equals the company's own. When RepresentedBy is null the left side is null,
                    // so this holds only if the company's INN string is also null.
                    if (connection.Company.RepresentedBy?.InnString == connection.Company.InnString)
                    {
                        procurationContent = null;
                    }
                    else
                    {
                        throw new Exception("Не заполнена доверенность");
                    }
                }
                else
                {
                    // The transform is optional; without one, the stored content is returned
                    // unchanged.
                    var transform = _procurationService.GetProcurationTransform(connection, document);

                    if (transform != null)
                    {
                        procurationContent = transform.Transform(procurationContent);

                        using(var tempStream = StreamLocator.GetTempStream(procurationContent))
                        {
                            // Runs the transformed bytes through UpdateProcurationContent via a
                            // temporary stream, and persists the result only when it differs byte
                            // for byte.
                            var newContent = _procurationService.UpdateProcurationContent(tempStream);
                            if (!newContent.SequenceEqual(procurationContent))
                            {
                                // The updated bytes go to the connection-wide procuration when one
                                // procuration serves all routes, and otherwise to the route the
                                // document belongs to.
                                if (connection.UseProcurationForAllRoutes)
                                {
                                    // Truncating before writing keeps the tail of longer old
                                    // content from surviving, and resetting Position lets later
                                    // readers start from the first byte.
                                    connection.ProcurationContent.SetLength(0);
                                    connection.ProcurationContent.WriteData(newContent);
                                    connection.ProcurationContent.Position = 0;
                                }
                                else
                                {
                                    var route = connection.Routes.FirstOrDefault(r => r.Identifier == document.RelatedRoute.Identifier);
                                    route.ProcurationContent.SetLength(0);
                                    route.ProcurationContent.WriteData(newContent);
                                    route.ProcurationContent.Position = 0;
                                }

                                // Saves the whole connection in a read-write scope; without Commit
                                // the change would not be kept.
                                using (var scope = _uowService.GetReadWriteScope())
                                {
                                    _dalFacade.Repositories.ConnectionRepository.Save(connection);
                                    scope.Commit();
                                }

                                procurationContent = newContent;
                            }
                        }
                    }
                }
            }

            return procurationContent;
        }

        /// <summary>
        /// Loads the document by the identifier of the reporting information, with tax data, route
        /// and signatures. It then loads an available connection for the document's route,
        /// bypassing the connection cache and throwing when the document is gone or no connection
        /// matches.
        /// </summary>
        private void GetDocumentAndConnectionByReportingInfo(LANBEREL.Infrastructure.DAL.Entities.IReportingInformation repInfo, out LANBEREL.Tax.DAL.Entities.IDocument document, out LANBEREL.Tax.DAL.Entities.IConnection connection)
        {

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceNotSupported))
            {
                TaxDocumentQueryParam queryParam = new TaxDocumentQueryParam { Identifiers = new[] { repInfo.Identifier.ToString() } };

                var includeRoute = _dalFacade.Includes.DocumentIncludes.IncludeRoute;
                // The route is included along with the tax data so that document.RelatedRoute is
                // populated for the connection query below.
                var includeTaxInformation = _dalFacade.Includes.DocumentIncludes.IncludeTax.With(includeRoute);
                var includeSignatures = _dalFacade.Includes.DocumentIncludes.IncludeSignatures;

                document = _dalFacade.Repositories.DocumentRepository.Query(queryParam, includeTaxInformation.With(includeSignatures)).FirstOrDefault();

                if (document == null) throw new Exception("Документ удален другим пользователем");

                ConnectionQueryParam paramRout = new ConnectionQueryParam { IsAvailable = true, RouteIdentifier = document.RelatedRoute.Identifier.ToString() };
                // First throws when no available connection exists for the route.
                connection = _dalFacade.Repositories.ConnectionRepository.Query(paramRout).First();
            }
        }

        /// <summary>
        /// Picks the view to open and builds the event argument for it, reloading the document
        /// first when no form information is known.
        /// </summary>
        private ViewDocumentEventArg CreateOpenArg(IDocument document, IConnection connection, IFormInfo formInfo, Action<string> OpenAction, Action callback, bool isView)
        {
            // Загружаем документ ещё раз (с содержимым и сигнатурами), если не хватает нужных данных
            if (formInfo.IsNull())
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceNotSupported))
                {
                    var includes = _dalFacade.Includes.DocumentIncludes;
                    var include = includes.IncludeContent.With(includes.IncludeSignatures).With(includes.IncludeTax);
                    document = _dalFacade.Repositories.DocumentRepository.Reload(document, include);
                }

                // The form is detected from the reloaded content; if it is still null, the
                // content-type checks below choose the view.
                formInfo = _schemasFacade.DetectForm(document.Content);
            }

            //для документов с неизвестным содержимым открываем представление просто с декларацией
            if (formInfo.IsNotNull() && formInfo.FormResource.IsNullEmpty())
            {
                OpenAction(ViewNames.TaxDeclarationView);
            }
            else if (document.ContentType == DocumentContentType.RequestDoc32 || document.ContentType == DocumentContentType.EmployeeRequestDoc || document.ContentType == DocumentContentType.GroupInventoryDoc || document.ContentType == DocumentContentType.GroupMultItemInventoryDoc || document.ContentType == DocumentContentType.GroupFlatInventoryDoc)
            {
                OpenAction(ViewNames.TaxGroupDistributionView);
            }
            // Определяем, какое представление будем открывать
            else if (document.ContentType == DocumentContentType.InventoryDoc)
            {
                OpenAction(ViewNames.TaxTextDocumentView);
            }
            else
            {
                OpenAction(ViewNames.TaxDocumentView);
            }

            // Repair mode applies only to documents with Error status whose company is not
            // archived, and isView forces Default regardless.
            var viewMode = _docStatusService.GetStatementStatusOf(document) == StatementStatus.Error && !connection.Company.IsArchive
                ? LANBEREL.FormInfrastructure.ViewMode.Repair
                : LANBEREL.FormInfrastructure.ViewMode.Default;
            if (isView)
                viewMode = LANBEREL.FormInfrastructure.ViewMode.Default;

            // Формируем аргументы для окна
            using (_uowService.GetReadonlyScope())
            {
                return new ViewDocumentEventArg(document, viewMode, connection,
                    formInfo, document.RelatedRoute, false, callback);
            }
        }
        /// <summary>
        /// Открытие документа
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="connection">Подключение по маршруту, к которому привязан документ</param>
        /// <param name="formInfo">Параметры формы документа</param>
        /// <param name="OpenAction">Действие по открытию представления документа</param>
        /// <param name="callback">Метод обратного вызова. Его необходимо вызвать после закрытия представления документа</param>
        private void OpenDocument(IDocument document, IConnection connection, IFormInfo formInfo, Action<string> OpenAction, Action callback, bool isView)
        {
            var arg = CreateOpenArg(document, connection, formInfo, OpenAction, callback, isView);
            _eventAggregator.GetEvent<ViewDocumentEvent>().Publish(arg);
        }

        /// <summary>
        /// Differs from OpenDocument only in setting ShowCheckResults before publishing.
        /// </summary>
        private void OpenDocumentWithCheck(IDocument document, IConnection connection, IFormInfo formInfo, Action<string> OpenAction, Action callback, bool isView)
        {
            var arg = CreateOpenArg(document, connection, formInfo, OpenAction, callback, isView);
            arg.ShowCheckResults = true;
            _eventAggregator.GetEvent<ViewDocumentEvent>().Publish(arg);
        }

        /// <summary>
        /// Without a route on the document, the TopDocument chain is followed upward; the result is
        /// null when no document in the chain has a route.
        /// </summary>
        private IConnection GetConnectionForDocument(IDocument document)
        {
            if (document.RelatedRoute.IsNull())
            {
                return document.TopDocument == null ? null : GetConnectionForDocument(document.TopDocument);
            }

            // The lock is held across the database query, so a lookup for one route makes lookups
            // for other routes wait.
            lock (thisLockObject)
            {
                if (!_connectionCaсhe.ContainsKey(document.RelatedRoute.Identifier))
                {
                    using (_uowService.GetReadonlyScope())
                    {
                        ConnectionQueryParam paramRout = new ConnectionQueryParam
                        {
                            IsAvailable = true,
                            RouteIdentifier = document.RelatedRoute.Identifier.ToString()
                        };
                        // First throws when no available connection exists for the route, and then
                        // nothing is cached for it.
                        var connection = _dalFacade.Repositories.ConnectionRepository.Query(paramRout).First();
                        _connectionCaсhe[document.RelatedRoute.Identifier] = connection;
                    }
                }

                return _connectionCaсhe[document.RelatedRoute.Identifier];
            }
        }

        /// <summary>
        /// Matches on the period code only, not the year, and takes the first matching period;
        /// returns null for documents without tax information or when no period matches.
        /// </summary>
        private IReportingPeriod GetDocumentReportingPeriod(IDocument document)
        {
            IReportingPeriod period = null;
            if (document.Tax.IsNotNull())
            {
                period = _reportingPeriodSet.PeriodsByCondition(e => e.PeriodCode == document.Tax.Order693PeriodCode).FirstOrDefault();
            }

            return period;
        }
        #endregion

    }
}
