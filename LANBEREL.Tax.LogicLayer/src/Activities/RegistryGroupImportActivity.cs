/*
 * Imports a tax registry file as a declaration document, together with the matching KO files found
 * in the registry's folder, and saves them as one package. InnerRun drives the flow:
 * FillImportParams reads INN, KPP, KND and version from the registry, and the company identifiers
 * are validated. CreateAndSaveDocument then resolves connection and route, builds the document and
 * its included attachment documents inside a read-write unit of work, and saves them. Finally the
 * saved document is refreshed and a success event is published. The halt flag is checked after
 * parsing and during the file copy, and a halt ends the run without an event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.Repository;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Tax;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Utility.Extensions.Converting;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public sealed class RegistryGroupImportActivity : BaseGroupImportActivity
    {
        #region fields

        /// <summary>
        /// Файл импортируемого реестра.
        /// </summary>
        private readonly ITaxName _registryFileName;

        /// <summary>
        /// Пути к файлам, которые необходимо загрузить вместе с реестром(включая сам реестр).
        /// </summary>
        private readonly IEnumerable<string> _documentsPathes;

        /// <summary>
        /// Сервис для поиска необходимых документам параметров.
        /// </summary>
        private readonly ISearchParamEngineService _searchParamService;

        /// <summary>
        /// Save, form-schema and reporting-data services used only while building and saving the
        /// document in CreateAndSaveDocument.
        /// </summary>
        private readonly IDocumentSaveService _saveService;
        private readonly IFormSchemasFacade _schemaFacade;
        private readonly IReportingDataManageService _reportingDataManageService;

        /// <summary>
        /// Statistics store; it receives one DocumentReceive increment per saved registry.
        /// </summary>
        private readonly ITaxReportingStatisticRepository _reportingStatistic;

        #endregion fields

        #region ctor

        /// <summary>
        /// Besides its own fields, assigns _dalFacade, _uowService and _documentInfoFactory, which
        /// the base constructor also receives and which this class uses throughout.
        /// </summary>
        public RegistryGroupImportActivity(
            ITaxName registryFileName,
            IEnumerable<string> documentsPathes,
            ISearchParamEngineService searchParamService,
            ITaxDalFacade dalFacade,
            ITaxUoWService uowService,
            IEventAggregator eventAggregator,
            ITaxActivitiesSet activitiesSet,
            Func<string, bool> showConfirmFunc,
            IDocumentSaveService saveService,
            IFormSchemasFacade schemaFacade,
            IReportingDataManageService reportingDataManageService,
            ITaxReportingStatisticRepository reportingStatistic,
            IFileNameTransformsFactory fileNameTransforms,
            IDocumentInfoFactory documentInfoFactory,
            Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc)
            : base(dalFacade, uowService, eventAggregator, activitiesSet, showConfirmFunc, fileNameTransforms,
                   documentInfoFactory, chooseCompanyFunc)
        {
            _registryFileName = registryFileName;
            _documentsPathes = documentsPathes;
            _searchParamService = searchParamService;

            _dalFacade = dalFacade;
            _uowService = uowService;

            _saveService = saveService;
            _schemaFacade = schemaFacade;
            _reportingDataManageService = reportingDataManageService;

            _reportingStatistic = reportingStatistic;
            _documentInfoFactory = documentInfoFactory;
        }

        #endregion ctor

        #region BaseActivity overrides

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(Text.GroupImport_Parsing);
            DocumentCreationInfo importParams = FillImportParams();
            if (IsHalted)
                return;

            bool notExistInn = importParams.CompanyInn.IsNullEmpty();
            // A 12-character INN needs no KPP, and any other non-empty INN must have one. For
            // example, INN "1234567890" with an empty KPP throws the KPP error, while a
            // 12-character INN with no KPP passes.
            bool notExistKpp = !notExistInn && importParams.CompanyInn.Length != 12 && importParams.CompanyKpp.IsNullEmpty();
            if (notExistInn)
            {
                throw new Exception(Text.ErrImportDeclarationNotInn);
            }
            if (notExistKpp)
            {
                throw new Exception(Text.ErrImportDeclarationNotKpp);
            }
            IConnection targetConnection;
            IDocument newDocument = CreateAndSaveDocument(importParams, progress, out targetConnection);
            // Null means the registry copy was halted or the attachment step returned false, and
            // nothing is published in that case.
            if (newDocument == null)
                return;
            // Reloads the saved document from the repository in a required-transaction scope
            // before the success event is published.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                _dalFacade.Repositories.DocumentRepository.Refresh(newDocument);

            PublishSuccessImportEvent(newDocument, targetConnection, progress);
        }

        /// <summary>
        /// Connection and route are resolved from INN, KPP and the registry name before the unit of
        /// work opens. The connection is returned through the out parameter even when no document
        /// is created.
        /// </summary>
        private IDocument CreateAndSaveDocument(DocumentCreationInfo importParams, IProgressReport progress, out IConnection connection)
        {
            IConnection targetConnection;
            ITaxRoute targetRoute;
            GetConnectionAndRoute(importParams.CompanyInn, importParams.CompanyKpp, _registryFileName, out targetConnection, out targetRoute);
            using (var scope = _uowService.GetReadWriteScope(false))
            {
                IList<IDocument> attachments;
                var document = CreateDocument(progress, importParams.RegistryFilePath, importParams.AttachFilePathes, importParams.Knd, importParams.Version, targetRoute, targetConnection, out attachments);
                if (document == null)
                {
                    connection = targetConnection;
                    return null;
                }

                // Reporting data is rebuilt from scratch: existing entries are cleared and each
                // info computed from the new document is added back.
                var reportingDataInfos = _reportingDataManageService.GetReportingDataInfos(document);
                document.ClearReportingDatas();
                foreach (IReportingDataInfo reportingDataInfo in reportingDataInfos)
                {
                    document.AddReportingData(reportingDataInfo.SourceID, reportingDataInfo.Value, reportingDataInfo.GroupIdentifier);
                }

                var parameters = new ParamsCatalog<DocumentSaveParams>();
                // The save name is supplied as a deferred generator, using the same transform that
                // names the document in CreateDocument.
                parameters.AddParameter(DocumentSaveParams.NameGenerator, new Func<string>(() => _fileNameTransforms.GetTransformXmlFileName(_registryFileName.ToString(), targetConnection, targetRoute).ToString()));
                parameters.AddParameter(DocumentSaveParams.IncludedDocuments, attachments);
                parameters.AddParameter(DocumentSaveParams.DocumentFormInfo, _schemaFacade.GetFormInfo(document.Knd, document.Version));
                // Saves through the manager chosen by name, KND and version, with a callback that
                // does nothing. The receive counter is incremented only after SaveDocument
                // returns, so a throwing save leaves it unchanged.
                _saveService.GetSaveManagerFor(document.Name, document.Knd, document.Version).Configure(parameters).SaveDocument(document, d => { }, false);
                _reportingStatistic.IncrementCounter(targetConnection.Company, targetRoute, CounterType.DocumentReceive);
                connection = targetConnection;

                return document;
            }
        }

        /// <summary>
        /// Returns null when the copy of the registry is halted. Callers check the result for null.
        /// </summary>
        private IDocument CreateDocument(IProgressReport progress, string registryFilePath, IEnumerable<string> attachFilePathes, string knd, string version, ITaxRoute targetRoute, IConnection targetConnection, out IList<IDocument> includedDocuments)
        {
            // The version string read from the registry is converted to decimal; KND and route
            // come from the caller.
            var document = _dalFacade.Repositories.DocumentRepository.CreateNew().CreationDate(DateTime.Now)
                .Knd(knd).Version(version.ToDecimal()).WithDocumentContentType(
                    DocumentContentType.Declaration).ForRoute(targetRoute).Done();
            document.Order693ContentType = ContentType.Xml;
            document.Name = document.OriginalName = _fileNameTransforms.GetTransformXmlFileName(_registryFileName.ToString(), targetConnection, targetRoute).ToString();
            // int.Parse throws if the route's tax code is not numeric. The relay code falls back
            // to 0 when the connection has no one-window code.
            document.TaxDepartmentCode = int.Parse(targetRoute.TaxCode);
            document.RelayTaxDepartmentCode = !string.IsNullOrEmpty(targetConnection.OneWindowTaxCode) ? int.Parse(targetConnection.OneWindowTaxCode) : 0;
            // Content is cleared first, so after the copy the document holds only the registry
            // file's bytes.
            document.ClearContent();
            using (var documentFileStream = File.OpenRead(registryFilePath))
            {
                // The copy reports progress and polls IsHalted; the check below catches a halt
                // that stopped it part way.
                documentFileStream.StreamCopyTo(document.Content, progressReportCallback: p => progress.ReportProgress(p), isHalted: () => IsHalted);
                if (IsHalted)
                {
                    includedDocuments = null;
                    return null;
                }
                // Tax data is read from the same open file stream, which CreateTax rewinds first.
                CreateTax(document, documentFileStream);

            }
            if (!AddAttachmentsToDocument(progress, document, attachFilePathes, targetConnection, out includedDocuments))
                return null;
            return document;
        }

        /// <summary>
        /// The candidates are every file in the registry's folder, the registry included. A file is
        /// kept only if its name parses with type "KO" and a subtype ending in ".2", and its INN,
        /// KPP and target tax code equal the company's, the route's and the document's. Other files
        /// are skipped silently, so the list may be empty, and the method returns true.
        /// </summary>
        private bool AddAttachmentsToDocument(IProgressReport progress, IDocument document, IEnumerable<string> attachFilePathes, IConnection connection, out IList<IDocument> includedDocuments)
        {
            var attachments = new List<IDocument>();
            foreach (var attachPath in attachFilePathes)//заявления загружаются так
            {
                string fileName = Path.GetFileName(attachPath);
                var xmlTaxFileName = XmlTaxFileName.TryParse(fileName);
                if (xmlTaxFileName == null || xmlTaxFileName.TaxType != "KO" || !xmlTaxFileName.TaxSubtype.EndsWith(".2")) continue;
                if (xmlTaxFileName.Inn != connection.Company.InnString || xmlTaxFileName.Kpp != document.RelatedRoute.KppString || xmlTaxFileName.TargetTaxCode != document.TaxCode) continue;
                // Each kept file becomes a child attachment document on the same route, linked
                // back to the registry document through TopDocument.
                var attachment = _dalFacade.Repositories.DocumentRepository.CreateNew().CreationDate(DateTime.Now).WithDocumentContentType(DocumentContentType.XmlDeclarationAttachment).ForRoute(document.RelatedRoute).Done();
                attachment.Name = attachment.OriginalName = _fileNameTransforms.GetTransformXmlFileName(fileName, connection, document.RelatedRoute).ToString();
                attachment.TopDocument = document;
                attachment.Order693ContentType = ContentType.Xml;
                using (var attachFileStream = File.OpenRead(attachPath))
                {
                    // Copies with a 32768-byte buffer, then rewinds before each parameter lookup
                    // so every search starts at the file's beginning.
                    attachFileStream.StreamCopyTo(attachment.Content, 32768);
                    attachFileStream.Position = 0;
                    var version = _searchParamService.GetParamValue(attachFileStream, TaxParamNames.Version) as string;
                    attachment.Version = version.ToDecimal();
                    attachFileStream.Position = 0;
                    var knd = _searchParamService.GetParamValue(attachFileStream, TaxParamNames.KndIdentificator) as string;
                    attachment.Knd = knd;
                }
                attachments.Add(attachment);
            }
            includedDocuments = attachments;
            return true;
        }

        /// <summary>
        /// Year and correction number are set only when they parse as integers, so a missing or
        /// non-numeric value leaves them unset. The period code is passed through even when null.
        /// </summary>
        private void CreateTax(IDocument document, FileStream documentFileStream)
        {
            // The content copy leaves the stream at its end, so it is rewound before parameters
            // are read.
            documentFileStream.Position = 0;
            string taxName = _documentInfoFactory.GetName(document);
            var taxBuilder = document.CreateTax().Name(taxName);
            int value;

            if (int.TryParse((string)_searchParamService.GetParamValue(documentFileStream, TaxParamNames.Year), out value))
                taxBuilder.Year(value);
            if (int.TryParse((string)_searchParamService.GetParamValue(documentFileStream, TaxParamNames.CorrectionNumber), out value))
                taxBuilder.CorrectionNumber(value);

            string periodCode = (string)_searchParamService.GetParamValue(documentFileStream, TaxParamNames.TaxPeriodLast);
            taxBuilder.Order693PeriodCode(periodCode);
            taxBuilder.Build();
        }

        #endregion BaseActivity overrides

        #region private

        /// <summary>
        /// The registry path is the first given path ending with the registry file name, compared
        /// case-insensitively; First throws if none matches.
        /// </summary>
        private DocumentCreationInfo FillImportParams()
        {
            DocumentCreationInfo result = new DocumentCreationInfo();
            // Pads a numeric code to four digits, so 77 becomes "0077".
            result.RelayTaxCode = _registryFileName.RelayTaxCode.ToString("0000");
            result.RegistryFilePath = _documentsPathes.First(p => p.ToLower().EndsWith(_registryFileName.ToString().ToLower()));

            string directory = Path.GetDirectoryName(result.RegistryFilePath);
            // Attachment candidates are all files in the registry's folder, not only the given
            // paths; AddAttachmentsToDocument does the filtering.
            result.AttachFilePathes = Directory.GetFiles(directory);

            result.CompanyInn = string.Empty;
            result.CompanyKpp = string.Empty;
            result.Knd = string.Empty;
            result.Version = string.Empty;
            // в завершающем разделе реестра хранятся данные о организации-отправителе.
            // проверяем наличие ИНН и КПП в реестре. Если ИНН и КПП не указаны - прерываем загрузку.
            using (var stream = File.OpenRead(result.RegistryFilePath))
            {
                // The as casts turn a missing or non-string result into null, which replaces the
                // empty defaults above; InnerRun's IsNullEmpty checks cover both cases.
                result.CompanyInn = _searchParamService.GetParamValue(stream, TaxParamNames.Inn) as string;
                result.CompanyKpp = _searchParamService.GetParamValue(stream, TaxParamNames.Kpp) as string;
                result.Knd = _searchParamService.GetParamValue(stream, TaxParamNames.KndIdentificator) as string;
                result.Version = _searchParamService.GetParamValue(stream, TaxParamNames.Version) as string;
            }

            return result;
        }

        #region Nested Types

        /// <summary>
        /// Carries the parsed registry values from FillImportParams to the document-building
        /// methods.
        /// </summary>
        private struct DocumentCreationInfo
        {
            public string RegistryFilePath;
            public IEnumerable<string> AttachFilePathes;
            public string CompanyInn;
            public string CompanyKpp;
            public string Knd;
            public string Version;
            public string RelayTaxCode;
        }

        #endregion Nested Types

        #endregion private
    }
}
