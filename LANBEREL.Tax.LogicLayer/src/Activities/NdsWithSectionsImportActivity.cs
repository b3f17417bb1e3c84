/*
 * Imports a VAT declaration XML file together with the section files it lists as one declaration
 * document with attachment documents. The section files must sit in the declaration's own folder.
 * InnerRun collects the section names and throws when any section file is missing. It then reads
 * the declaration's INN, KPP, KND and version and uses them to narrow the connections and routes
 * to one. In a single unit-of-work scope the declaration is built, filled with transformed
 * content, tax metadata and reporting data, given its attachments, saved and counted. A second
 * scope refreshes the saved document, and the success event is published last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform;
using LANBEREL.Tax.Repository;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Converting;
using LANBEREL.Utility.Services;
using LANBEREL.Tax.LogicLayer.Activities.Documents.Import.DocumentsGroupImport.NDS.Utility;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Активность импорта декларации НДС, пришедшей вместе с подразделами.
    /// </summary>
    public class NdsWithSectionsImportActivity : BaseGroupImportActivity
    {
        /// <summary>
        /// Full path of the declaration; its folder is the root that every section file path must
        /// resolve inside.
        /// </summary>
        private string _ndsFilePath;
        /// <summary>
        /// File name part of the declaration path; the tax code and the transformed document names
        /// come from it, and it is applied with Except to the section names.
        /// </summary>
        private string _ndsFileName;
        private ISearchParamEngineService _searchService;
        private ITaxReportingStatisticRepository _reportingStatistic;
        private IReportingDataManageService _reportingDataManageService;
        private IDocumentSaveService _saveService;
        private IFormSchemasFacade _schemaFacade;
        private IWindowsIdentifyService _windowsIdentifyService;
        private readonly IDocumentTransformFactory _transformFactory;

        /// <summary>
        /// These three delegates come from the constructor and fall back to the class's own methods
        /// or File.OpenRead when passed null.
        /// </summary>
        private Func<IEnumerable<string>> _getSectionsNamesFromNdsFunc;
        private Func<IEnumerable<string>, IEnumerable<string>> _getMissingSectionsNames;
        private Func<String, Stream> _fileOpenReadFunc;

        /// <summary>
        /// Конструктор активности.
        /// </summary>
        /// <param name="ndsFilePath">Путь к декларации НДС</param>
        /// <param name="fileNameTransforms">Сервис преобразований имён файлов</param>
        /// <param name="getSectionsNamesFromNdsFunc">Получает имена приложений из декларации НДС</param>
        /// <param name="getMissingSectionsNames">Возвращает имена подразделов, которых нет среди обрабатываемых файлов</param>
        /// <param name="chooseCompanyFunc">Выбирает компанию из списка компаний</param>
        /// <param name="fileOpenReadFunc">Открывает файл из переданного пути</param>
        public NdsWithSectionsImportActivity(string ndsFilePath,
                                             ISearchParamEngineService searchService,
                                             ITaxDalFacade dalFacade,
                                             ITaxUoWService uowService,
                                             ITaxReportingStatisticRepository reportingStatistic,
                                             IReportingDataManageService reportingDataManageService,
                                             IEventAggregator eventAggregator,
                                             ITaxActivitiesSet activitiesSet,
                                             Func<string, bool> showConfirmFunc,
                                             IDocumentSaveService saveService,
                                             IFormSchemasFacade schemaFacade,
                                             IFileNameTransformsFactory fileNameTransforms,
                                             IDocumentInfoFactory documentInfoFactory,
                                             IWindowsIdentifyService windowsIdentifyService,
                                             IDocumentTransformFactory transformFactory,
                                             Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc,
                                             Func<IEnumerable<string>> getSectionsNamesFromNdsFunc = null,
                                             Func<IEnumerable<string>, IEnumerable<string>> getMissingSectionsNames = null,
                                             Func<String, Stream> fileOpenReadFunc = null)
            : base(dalFacade, uowService, eventAggregator, activitiesSet, showConfirmFunc, fileNameTransforms, documentInfoFactory, chooseCompanyFunc)
        {

            _ndsFilePath = ndsFilePath;
            _ndsFileName = Path.GetFileName(ndsFilePath);
            _searchService = searchService;
            _reportingStatistic = reportingStatistic;
            _reportingDataManageService = reportingDataManageService;
            _saveService = saveService;
            _schemaFacade = schemaFacade;
            _windowsIdentifyService = windowsIdentifyService;
            _transformFactory = transformFactory;
            // Defaults are bound here, so InnerRun and the helpers always call through the fields
            // and never meet a null delegate.
            _getMissingSectionsNames = getMissingSectionsNames ?? GetMissingSectionsNames;
            _getSectionsNamesFromNdsFunc = getSectionsNamesFromNdsFunc ?? GetSectionsNamesFromNds;
            _fileOpenReadFunc = fileOpenReadFunc ?? delegate(String fileName) { return File.OpenRead(fileName); };
        }

        /// <summary>
        /// Section names are read once and reused for both the missing-file check and the
        /// attachment import, so both steps work on the same list.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            var sectionsNames = _getSectionsNamesFromNdsFunc();
            var missingSectionsNames = _getMissingSectionsNames(sectionsNames);

            //если есть отсутствующие приложения - сообщаем об ошибке
            if (missingSectionsNames.Count() > 0)
            {
                // ReportError always throws, so the import stops here before any connection lookup
                // or document creation.
                ReportError(missingSectionsNames);
                return;
            }

            //считываем файлы приложений
            ImporsNdsWithSections(progress, sectionsNames);
        }

        /// <summary>
        /// Validates the declaration's requisites, narrows the connections to one, and creates and
        /// saves the document in a first scope, then refreshes and publishes outside it; the
        /// document and connection are declared before the scope so they outlive it.
        /// </summary>
        private void ImporsNdsWithSections(IProgressReport progress, IEnumerable<string> sectionsNames)
        {
            progress.ReportProgress(Resources.Tax.Text.GroupImport_Parsing);
            string companyInn;
            string companyKpp;
            string knd;
            string version;
            FillNdsParamsFromContent(out companyInn, out companyKpp, out knd, out version);

            // A halt during parsing ends the import quietly, without an exception.
            if (IsHalted)
                return;

            if(companyInn.IsNullEmpty())
                throw new Exception(Resources.Tax.Text.ErrImportDeclarationNotInn);

            // KPP may be empty only when the INN has 12 characters; for example, a 10-character
            // INN with no KPP throws, while a 12-character one passes with an empty KPP.
            if(companyInn.Length != 12 && companyKpp.IsNullEmpty())
                throw new Exception(Resources.Tax.Text.ErrImportDeclarationNotKpp);

            IConnection targetConnection;
            ITaxRoute targetRoute;
            IDocument ndsDocument;
            // Connection lookup, document creation, saving and the statistics counter share this
            // scope, so they run under one unit of work.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SuppressFlowTransactionForMemberTransactions))
            {
                var connections = GetConnectionsByInnKpp(companyInn, companyKpp);
                if (!connections.Any())
                    throw new Exception(Resources.Tax.Text.ErrNdsGroupImport_ConnectionNotFound);

                string taxCode = GetTaxCodeFromFileName();
                if (taxCode.IsNullEmpty())
                    throw new Exception(Resources.Tax.Text.ErrParseTaxCode);

                // Each filter throws the same not-found error when it leaves nothing, so the
                // lookup narrows in three steps: by INN and KPP, by a route for the file's tax
                // code and KPP, then by dropping representatives.
                connections = FiltrateConnectionsByRoute(connections, taxCode, companyKpp);
                if (!connections.Any())
                    throw new Exception(Resources.Tax.Text.ErrNdsGroupImport_ConnectionNotFound);

                connections = FiltrateConnectionsByRepresentativePair(connections);
                if (!connections.Any())
                    throw new Exception(Resources.Tax.Text.ErrNdsGroupImport_ConnectionNotFound);

                // Several remaining connections go to the chooser; a null chooser or a null choice
                // throws, and Single throws if the chosen company matches no connection or more
                // than one.
                if (connections.Count() > 1)
                {
                    var selectedCompany = _chooseCompanyFunc?.Invoke(connections.Select(c => c.Company).ToArray());
                    if (selectedCompany != null)
                    {
                        connections = new IConnection[] { connections.Single(c => c.Company.Identifier == selectedCompany.Identifier)};
                    }
                    else
                        throw new Exception("Найдено более одного подходящего подключения ФНС для документа. Импорт не может быть выполнен.");
                }

                // A matching route exists here because the route filter kept only connections that
                // have one; the same tax code and KPP comparison is repeated to pick it.
                targetConnection = connections.First();
                targetRoute = targetConnection.Routes
                                                 .First(r => r.TaxCode.ToLower() == taxCode.ToLower() && 
                                                        r.KppString.NullIfEmpty() == companyKpp.NullIfEmpty());

                // Except with the declaration's own file name is applied to the section names
                // before they become the attachment list.
                ndsDocument = CreateAndSaveNdsDocument(progress, sectionsNames.Except(_ndsFileName, false), knd, version, targetRoute, targetConnection);
                // Null means the activity was halted while the content was being written.
                if (ndsDocument == null)
                    return;

                _reportingStatistic.IncrementCounter(targetConnection.Company, targetRoute, CounterType.ImportedDocsCount);
            }

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SuppressFlowTransactionForMemberTransactions))
            {
                //После создания декларации в скоупе она находится в состоянии New, из-за этого не видны ее вложения,
                //поэтому используем RefreshEntity, чтоб декларацию можно было увидеть
                this._dalFacade.Repositories.DocumentRepository.Refresh(ndsDocument);
            }

            // Published after both scopes have been disposed, with the refreshed document.
            PublishSuccessImportEvent(ndsDocument, targetConnection, progress);
        }

        /// <summary>
        /// Из списка подключений возвращает подключения, которые не являются чьими-либо представителями.
        /// НДС документ может улететь ЧПРу, только если у подключения отправителя нет представителей.
        /// </summary>
        private IEnumerable<IConnection> FiltrateConnectionsByRepresentativePair(IEnumerable<IConnection> targetConnections)
        {
            // Worked example: if A is Represented with RepresentedBy pointing at B and both are in
            // the list, B is removed and A is kept; if A's representative is not in the list,
            // nothing is removed. The queries are deferred and run again on each enumeration of
            // the result.
            var representedConnections = targetConnections.Where(c => c.Company.RepresentativeMode == RepresentativeModeEnum.Represented);
            var representativeToIgnore = targetConnections.Where(c => representedConnections.Any(rc => rc.RepresentedBy.Identifier == c.Identifier));
            return targetConnections.Where(c => !representativeToIgnore.Any(rc => rc.Identifier == c.Identifier));
        }

        /// <summary>
        /// Отфильтровывает список подключений, оставляя только те с нужным маршрутом
        /// </summary>
        private IEnumerable<IConnection> FiltrateConnectionsByRoute(IEnumerable<IConnection> targetConnections, string taxCode, string kpp)
        {
            // Tax codes are compared after ToLower, so they match regardless of case; both KPP
            // values pass through NullIfEmpty before they are compared.
            return targetConnections.Where(c => c.Routes.Any(r => r.TaxCode.ToLower() == taxCode.ToLower() && r.KppString.NullIfEmpty() == kpp.NullIfEmpty()));
        }

        /// <summary>
        /// возвращает подключения из БД с нужным ИНН/КПП и без пометки на удаление
        /// </summary>
        private IEnumerable<IConnection> GetConnectionsByInnKpp(string companyInn, string companyKpp)
        {
            //Поиск подключения по ИНН, КПП
            return _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
                                                     {
                                                         Inn = companyInn,
                                                         Kpp = companyKpp,
                                                         IsAvailable = true,
                                                         ForArchiveCompany = false
                                                     }).ToList();
        }

        /// <summary>
        /// A file name that fails to parse yields an empty string, which the caller turns into the
        /// ErrParseTaxCode exception.
        /// </summary>
        private string GetTaxCodeFromFileName()
        {
            var fileName = XmlTaxFileName.TryParse(_ndsFileName);
            // The code is padded to four digits, so 77 becomes "0077" and is compared as a
            // four-character string against route tax codes.
            return fileName?.TargetTaxCode.ToString("0000") ?? string.Empty;
        }

        /// <summary>
        /// Создаёт документ декларации НДС и сохраняет его.
        /// </summary>
        private IDocument CreateAndSaveNdsDocument(IProgressReport progress, IEnumerable<string> attachFilePathes, string knd, string version, ITaxRoute targetRoute, IConnection connection)
        {
            // docs collects the attachment documents built below and is handed to the save
            // strategy as the included documents.
            progress.ReportProgress(Resources.Tax.Text.NdsGroupImportActivity_NdsDocumentImport.SetParams(_ndsFileName));
            var docs = new List<IDocument>();

            //настройки декларации: префикс имени файла, настройки содержимого и т.п.
            var ndsDocument = _dalFacade.Repositories.DocumentRepository.CreateNew()
                                                                         .CreationDate(DateTime.Now)
                                                                         .Knd(knd)
                                                                         .Version(version.ToDecimal())
                                                                         .WithDocumentContentType(DocumentContentType.DeclarationXml)
                                                                         .ForRoute(targetRoute)
                                                                         .Done();
            ndsDocument.Order693ContentType = ContentType.Xml;
            // The name is set before the content transform because the transform writes this name,
            // without its extension, into the content.
            ndsDocument.Name = ndsDocument.OriginalName = _fileNameTransforms.GetTransformXmlFileName(_ndsFileName, connection, targetRoute).ToString();
            ndsDocument.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
            // int.Parse throws if the route tax code is not numeric; an empty one-window tax code
            // gives a relay code of 0.
            ndsDocument.TaxDepartmentCode = int.Parse(targetRoute.TaxCode);
            ndsDocument.RelayTaxDepartmentCode = !string.IsNullOrEmpty(connection.OneWindowTaxCode) ? int.Parse(connection.OneWindowTaxCode) : 0;
            // Content is cleared before the transformed file is written into it.
            ndsDocument.ClearContent();

            //заполняем документ содержимым из файла, плюс десериализуем Tax (из методички НДС)
            using (var ndsFileStream = _fileOpenReadFunc(_ndsFilePath))
            {
                // Two chained transforms run over the whole file read into memory: the first
                // writes today's date in dd.MM.yyyy form as the upload date, the second writes the
                // document name without extension as the file name parameter.
                var docContent = _transformFactory.GetParamInXmlTransform(DateTime.Today.ToString("dd.MM.yyyy"), TaxParamNames.UploadDate)
                                                    .Next(_transformFactory.GetParamInXmlTransform(Path.GetFileNameWithoutExtension(ndsDocument.Name), TaxParamNames.FileName))
                                                    .Transform(ndsFileStream.ReadAllBytes());
                ndsDocument.Content.WriteData(docContent);
                // Rewinding lets the next reader of the content start at the beginning.
                ndsDocument.Content.Position = 0;
                // If the activity is halted here, null is returned and nothing is saved. The
                // caller then stops without counting, refreshing or publishing.
                if (this.IsHalted)
                    return null;

                // Tax metadata is read from the original file stream, which is still open here,
                // not from the transformed content.
                CreateNdsTax(ndsDocument, ndsFileStream);
            }

            //обновляем реквизиты документа на основе загружаемого контента
            FillReportingDataToDocument(ndsDocument);

            AddAttachmentsToNds(progress, attachFilePathes, ndsDocument, connection, docs);

            // The declaration and its attachments are saved together through one save strategy.
            SaveDocumentToDB(targetRoute, connection, docs, ndsDocument);

            return ndsDocument;
        }

        /// <summary>
        /// Сохраняет декларацию и ее вложения в БД
        /// </summary>
        private void SaveDocumentToDB(ITaxRoute targetRoute, IConnection connection, 
                                        ICollection<IDocument> includedDocuments, 
                                        IDocument ndsDocument)
        {
            WorkWithDocuments.IDocumentSaveStrategy saveManager;

            // NameGenerator recomputes the same transformed name used at creation; the attachment
            // list and the form info looked up by KND and version are passed along with it.
            var additionalParams = new ParamsCatalog<DocumentSaveParams>();
            additionalParams.AddParameter(DocumentSaveParams.NameGenerator, new Func<string>(
                    () => _fileNameTransforms.GetTransformXmlFileName(_ndsFileName, connection, targetRoute).ToString()));
            additionalParams.AddParameter(DocumentSaveParams.IncludedDocuments, includedDocuments);
            additionalParams.AddParameter(DocumentSaveParams.DocumentFormInfo, _schemaFacade.GetFormInfo(ndsDocument.Knd, ndsDocument.Version));
            saveManager = _saveService.GetSaveManagerFor(ndsDocument.Name, ndsDocument.Knd, ndsDocument.Version);
            saveManager.Configure(additionalParams).SaveDocument(ndsDocument, d => { }, false);
        }

        private void FillReportingDataToDocument(IDocument ndsDocument)
        {
            var reportingDataInfos = _reportingDataManageService.GetReportingDataInfos(ndsDocument);

            // Existing reporting data are cleared first, so the document ends up holding only the
            // values found in its current content.
            ndsDocument.ClearReportingDatas();
            foreach (var reportingDataInfo in reportingDataInfos)
            {
                ndsDocument.AddReportingData(reportingDataInfo.SourceID, reportingDataInfo.Value,
                        reportingDataInfo.GroupIdentifier);
            }
        }

        private void AddAttachmentsToNds(IProgressReport progress, IEnumerable<string> attachFileNames,
            IDocument ndsDocument, IConnection connection, ICollection<IDocument> includedDocuments)
        {
            // count and number feed the progress message; for example, the second of three
            // sections reports 2 and 3.
            var count = attachFileNames.Count();
            int number = 0;
            var rootDir = Path.GetDirectoryName(_ndsFilePath);
            
            foreach (var fileName in attachFileNames)
            {
                number++;
                // Each attachment uses the declaration's route and becomes its child through
                // TopDocument.
                var document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                                                             .CreationDate(DateTime.Now)
                                                             .WithDocumentContentType(DocumentContentType.DeclarationAttachment)
                                                             .ForRoute(ndsDocument.RelatedRoute)
                                                             .Done();
                document.Name = document.OriginalName = _fileNameTransforms.GetTransformXmlFileName(fileName, connection, ndsDocument.RelatedRoute).ToString();
                document.TopDocument = ndsDocument;
                document.Order693ContentType = ContentType.Xml;
                
                progress.ReportProgress(Resources.Tax.Text.NdsGroupImportActivity_ImportAttachment.SetParams(number, count, fileName));
                // A section name that resolves outside the declaration folder gives null and
                // aborts the whole import. Attachments are opened directly with File.OpenRead, not
                // through the injected open delegate.
                var attachFilePath = GetSectionFilePath(rootDir, fileName);
                if (attachFilePath == null)
                    throw new Exception(string.Format("Файл раздела {0} не найден в папке декларации", fileName));
                using (var attachFileStream = File.OpenRead(attachFilePath))
                {
                    attachFileStream.StreamCopyTo(document.Content);
                    // The copy leaves the stream at its end, so it is rewound before each
                    // parameter search; version and KND come from the section's own content.
                    attachFileStream.Position = 0;
                    var fileVersion = _searchService.GetParamValue(attachFileStream, TaxParamNames.FileVersion,
                        Encodings.Windows1251) as string;
                    document.Version = fileVersion.ToDecimal();

                    attachFileStream.Position = 0;
                    var knd = _searchService.GetParamValue(attachFileStream, TaxParamNames.DocKND,
                        Encodings.Windows1251) as string;
                    document.Knd = knd;            
                }

                includedDocuments.Add(document);
            }
        }

        private void CreateNdsTax(IDocument ndsDocument, Stream ndsFileStream)
        {
            // ReadAllBytes left the stream at its end, so it is rewound before the parameter
            // searches.
            ndsFileStream.Position = 0;

            //метаданные
            var docName = this._documentInfoFactory.GetName(ndsDocument);
            var taxBuilder = ndsDocument.CreateTax().Name(docName);
            int year;
            // Year and correction number are set only when the value found parses as an integer;
            // the period code is passed on as found.
            if (Int32.TryParse((String)_searchService.GetParamValue(ndsFileStream, TaxParamNames.Year, Encodings.Windows1251), out year))
                taxBuilder.Year(year);

            int correctionNumber;
            if (Int32.TryParse((String)_searchService.GetParamValue(ndsFileStream, TaxParamNames.CorrNumber, Encodings.Windows1251), out correctionNumber))
                taxBuilder.CorrectionNumber(correctionNumber);

            var periodCode = (string)_searchService.GetParamValue(ndsFileStream, TaxParamNames.Period, Encodings.Windows1251);
            taxBuilder.Order693PeriodCode(periodCode);

            // Build runs only after all optional fields have been set.
            taxBuilder.Build();
        }

        private void ReportError(IEnumerable<string> missingSections)
        {
            // Each missing name gets a leading newline, so the message lists them one per line;
            // the method never returns normally.
            var sb = new StringBuilder();
            foreach (var missing in missingSections)
            {
                sb.Append("\n"+missing);
            }
            throw new Exception(string.Format("В импортируемом файле присутствует раздел с именем {0}, но файл {0} не найден", sb));
        }

        /// <summary>
        /// Получает имена подразделов из XML декларации
        /// </summary>
        private IEnumerable<string> GetSectionsNamesFromNds()
        {
            // CloseInput makes disposing the reader also close the file stream; XElement.Load
            // reads the whole document before the reader is disposed.
            using (var reader = XmlReader.Create(File.OpenRead(_ndsFilePath), new XmlReaderSettings { CloseInput = true }))
            {
                var parser = new NdsFileXmlParser(XElement.Load(reader));
                return parser.GetAllFilesNames();
            }
        }

        /// <summary>
        /// Возвращает имена подразделов которых нет в переданных именах файлов
        /// </summary>
        private IEnumerable<string> GetMissingSectionsNames(IEnumerable<string> sectionsNames)
        {
            // A section counts as missing when its path escapes the declaration folder or the file
            // does not exist; an empty input gives an empty list.
            var missingSections = new List<string>();
            var rootDir = Path.GetDirectoryName(_ndsFilePath);
            foreach (var sectionName in sectionsNames)
            {
                var sectionPath = GetSectionFilePath(rootDir, sectionName);
                if (sectionPath == null || !File.Exists(sectionPath))
                {
                    missingSections.Add(sectionName);
                }
            }
            return missingSections;
        }

        /// <summary>
        /// Возвращает полный путь к файлу подраздела, если он находится внутри папки декларации, иначе null
        /// </summary>
        private static string GetSectionFilePath(string rootDir, string sectionName)
        {
            // An empty root means the current directory. Path.GetFullPath resolves "..", so root
            // C:\imp with "a.xml" gives C:\imp\a.xml, while "..\b.xml" gives C:\b.xml and is
            // rejected.
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(rootDir) ? "." : rootDir);
            var fullPath = Path.GetFullPath(Path.Combine(basePath, sectionName));
            // The trailing separator keeps a sibling folder such as C:\imp2 from passing the
            // prefix test for C:\imp; the test ignores case.
            var prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
        }

        /// <summary>
        /// Заполняет реквизиты из контента
        /// </summary>
        private void FillNdsParamsFromContent(out string companyInn, out string companyKpp, out string knd, out string version)
        {
            // Each value starts out empty, but "as string" yields null when the value found is not
            // a string, so the caller's IsNullEmpty check covers both cases.
            companyInn = string.Empty;
            companyKpp = string.Empty;
            knd = string.Empty;
            version = string.Empty;
            // Opens the file through the injected delegate, and all four requisites are searched
            // in the same stream.
            using (var ndsFileStream = this._fileOpenReadFunc.Invoke(_ndsFilePath))
            {
                companyInn = _searchService.GetParamValue(ndsFileStream, TaxParamNames.CompanyInn, Encodings.Windows1251) as string;
                companyKpp = _searchService.GetParamValue(ndsFileStream, TaxParamNames.CompanyKpp, Encodings.Windows1251) as string;
                knd = _searchService.GetParamValue(ndsFileStream, TaxParamNames.Knd, Encodings.Windows1251) as string;
                version = _searchService.GetParamValue(ndsFileStream, TaxParamNames.FileVersion, Encodings.Windows1251) as string;
            }
        }
    }
}
