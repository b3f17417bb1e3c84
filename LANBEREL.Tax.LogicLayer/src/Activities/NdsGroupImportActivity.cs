/*
 * Imports a group of files as one outgoing tax document and sends it. FillImportParams picks the
 * single file whose parsed name has tax type "NO" and subtype "NDS" as the main document, treats
 * every other path as an attachment, and reads the company INN, KPP, KND and version from it.
 * InnerRun then chooses the FNS connection and route, builds the document through
 * CreateNdsDocument, signs and encrypts it, and saves it inside one unit-of-work scope before
 * sending it with MailSendActivity. CreateNdsDocument reads _targetConnection, so InnerRun must
 * set that field first. IsHalted is checked between stages, and a halted run returns without
 * saving or sending.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.MailExchange;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform;
using LANBEREL.Tax.Repository;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Converting;
using LANBEREL.Utility.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Activity that turns a set of file paths into one signed, encrypted and sent document, with
    /// the remaining files added as nonformal attachments.
    /// </summary>
    public sealed class NdsGroupImportActivity : LANBEREL.Repository.Activities.Activity
    {
        /// <summary>
        /// All input paths: exactly one must parse as an NO/NDS tax file name, and the rest become
        /// attachments.
        /// </summary>
        private IEnumerable<string> _documentsPathes;

        private ISearchParamEngineService _searchParamService;
        private ITaxDalFacade _dalFacade;
        private ITaxUoWService _uowService;
        private ITransportLayerFacade _repFacade;
        private IMailExchangeLockRepository _mailExchangeLockService;
        private ITaxSettingsService _settings;
        private IMailClientFactory _mailClientFactory;
        private ILoggerFacade _logger;
        private IRegisterSessionService _registerSessionService;
        private ITaxReportingStatisticRepository _reportingStatistic;
        private IReportingDataManageService _reportingDataManageService;
        private IEventAggregator _eventAggregator;
        private IApplicationState _appState;
        /// <summary>
        /// Certificate lookup passed to SignDocumentsActivity.
        /// </summary>
        private Func<string, string, X509Certificate2> _searchCertificate;
        /// <summary>
        /// Called only when more than one connection matches the company; a null result aborts the
        /// import with an exception.
        /// </summary>
        private readonly Func<IEnumerable<ICompany>, ICompany> _chooseCompanyFunc;
        private IDocumentSaveService _saveService;
        private IFormSchemasFacade _schemaFacade;
        
        private readonly IFileNameTransformsFactory _fileNameTransforms;
        private readonly IDocumentInfoFactory _documentInfoFactory;
        private readonly IDocumentTransformFactory _documentTransformFactory;
        private ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
        private IWindowsIdentifyService _windowsIdentifyService;

        /// <summary>
        /// Assigned in InnerRun before CreateNdsDocument runs, because document naming and
        /// relay-code logic read it from here rather than from a parameter.
        /// </summary>
        private IConnection _targetConnection;
        
        /// <summary>
        /// Run before signing to refresh certificates, and also handed to MailSendActivity.
        /// </summary>
        private IActivity _certificateUpdateActivity;

        public NdsGroupImportActivity(IEnumerable<string> documentsPathes, ISearchParamEngineService searchParamService
            , ITaxDalFacade dalFacade, ITaxUoWService uowService, ITransportLayerFacade repFacade
            , IMailExchangeLockRepository mailExchangeLockService, ITaxSettingsService settings
            , IMailClientFactory mailClientFactory, ILoggerFacade logger
            , IRegisterSessionService registerSessionService, ITaxReportingStatisticRepository reportingStatistic
            , IReportingDataManageService reportingDataManageService, IEventAggregator eventAggregator
            , IApplicationState appState, Func<string, string, X509Certificate2> searchCertificate
            , IDocumentSaveService saveService, IFormSchemasFacade schemaFacade
            , IActivity certificateUpdateActivity
            , IFileNameTransformsFactory fileNameTransforms
            , Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc
            , IDocumentInfoFactory documentInfoFactory
            , IDocumentTransformFactory documentTransformFactory
            , IWindowsIdentifyService windowsIdentifyService)
        {
            _documentsPathes = documentsPathes;
            _searchParamService = searchParamService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _repFacade = repFacade;
            _mailExchangeLockService = mailExchangeLockService;
            _settings = settings;
            _mailClientFactory = mailClientFactory;
            _logger = logger;
            _registerSessionService = registerSessionService;
            _reportingStatistic = reportingStatistic;
            _reportingDataManageService = reportingDataManageService;
            _eventAggregator = eventAggregator;
            _appState = appState;
            _searchCertificate = searchCertificate;
            _saveService = saveService;
            _schemaFacade = schemaFacade;
            _certificateUpdateActivity = certificateUpdateActivity;
            _fileNameTransforms = fileNameTransforms;
            _documentInfoFactory = documentInfoFactory;
            _chooseCompanyFunc = chooseCompanyFunc;
            _documentTransformFactory = documentTransformFactory;
            _windowsIdentifyService = windowsIdentifyService;
        }

        /// <summary>
        /// Null until InnerRun has selected a connection.
        /// </summary>
        public IConnection TargetConnection
        {
            get { return _targetConnection; }
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(Resources.Tax.Text.GroupImport_Parsing);

            string ndsFileName;
            string ndsFilePath;
            IEnumerable<string> attachFilePathes;
            string companyInn;
            string companyKpp;
            string knd;
            string version;
            string relayTaxCode;

            // Throws when no NDS file or more than one NDS file is among the paths.
            FillImportParams(out ndsFileName, out ndsFilePath, out attachFilePathes, out companyInn, out companyKpp, out knd, out version, out relayTaxCode);

            if (IsHalted) return;

            var documentsToSend = new List<IDocument>();
            IDocument ndsDocument;

            // Commit is reached only when the document was built, signed and encrypted without a
            // halt; the early returns below leave the scope without calling Commit.
            using (var scope = _uowService.GetScope())
            {
                var connections = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam()
                {
                    Inn = companyInn,
                    Kpp = companyKpp,
                    IsAvailable = true,
                    ForArchiveCompany = false
                });

                if (connections.IsNull())
                {
                    throw new Exception(Text.ErrNdsGroupImport_ConnectionNotFound);
                }

                // With several candidates the user-chosen company is matched by Identifier; Single
                // throws if that identifier matches none or several of the connections.
                if (connections.Count() > 1)
                {
                    var selectedCompany = _chooseCompanyFunc?.Invoke(
                        connections.Select(c => c.Company).ToArray());
                    if (selectedCompany != null)
                    {
                        connections = new[] { connections.Single(c => c.Company.Identifier == selectedCompany.Identifier) };
                    }
                    else
                    {
                        throw new Exception("Найдено более одного подходящего подключения ФНС для документа. Импорт не может быть выполнен.");
                    }
                }

                _targetConnection = connections.First();
                // The route must match both the KPP from the file content and the four-digit relay
                // tax code from the file name; First throws if no route matches.
                var targetRoute = _targetConnection.Routes.First(r => r.KppString == companyKpp && r.TaxCode == relayTaxCode);

                ndsDocument = CreateNdsDocument(progress, ndsFileName, ndsFilePath, attachFilePathes, knd, version, targetRoute);

                if (ndsDocument.IsNull())
                {
                    return;
                }

                // Returns null when the activity was halted or no signer was found for the
                // document.
                documentsToSend = SignAndCryptNdsDocument(progress, _targetConnection, ndsDocument);

                if (documentsToSend.IsNull())
                {
                    return;
                }

                // The related message is saved before the document that refers to it.
                _dalFacade.Repositories.MessageRepository.Save(ndsDocument.RelatedMessage);
                // Reporting data is recomputed from the finished document, and the old entries are
                // cleared so that they are replaced instead of duplicated.
                var datas = _reportingDataManageService.GetReportingDataInfos(ndsDocument);
                ndsDocument.ClearReportingDatas();
                foreach (var data in datas)
                {
                    ndsDocument.AddReportingData(data.SourceID, data.Value, data.GroupIdentifier);
                }
                _dalFacade.Repositories.DocumentRepository.Save(ndsDocument);
                scope.Commit();
                // The outbox counter is incremented only after the commit has succeeded.
                _reportingStatistic.IncrementCounter(_targetConnection.Company, targetRoute, CounterType.Outbox);    
            }
            
            if (IsHalted)
            {
                return;
            }

            // Sending happens after the scope is closed, so the document is already stored even if
            // the send fails.
            SendDocuments(progress, _targetConnection, documentsToSend);
        }

        /// <summary>
        /// Returns the documents ready to send, or null if the activity halted at any stage or a
        /// signer was missing.
        /// </summary>
        private List<IDocument> SignAndCryptNdsDocument(IProgressReport progress, IConnection targetConnection,
            IDocument ndsDocument)
        {
            if (IsHalted)
            {
                return null;
            }

            // Only the main document is signed and encrypted; attachments travel inside it.
            var documentsToSend = new List<IDocument>(){ndsDocument};

            _certificateUpdateActivity.Run(progress);

            IList<IDocumentWithSign> documentsWithSigns = new List<IDocumentWithSign>();

            foreach (var document in documentsToSend)
            {
                // A document with no signer halts the whole activity rather than skipping that
                // document.
                var docSigner = _documentInfoFactory.GetSignerFor(document, targetConnection);
                if (docSigner == null)
                {
                    Halt();
                    return null;
                }

                if (docSigner.ProcurationContent != null)
                {
                    // The stored procuration is truncated and replaced, then rewound so that later
                    // readers start at its beginning.
                    document.ProcurationContent.SetLength(0);
                    document.ProcurationContent.WriteData(docSigner.ProcurationContent);
                    document.ProcurationContent.Position = 0;
                }

                documentsWithSigns.Add(new DocumentWithSign(document, docSigner));
            }

            // Signing must complete before encryption, and each stage is followed by a halt check
            // so that a cancelled run never encrypts unsigned content.
            new SignDocumentsActivity(documentsWithSigns, _repFacade, targetConnection, _searchCertificate).Run(progress);

            if (IsHalted)
            {
                return null;
            }

            new CryptDocumentsActivity(targetConnection, documentsToSend, _repFacade, _logger).Run(progress);

            if (IsHalted)
            {
                return null;
            }
            return documentsToSend;
        }

        /// <summary>
        /// Builds the main document on targetRoute, copies the file content into it, creates its
        /// tax record and adds the attachments; returns null if halted during copying or while
        /// adding attachments.
        /// </summary>
        private IDocument CreateNdsDocument(IProgressReport progress, string ndsFileName, string ndsFilePath, IEnumerable<string> attachFilePathes, string knd, string version, ITaxRoute targetRoute)
        {
            progress.ReportProgress(Resources.Tax.Text.NdsGroupImportActivity_NdsDocumentImport.SetParams(ndsFileName));

            var ndsDocument = _dalFacade.Repositories.DocumentRepository.CreateNew()
                .CreationDate(DateTime.Now)
                .Knd(knd)
                .Version(version.ToDecimal())
                .WithDocumentContentType(DocumentContentType.DeclarationXml)
                .ForRoute(targetRoute)
                .Done();

            ndsDocument.Order693ContentType = ContentType.Xml;
            // Name and OriginalName both get the file name transformed for this connection and
            // route, not the name of the file on disk.
            ndsDocument.Name = ndsDocument.OriginalName = _fileNameTransforms.GetTransformXmlFileName(ndsFileName, _targetConnection, targetRoute).ToString();
            // int.Parse throws if the route's tax code is not numeric.
            ndsDocument.TaxDepartmentCode = int.Parse(targetRoute.TaxCode);
            ndsDocument.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
            // Without a one-window tax code, the relay department code is 0.
            ndsDocument.RelayTaxDepartmentCode = !string.IsNullOrEmpty(_targetConnection.OneWindowTaxCode)
                ? int.Parse(_targetConnection.OneWindowTaxCode)
                : 0;
            ndsDocument.ClearContent();
            using (var ndsFileStream = File.OpenRead(ndsFilePath))
            {
                // Copies in 4096-byte blocks, reports progress and stops early once IsHalted
                // becomes true.
                ndsFileStream.StreamCopyTo(ndsDocument.Content, 4096,
                    p => progress.ReportProgress(p),
                    () => IsHalted);
                if (IsHalted)
                {
                    return null;
                }

                // The same open stream is reused for reading tax parameters; CreateNdsTax rewinds
                // it first.
                CreateNdsTax(ndsDocument, ndsFileStream);
            }

            if (!AddAttachmentsToNds(progress, attachFilePathes, ndsDocument))
            {
                return null;
            }

            return ndsDocument;
        }

        /// <summary>
        /// Adds each attachment path as a nonformal attachment marked as belonging to the main
        /// document; returns false if halted after any attachment.
        /// </summary>
        private bool AddAttachmentsToNds(IProgressReport progress, IEnumerable<string> attachFilePathes, IDocument ndsDocument)
        {
            // Count is taken once for the "i of count" progress text.
            var count = attachFilePathes.Count();
            var i = 0;
            foreach (var attachFileName in attachFilePathes)
            {
                i++;
                var isZip = false;
                var displayedFileName = Path.GetFileName(attachFileName);
                // The ".zip" suffix is dropped from the displayed name, so "report.zip" is shown
                // and stored as "report".
                if (displayedFileName.EndsWith(".zip", StringComparison.InvariantCultureIgnoreCase))
                {
                    isZip = true;
                    displayedFileName = displayedFileName.Substring(0, displayedFileName.Length - 4);
                }
                var attachment = ndsDocument.AddAttachments(displayedFileName, AttachmentType.Nonformal);
                attachment.CommonAttachData.Add(AttachmentParam.BelongsToMainDoc, "true");
                progress.ReportProgress(Resources.Tax.Text.NdsGroupImportActivity_ImportAttachment.SetParams(i, count, displayedFileName));
                using (var attachFileStream = File.OpenRead(attachFileName))
                {
                    if (!isZip)
                    {
                        // A plain file is wrapped into a zip with a single entry named "file" and
                        // Zip64 turned off; disposing ZipOutputStream also closes
                        // attachment.Content, because SharpZipLib streams own their base stream by
                        // default.
                        using (var zipOs = new ZipOutputStream(attachment.Content))
                        {
                            zipOs.UseZip64 = UseZip64.Off;
                            zipOs.PutNextEntry(new ZipEntry("file"));
                            var lastPercentUpdateTime = DateTime.Now;
                            attachFileStream.StreamCopyTo(zipOs, 32768, p =>
                                {
                                    // Progress is reported at most once every two seconds, with a
                                    // timestamp and the percentage.
                                    if ((DateTime.Now - lastPercentUpdateTime).TotalSeconds > 2)
                                    {
                                        progress.ReportProgress("{0} : {1} %".SetParams(DateTime.Now.ToLongTimeString(), p));
                                        lastPercentUpdateTime = DateTime.Now;
                                    }
                                }, () => IsHalted);
                            zipOs.CloseEntry();   
                        }
                    }
                    else
                    {
                        // An existing archive is only validated, not unpacked: its first entry
                        // must exist and be named "file".
                        using (var zipStream = new ZipInputStream(attachFileStream))
                        {
                            var zipEntry = zipStream.GetNextEntry();
                            if (zipEntry == null || zipEntry.Name != "file")
                            {
                                throw new ApplicationException("Архив должен содержать только один файл с именем file");
                            }
                            // Reading the first entry moved the file position, so it is reset to
                            // copy the whole archive unchanged.
                            attachFileStream.Position = 0;
                            var lastPercentUpdateTime = DateTime.Now;
                            attachFileStream.StreamCopyTo(attachment.Content, 32768, p =>
                            {
                                if ((DateTime.Now - lastPercentUpdateTime).TotalSeconds > 2)
                                {
                                    progress.ReportProgress("{0} : {1} %".SetParams(DateTime.Now.ToLongTimeString(), p));
                                    lastPercentUpdateTime = DateTime.Now;
                                }
                            }, () => IsHalted);
                            // The content is disposed explicitly here, matching the wrapped branch
                            // where ZipOutputStream closes it.
                            attachment.Content.Dispose();
                        }
                    }
                }

                if (IsHalted)
                {
                    return false;
                }

                // ContentType is set only after the attachment content was written in full.
                attachment.ContentType = ContentType.Xml;
            }
            return true;
        }

        /// <summary>
        /// Resolves the main file and its attachments from _documentsPathes and reads the company
        /// and form parameters from the main file's content.
        /// </summary>
        private void FillImportParams(out string ndsFileName, out string ndsFilePath,
            out IEnumerable<string> attachFilePathes, out string companyInn,
            out string companyKpp, out string knd, out string version, out string relayTaxCode)
        {
            // File names that fail to parse are dropped, and of the rest only those with type "NO"
            // and subtype "NDS" are kept.
            var ndsFiles = from d in _documentsPathes
                select XmlTaxFileName.TryParse(Path.GetFileName(d))
                into t where t.IsNotNull() select t
                into t where t.TaxType == "NO" && t.TaxSubtype == "NDS" select t;

            // The query is deferred and is evaluated again by each Count and Single call.
            if (ndsFiles.Count() == 0)
            {
                throw new Exception(Text.ErrNdsGroupImport_NdsNotFound);
            }
            if (ndsFiles.Count() > 1)
            {
                throw new Exception(Text.ErrNdsGroupImport_HasMultipleNds);
            }
            ndsFileName = ndsFiles.Single().ToString();
            // The relay tax code is zero-padded to four digits, so 46 becomes "0046", the form
            // compared with route TaxCode in InnerRun.
            relayTaxCode = ndsFiles.Single().RelayTaxCode.ToString("0000");

            // Out parameters cannot be used inside a lambda, so a local copy is captured.
            var ndsFileNameCopy = ndsFileName;
            // The path is located by suffix, using the parsed name converted back to a string.
            ndsFilePath = _documentsPathes.First(p => p.EndsWith(ndsFileNameCopy));
            attachFilePathes = _documentsPathes.Except(ndsFilePath);
            companyInn = string.Empty;
            companyKpp = string.Empty;
            knd = string.Empty;
            version = string.Empty;
            using (var stream = File.OpenRead(ndsFilePath))
            {
                // Each value is cast with "as string", so a non-string result becomes null.
                companyInn =
                    _searchParamService.GetParamValue(stream, TaxParamNames.CompanyInn) as string;
                companyKpp =
                    _searchParamService.GetParamValue(stream, TaxParamNames.CompanyKpp) as string;
                knd = _searchParamService.GetParamValue(stream, TaxParamNames.Knd) as string;
                version = _searchParamService.GetParamValue(stream, TaxParamNames.TaxVersion) as string;
            }
        }

        /// <summary>
        /// Creates the tax record for the main document from the name and from parameters read from
        /// the file content.
        /// </summary>
        private void CreateNdsTax(IDocument ndsDocument, FileStream ndsFileStream)
        {
            // The earlier content copy left the stream at its end, so it is rewound before
            // parameters are searched.
            ndsFileStream.Position = 0;
            var name = _documentInfoFactory.GetName(ndsDocument);
            ITaxBuilder taxBuilder = ndsDocument.CreateTax().Name(name);
            int year;
            // Year and correction number are set only when their values parse as integers;
            // otherwise the builder keeps them unset.
            if (int.TryParse((string)_searchParamService.GetParamValue(ndsFileStream, TaxParamNames.Year), out year))
            {
                taxBuilder.Year(year);
            }
            int correctionNumber;
            if (int.TryParse((string)_searchParamService.GetParamValue(ndsFileStream, TaxParamNames.CorrectionNumber), out correctionNumber))
            {
                taxBuilder.CorrectionNumber(correctionNumber);
            }
            var documentType = (string)_searchParamService.GetParamValue(ndsFileStream, TaxParamNames.DocumentType);
            // The document type value is passed through unchanged as the period code.
            taxBuilder.Order693PeriodCode(documentType);
            taxBuilder.Build();
        }

        /// <summary>
        /// Delegates sending to a MailSendActivity built from the shared services of this activity.
        /// </summary>
        private void SendDocuments(IProgressReport progress, IConnection targetConnection, List<IDocument> documentsToSend)
        {
            var mailSendActivity = new MailSendActivity(targetConnection, _dalFacade, _logger,
                _uowService, _mailExchangeLockService, _settings,
                _mailClientFactory, _registerSessionService,
                _reportingStatistic, _appState, _eventAggregator,
                _certificateUpdateActivity);
            // The documents must be set before Run, which sends them over targetConnection.
            mailSendActivity.SetDocumentsToSend(documentsToSend);
            mailSendActivity.Run(progress);
        }
    }
}
