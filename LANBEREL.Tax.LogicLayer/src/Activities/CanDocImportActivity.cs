/*
 * Decides whether a tax document file at a given path can be imported and, if so, prepares the
 * import activity that will carry it out. InnerRun opens the file to tell text from XML.
 * CanImportDocument then reads KND, INN and KPP through the search service and finds a matching
 * connection and tax-authority route inside one unit-of-work scope. It hands these to a
 * format-specific step that builds a FileDocImportActivity. SetImporInfo must be called before
 * running, and the confirm and company-choice callbacks are set beforehand; results are read
 * afterwards from CanImport, ImportDescription, DocumentName, ImportActivity, CompanyName and the
 * two flags.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Repository.Activities;
using LANBEREL.Resources.Tax;
using LANBEREL.UnitOfWork;
using System.IO;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure;
using LANBEREL.Tax.FormInfrastructure.Forms;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Services;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions.Converting;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Repository.Enums;
using System.Linq;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Intreface;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.IO.Converters;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public sealed class CanDocImportActivity : Activity, ICanDocImportActivity<string>, ICanDocImportActivityVersionCheck,
        IActivityWithChooseCompany, ICheckDocumentHasTheForm
    {
        private string _companyName;

        public string CompanyName
        {
            get { return _companyName; }
        }

        public ModuleType ModuleType
        {
            get { return ModuleType.Tax; }
        }

        /// <summary>
        /// Documents with this KND get an extra check: they are accepted only if
        /// CheckCanImportAsInventory finds the inventory element in the XML.
        /// </summary>
        private readonly string inventoryAndRequirmentKnd = "1184002";

        /// <summary>
        /// Stores the injected services so they can be passed on to the FileDocImportActivity built
        /// later, and starts with CanImport false and no company or description until InnerRun has
        /// run.
        /// </summary>
        public CanDocImportActivity(ISearchParamEngineService searchService, ITaxDalFacade dalFacade,
            ITaxUoWService uowService, IFormSchemasFacade formFacade,
            IEventAggregator eventAggregator, ITaxTalmetraService talmetraService,
            ICameralCheckService cameralService,
            IHostContentFactory hostFactory, IRegionManager regionManager,
            ITaxActivitiesSet taxActivities, ITaxSettingsService settingsService,
            ITaxReportingStatisticRepository reportingStatistic,
            IAttachmentsService attachmentsService,
            IAutoCreationBuilderFactory autoCreationFactory,
            ITransportLayerFacade transportFacade,
            IProcurationService procurationService,
            IFileNameTransformsFactory fileNameTransforms,
            IDocumentInfoFactory documentInfoFactory,
            IWindowsIdentifyService windowsIdentifyService,
            IUserHistoryService userHistoryService,
            IFileService fileService,
            IDialogService dialogService,
            ICryptoService cryptoService)
        {
            _canImport = false;
            _importDescription = string.Empty;
            _importActivity = null;
            _companyName = string.Empty;
            _settingsService = settingsService;
            _searchService = searchService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _formFacade = formFacade;
            _eventAggregator = eventAggregator;
            _talmetraService = talmetraService;
            _cameralService = cameralService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _taxActivities = taxActivities;
            _reportingStatistic = reportingStatistic;
            _attachmentsService = attachmentsService;
            _autoCreationFactory = autoCreationFactory;
            _transportFacade = transportFacade;
            _procurationService = procurationService;
            _fileNameTransforms = fileNameTransforms;
            _documentInfoFactory = documentInfoFactory;
            _windowsIdentifyService = windowsIdentifyService;
            _userHistoryService = userHistoryService;
            _fileService = fileService;
            _dialogService = dialogService;
            _cryptoService = cryptoService;
        }

        #region ICanDocImportActivity Members

        public bool CanImport
        {
            get { return _canImport; }
        }

        public string ImportDescription
        {
            get { return _importDescription; }
        }

        public string DocumentName
        {
            get { return _documentName; }
        }

        public IDocumentImportActivity ImportActivity
        {
            get { return _importActivity; }
        }

        /// <summary>
        /// Path of the file to analyse. InnerRun, CanImportDocument, both format steps and
        /// CheckCanImportAsInventory all read it, so it must be set before the activity runs.
        /// </summary>
        public void SetImporInfo(string importInfo)
        {
            _importInfo = importInfo;
        }

        /// <summary>
        /// Not invoked here; the callback is only forwarded to the FileDocImportActivity
        /// constructor.
        /// </summary>
        public void SetShowConfirm(Func<string, bool> showConfirmFunc)
        {
            _showConfirmFunc = showConfirmFunc;
        }

        #endregion

        #region ICanDocImportActivityVersionCheck Members

        /// <summary>
        /// True only when the document carried a non-empty version and IsNeedShowWarningMessage
        /// found that form version's end date already past.
        /// </summary>
        public bool NeedShowActualVersionNotification
        {
            get { return _needShowNotificationActualVersion; }
        }

        #endregion

        #region ICheckDocumentHasTheForm Members

        /// <summary>
        /// Set only on the path where a connection was found. True when form info with a non-null
        /// form resource exists for the document's KND and version.
        /// </summary>
        public bool IsDocumentHasTheForm
        {
            get { return _isDocumentHasTheForm; }
        }

        #endregion

        private string _importInfo;
        private string _documentName;
        private bool _canImport;
        private string _importDescription;
        private IDocumentImportActivity _importActivity;
        private readonly IProcurationService _procurationService;

        private ISearchParamEngineService _searchService;
        private ITaxDalFacade _dalFacade;
        private ITaxUoWService _uowService;
        private IFormSchemasFacade _formFacade;
        private readonly IFileNameTransformsFactory _fileNameTransforms;
        /// <summary>
        /// Optional. When it is null and several connections match, the import is refused rather
        /// than guessed.
        /// </summary>
        private Func<IEnumerable<ICompany>, ICompany> _chooseCompanyFunc;
        private readonly IDocumentInfoFactory _documentInfoFactory;

        private IEventAggregator _eventAggregator;
        private ITaxTalmetraService _talmetraService;
        private ICameralCheckService _cameralService;
        private IHostContentFactory _hostFactory;
        private IRegionManager _regionManager;
        private ITaxActivitiesSet _taxActivities;
        private ITaxSettingsService _settingsService;
        private ITaxReportingStatisticRepository _reportingStatistic;
        private IAttachmentsService _attachmentsService;
        private IAutoCreationBuilderFactory _autoCreationFactory;
        private ITransportLayerFacade _transportFacade;
        private IWindowsIdentifyService _windowsIdentifyService;
        private Func<string, bool> _showConfirmFunc;
        private readonly IUserHistoryService _userHistoryService;
        private readonly IFileService _fileService;
        private readonly IDialogService _dialogService;
        private readonly ICryptoService _cryptoService;
        private bool _needShowNotificationActualVersion;
        private bool _isDocumentHasTheForm;

        /// <summary>
        /// Starts optimistic with _canImport true, so each later check only has to switch it off
        /// and set a description. Exceptions from any step, such as file access, parsing or
        /// repository queries, are caught below and their message becomes the description.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            _canImport = true;
            _importDescription = string.Empty;

            try
            {
                var isTxt = false;
                var isXml = false;
                progress.ReportProgress(String.Format(Text.Import_Analyze, _importInfo));
                
                // The stream is disposed before the checks run, because the search service and the
                // format steps reopen the file by path.
                using (var stream = File.OpenRead(_importInfo))
                {
                    isTxt = stream.IsTxt();
                    isXml = stream.IsXml();	
                }

                // No return here: with neither flag set, neither branch below runs, so this error
                // message stays as the result.
                if (!isTxt && !isXml)
                {
                    _canImport = false;
                    _importDescription = Text.ErrImportIsNotXmlOrTxt;
                }

                if (isTxt)
                {
                    CanImportDocument(CanImportTxtDeclaration);
                }
                if (isXml)
                {
                    CanImportDocument(CanImportXmlDeclaration);
                }
            }
            catch (Exception e)
            {
                _canImport = false;
                _importDescription = e.Message;
            }

            // Only a non-empty description, whether a rule failure or an exception message, is
            // sent as a final progress message.
            if (!string.IsNullOrEmpty(_importDescription))
            {
                progress.ReportProgress(_importDescription);
            }
        }

        /// <summary>
        /// Looks up the actual form info for the KND and the version converted to a decimal. It
        /// returns false when none is known; otherwise it returns true only if End is strictly
        /// before today, so an End of yesterday gives true and an End of today gives false.
        /// </summary>
        private bool IsNeedShowWarningMessage(string knd, string version)
        {
            var formInfo = _formFacade.GetActualFormInfo(knd, version.ToDecimal());

            if (formInfo == null)
                return false;

            return formInfo.End < DateTime.Today;
        }

        /// <summary>
        /// Runs the checks in a fixed order, and the first failure sets the description and
        /// returns: KND, inventory structure, INN, KPP, then connection, duplicate name, tax code
        /// and route. The format-specific delegate is called only once a connection and a route
        /// have been chosen.
        /// </summary>
        private void CanImportDocument(Action<string, IConnection, ITaxRoute> canDeclarationImport)
        {
            var knd = _searchService.GetParamValue(_importInfo, TaxParamNames.Knd) as string;
            var inn = _searchService.GetParamValue(_importInfo, TaxParamNames.Inn) as string;
            var kpp = _searchService.GetParamValue(_importInfo, TaxParamNames.Kpp) as string;
            var fileName = Path.GetFileName(_importInfo);
            if (knd.IsNullEmpty())
            {
                _canImport = false;
                _importDescription = Text.ErrImportDeclarationNotKnd;
                return;
            }

            if (knd == inventoryAndRequirmentKnd)
            {
                var (canImport, name, errorMessage) = CheckCanImportAsInventory();

                if (canImport)
                {
                    _documentName = name;
                }
                else
                {
                    _canImport = false;
                    _importDescription = errorMessage;
                    return;
                }
            }

            // The KND dictionary supplies the display name; a blank result falls back to the bare
            // file name.
            _documentName = Dictionary.NameByKnd(knd);
            if (_documentName.IsNullEmptyOrWhiteSpace())
            {
                _documentName = fileName;
            }

            if (inn.IsNullEmpty())
            {
                _canImport = false;
                _importDescription = Text.ErrImportDeclarationNotInn;
                return;
            }

            // An INN of 12 characters needs no KPP. For any other length, a missing KPP is taken
            // from the file name if it parses as an XML tax file name, and the import is refused
            // if it is still missing.
            if (inn.Length != 12
                && kpp.IsNullEmpty())
            {
                var fileNameParsed = XmlTaxFileName.TryParse(fileName);
                if (fileNameParsed.IsNotNull())
                {
                    kpp = fileNameParsed.Kpp;
                }

                if (kpp.IsNullEmpty())
                {
                    _canImport = false;
                    _importDescription = Text.ErrImportDeclarationNotKpp;
                    return;
                }
            }

            IConnection targetConnection = null;

            // This setting decides two things: whether the connection search may widen to INN
            // only, and whether a missing route may be created on the connection.
            var autoAddRoute = _settingsService.GetSetting<bool>("tax:AutoAddRouteInImport");

            // Everything below shares one scope, which is committed only if _canImport is still
            // true at the end. A route created by AddRoute is therefore persisted only when the
            // whole check succeeds.
            using (var scope = _uowService.GetScope())
            {
                // The first search matches INN and KPP exactly among available connections,
                // excluding archive-company and representative ones. A null KPP is searched as an
                // empty string.
                var connectionQueryParam = new ConnectionQueryParam()
                {
                    IsAvailable = true,
                    Inn = inn,
                    Kpp = kpp.EmptyIfNull(),
                    ForArchiveCompany = false,
                    IsRepresentative = false
                };

                var existsConnections =
                    _dalFacade.Repositories.ConnectionRepository.Query(connectionQueryParam).ToList();

                // Only when auto-add is on and nothing matched does the search retry by INN alone.
                // More than one result is treated as ambiguous and stops the import, so this
                // fallback accepts at most one company.
                if (autoAddRoute
                    && !existsConnections.Any())
                {
                    connectionQueryParam = new ConnectionQueryParam()
                    {
                        IsAvailable = true,
                        Inn = inn,
                        ForArchiveCompany = false,
                        IsRepresentative = false
                    };

                    existsConnections =
                        _dalFacade.Repositories.ConnectionRepository.Query(connectionQueryParam).ToList();

                    if (existsConnections.IsNotNull()
                        && existsConnections.Count() > 1)
                    {
                        _canImport = false;
                        _importDescription = Text.ErrImportFindedCompanyCount;
                        return;
                    }
                }

                if (existsConnections.Any())
                {
                    var taxDocumentQueryParam = new TaxDocumentQueryParam()
                    {
                        OriginalName = fileName
                    };
                    // A stored document whose original name equals this file name blocks the
                    // import.
                    if (_dalFacade.Repositories.DocumentRepository.QueryCount(taxDocumentQueryParam) > 0)
                    {
                        _canImport = false;
                        _importDescription = Text.ErrImportSameNameAlreadyExists;
                        return;
                    }

                    var taxCode = 0;
                    // The XML, text and third file-name parsers are tried in that order, and the
                    // first non-null result supplies the target tax code. If none parses, the
                    // import is refused.
                    var testName = XmlTaxFileName.TryParse(fileName)
                                   ?? (ITaxName) TextTaxFileName.TryParse(fileName)
                                   ?? OnGuchsfaktFileName.TryParse(fileName);

                    if (testName.IsNotNull())
                    {
                        taxCode = testName.TargetTaxCode;
                    }
                    else
                    {
                        _canImport = false;
                        _importDescription = Text.ErrParseTaxCode;
                        return;
                    }

                    // Tax codes are compared as four-digit strings, so a taxCode of 77 becomes
                    // "0077". An individual connection matches on tax code alone. Any other
                    // connection needs a route with that tax code whose KPP equals kpp, with an
                    // empty kpp compared as null.
                    List<IConnection> selectedConnections = existsConnections
                        .Where(c =>
                            (c.IsIndividual &&
                             c.Routes.Any(r => r.TaxCode == taxCode.ToString("0000"))) ||
                            c.Routes.Any(r =>
                                r.TaxCode == taxCode.ToString("0000") && r.KppString == kpp.NullIfEmpty()))
                        .ToList();

                    // When several connections match, the callback picks one company, and its
                    // connection is then looked up among all existing connections by identifier.
                    // Single requires exactly one such connection; otherwise its exception reaches
                    // the catch in InnerRun.
                    if (selectedConnections.Count > 1)
                    {
                        var selectedCompany =
                            _chooseCompanyFunc?.Invoke(selectedConnections.Select(c => c.Company).ToArray());

                        if (selectedCompany != null)
                        {
                            selectedConnections = new List<IConnection>
                            {
                                existsConnections.Single(c => c.Company.Identifier == selectedCompany.Identifier)
                            };
                        }
                        else
                        {
                            _canImport = false;
                            _importDescription = "Найдено более одного подходящего подключения ФНС для документа. Импорт не может быть выполнен.";
                            return;
                        }
                    }

                    targetConnection = selectedConnections.FirstOrDefault();

                    // No connection has a suitable route. Without auto-add this refuses the
                    // import; with auto-add the first connection found is used, and the route is
                    // created below.
                    if (targetConnection == null)
                    {
                        if (!autoAddRoute)
                        {
                            _canImport = false;
                            _importDescription = "Не найдено подключение с маршрутом в нужный НО";
                            return;
                        }

                        targetConnection = existsConnections.First();
                    }

                    // Route selection repeats the filter rule above: tax code only for
                    // individuals, tax code plus KPP for everyone else.
                    ITaxRoute targetRoute;
                    if (targetConnection.IsIndividual)
                    {
                        targetRoute = targetConnection.Routes
                            .FirstOrDefault(r => r.TaxCode == taxCode.ToString("0000"));
                    }
                    else
                    {
                        targetRoute = targetConnection.Routes
                            .FirstOrDefault(r =>
                                r.TaxCode == taxCode.ToString("0000") && r.KppString == kpp.NullIfEmpty());
                    }

                    // With auto-add on, a missing route is created on the connection from the KPP
                    // and tax code, then saved by the Save call further down.
                    if (autoAddRoute
                        && targetRoute.IsNull())
                    {
                        targetRoute = targetConnection.AddRoute(kpp, taxCode.ToString());
                    }

                    // Set before the format step runs, so the company name is available even when
                    // that step rejects the file.
                    _companyName = targetConnection.Company.TitleWithComment;

                    if (targetRoute.IsNotNull())
                    {
                        // The delegate can still set _canImport to false, for example when the
                        // file name doesn't fit the format, and then nothing is saved.
                        canDeclarationImport(knd, targetConnection, targetRoute);
                    }
                    else
                    {
                        _canImport = false;
                        _importDescription = Text.ErrCantSelectTaxCode;
                    }

                    // Version and form lookup run whatever the delegate decided. A missing version
                    // still goes through ToDecimal for GetFormInfo.
                    var version = _searchService.GetParamValue(_importInfo, TaxParamNames.Version) as string;
                    var formInfo = _formFacade.GetFormInfo(knd, version.ToDecimal());

                    _isDocumentHasTheForm = formInfo.IsNotNull() && formInfo.FormResource.IsNotNull();

                    // The actual-version check only runs when a non-empty version was read.
                    if (version != string.Empty && version != null)
                    {
                        _needShowNotificationActualVersion = IsNeedShowWarningMessage(knd, version);
                    }
                }
                else
                {
                    _canImport = false;
                    _importDescription = Text.ErrImportNotCompany;
                }
                if (_canImport)
                {
                    _dalFacade.Repositories.ConnectionRepository.Save(targetConnection);
                    scope.Commit();
                }
            }
        }

        /// <summary>
        /// For text files, the import activity is built with DeclarationTxt only if the file name
        /// parses as a text tax file name; otherwise the import is refused.
        /// </summary>
        private void CanImportTxtDeclaration(string knd, IConnection targetConnection, ITaxRoute targetRoute)
        {
            var testName = TextTaxFileName.TryParse(Path.GetFileName(_importInfo));
            if (testName.IsNotNull())
            {
                _importActivity = new FileDocImportActivity(knd, targetConnection, targetRoute, _importInfo,
                    DocumentContentType.DeclarationTxt, _dalFacade, _uowService, _searchService, _documentInfoFactory, _eventAggregator,
                    _talmetraService, _cameralService, _hostFactory, _regionManager,
                    _taxActivities, _reportingStatistic, _attachmentsService, 
                    _autoCreationFactory, _transportFacade, _showConfirmFunc, _procurationService,
                    _fileNameTransforms,_windowsIdentifyService,_documentInfoFactory,
                    _userHistoryService, _fileService, _dialogService, _cryptoService);
                return;
            }
            _canImport = false;
            _importDescription = Text.ErrImportWrongTxtFileName;
        }

        /// <summary>
        /// The three name parsers are checked in order, and a later match overrides an earlier one.
        /// A query name gives QueryXml; an XML tax name gives Rcpt if it is a statement, else
        /// DeclarationXml; the third parser's match forces DeclarationXml.
        /// </summary>
        private void CanImportXmlDeclaration(string knd, IConnection targetConnection, ITaxRoute targetRoute)
        {
            var fileName = Path.GetFileName(_importInfo);
            DocumentContentType? docType = null;

            var xmlQueryName = XmlQueryFileName.TryParse(fileName);
            var xmlName = XmlTaxFileName.TryParse(fileName);
            var ongkName = OnGuchsfaktFileName.TryParse(fileName);

            if (xmlQueryName.IsNotNull())
            {
                docType = DocumentContentType.QueryXml;
            }
            if (xmlName.IsNotNull())
            {
                docType = xmlName.IsStatement ? DocumentContentType.Rcpt : DocumentContentType.DeclarationXml;
            }
            if (ongkName.IsNotNull())
            {
                docType = DocumentContentType.DeclarationXml;
            }
            if (!docType.HasValue)
            {
                _canImport = false;
                _importDescription = Text.ErrImportWrongXmlFileName;
                return;
            }

            // Built with the same services as the text case; only the content type differs.
            _importActivity = new FileDocImportActivity(knd, targetConnection, targetRoute, _importInfo,
                docType.Value, _dalFacade, _uowService, _searchService, _documentInfoFactory, _eventAggregator,
                _talmetraService, _cameralService, _hostFactory, _regionManager,
                _taxActivities, _reportingStatistic, _attachmentsService,
                _autoCreationFactory, _transportFacade, _showConfirmFunc, _procurationService,
                _fileNameTransforms,_windowsIdentifyService,_documentInfoFactory,
                _userHistoryService,_fileService,_dialogService, _cryptoService);
        }

        /// <summary>
        /// Must be set before the activity runs for several matching connections to be resolved
        /// instead of refused.
        /// </summary>
        public void SetChooseCompanyFunc(Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc)
        {
            _chooseCompanyFunc = chooseCompanyFunc;
        }


        /// <summary>
        /// Loads the whole file as XML and succeeds, returning the factory's inventory name, when
        /// the Документ element holds a ДокПредстНО child. Any exception, such as a file that isn't
        /// valid XML, is turned into a parse-failure message rather than thrown.
        /// </summary>
        private (bool, string name, string errorMessage) CheckCanImportAsInventory()
        {
            try
            {
                using (var stream = File.OpenRead(_importInfo))
                {
                    var document = new XElementToStreamConverter().ConvertBack(stream);

                    var contentElement = document.Element("Документ");

                    var inventoryElement = contentElement?.Element("ДокПредстНО");

                    if (inventoryElement != null)
                    {
                        var name = _documentInfoFactory.GetInventoryName();
                        return (true, name, string.Empty);
                    }
                    else
                    {
                        var error = $"Документ с КНД {inventoryAndRequirmentKnd} не является описью и не может быть импортирован.";
                        return (false, string.Empty, error);
                    }
                }
            }
            catch
            {
                var error = $"Документ с КНД {inventoryAndRequirmentKnd} не удалось разобрать как опись.";
                return (false, string.Empty, error);
            }
        }
    }
}
