/*
 * Single transport-layer entry point. It creates and checks detached signatures, builds and checks
 * signature file names, encrypts documents by picking a packager per document, writes ZIP
 * packages, and runs incoming messages through a new ClientDispatcher. The constructor creates one
 * SignatureChecker and one PackagerFactory from the injected services and keeps them for the
 * facade's lifetime. The checker is shared by CheckSign and every dispatcher.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Tax.RepositoryXml;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tax.Transport.Processing;
using LANBEREL.Tax.Transport.Signature;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Services;

namespace LANBEREL.Tax.Transport
{
    /// <summary>
    /// Единая точка входа транспортного уровня: подпись и проверка подписей, имена файлов подписей,
    /// шифрование (упаковка) документов, сборка пакета и обработка входящих сообщений.
    /// </summary>
    public class TransitionFacade : ITransportLayerFacade
    {
        /// <summary>
        /// Расширение файлов подписей.
        /// </summary>
        private const string SignatureFileExtension = ".sgn";

        /// <summary>
        /// Часть имени файла подписи приложения описи перед идентификатором подписи.
        /// </summary>
        private const string InventorySignatureMark = "_SGN_";

        private readonly ITaxDalFacade _dalFacade;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxSettingsService _settings;
        private readonly IVariableResources _variableResources;
        private readonly ISearchParamEngineService _searchService;
        private readonly ITaxReportingStatisticRepository _reportingStatistic;
        private readonly IProcurationService _procurationService;
        private readonly IWindowsIdentifyService _identityService;
        private readonly IUserHistoryService _userHistoryService;
        private readonly ISignatureChecker _signatureChecker;
        private readonly PackagerFactory _packagerFactory;

        public TransitionFacade(ITaxDalFacade dalFacade, ITaxUoWService uowService, ITaxSettingsService settings,
            IVariableResources variableResources, ISearchParamEngineService searchService,
            ITaxReportingStatisticRepository reportingStatistic, IProcurationService procurationService,
            IWindowsIdentifyService identityService, IUserHistoryService userHistoryService,
            ICertificateCheckerFactory certificateCheckerFactory, IFormSchemasFacade formSchemasFacade,
            IPdfAService pdfAService, ICryptoService cryptoService,
            IChooseExchangePackageContentType chooseExchangePackageContent)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _settings = settings;
            _variableResources = variableResources;
            _searchService = searchService;
            _reportingStatistic = reportingStatistic;
            _procurationService = procurationService;
            _identityService = identityService;
            _userHistoryService = userHistoryService;
            // One checker is created here and reused both for CheckSign and for every dispatcher
            // built in ProcessMessage.
            _signatureChecker = new SignatureChecker(certificateCheckerFactory);
            // The factory owns the form, PDF/A, crypto and content-type services; the facade
            // itself does not keep them.
            _packagerFactory = new PackagerFactory(dalFacade, settings, searchService, formSchemasFacade, pdfAService,
                cryptoService, chooseExchangePackageContent);
        }

        #region Подписи

        public byte[] CreateSign(IDocument document, X509Certificate2 cert)
        {
            document.NotNull("document");
            return Sign(document.Content, cert);
        }

        public byte[] CreateSign(IAttachment attachment, X509Certificate2 cert)
        {
            attachment.NotNull("attachment");
            return Sign(attachment.Content, cert);
        }

        /// <summary>
        /// Итог проверки записывается в саму подпись (IsValid, ErrorDescription).
        /// </summary>
        public void CheckSign(ISignature sign, Stream signContent)
        {
            // The result is stored on sign itself, not returned.
            _signatureChecker.Check(sign, signContent);
        }

        /// <summary>
        /// Открепленная подпись всего содержимого, с сертификатом подписанта, как у файлов подписей пакета.
        /// </summary>
        private static byte[] Sign(Stream content, X509Certificate2 cert)
        {
            content.NotNull("content");
            try
            {
                // The signature gets a freshly generated file name. Its bytes are copied out as an
                // array before the using block disposes it.
                using (var signature = SignatureFile.Create(PackageFile.NewName(), content, cert))
                    return signature.ContentAsArray;
            }
            finally
            {
                // The content is always rewound, even when signing throws, so the caller can read
                // it again. This requires a seekable stream.
                content.Position = 0;
            }
        }

        #endregion

        #region Имена файлов подписей

        /// <summary>
        /// Имя файла подписи - полное имя документа с расширением подписи.
        /// </summary>
        public string CreateSignatureFileNameBy(string documentFileName)
        {
            documentFileName.NotNullEmpty("documentFileName");
            // For example "report.xml" gives "report.xml.sgn".
            return documentFileName + SignatureFileExtension;
        }

        public bool IsCorrectSignatureFileName(string signatureFileName)
        {
            // The name must be longer than the extension, so ".sgn" alone is rejected. The check
            // ignores case, so "A.SGN" is accepted.
            return !string.IsNullOrEmpty(signatureFileName)
                   && signatureFileName.Length > SignatureFileExtension.Length
                   && signatureFileName.EndsWith(SignatureFileExtension, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Имя вида "&lt;имя документа без расширения&gt;_SGN_&lt;идентификатор подписи&gt;.sgn".
        /// </summary>
        public string CreateSignFileNameForInventoryAttach(string documentFileName, Guid signatureIdentifier)
        {
            documentFileName.NotNullEmpty("documentFileName");
            // Any directory and the last extension are dropped, and the Guid is written in its
            // default hyphenated form. For example "opis.xml" gives "opis_SGN_<guid>.sgn".
            return Path.GetFileNameWithoutExtension(documentFileName) + InventorySignatureMark + signatureIdentifier + SignatureFileExtension;
        }

        public bool IsCorrectSignFileNameForInventoryAttach(string signatureFileName, string documentFileName, Guid signatureIdentifier)
        {
            // The check rebuilds the expected name and compares it without regard to case.
            return string.Equals(signatureFileName, CreateSignFileNameForInventoryAttach(documentFileName, signatureIdentifier),
                StringComparison.OrdinalIgnoreCase);
        }

        public string GetSigantureFileExtension()
        {
            return SignatureFileExtension;
        }

        #endregion

        #region Пакеты

        /// <summary>
        /// Шифрует документ для отправки: упаковщик по виду документа собирает из него сообщение.
        /// </summary>
        public void CryptDocument(IConnection connection, IDocument document)
        {
            // The factory chooses a packager for this particular document, and that packager's
            // Package does the building and saving.
            _packagerFactory.CreatePackager(document).Package(connection, document);
        }

        /// <summary>
        /// Собирает ZIP-архив из файлов под их именами и пишет его в outStream.
        /// </summary>
        public void CreatePackage(Dictionary<string, Func<Stream>> file, Stream outStream = null)
        {
            file.NotNull("file");
            outStream.NotNull("outStream");

            using (var package = new Package())
            {
                foreach (var item in file)
                {
                    // Each stream factory is called once, while the package is being filled.
                    // Seekable streams are rewound so the package reads them from the start.
                    var content = item.Value();
                    if (content.CanSeek)
                        content.Position = 0;
                    package.AddFile(new PackageFile(item.Key, content));
                }
                package.Write(outStream);
            }
        }

        /// <summary>
        /// Обрабатывает входящее сообщение диспетчером клиентской части.
        /// </summary>
        public ProcessMessageResult ProcessMessage(IConnection connection, IMessage message)
        {
            // A new dispatcher is created for every message. It receives this facade so that
            // actions can call back into the transport layer.
            var dispatcher = new ClientDispatcher(connection, _settings, _dalFacade, _uowService, _variableResources,
                _signatureChecker, _searchService, _reportingStatistic, this, _procurationService, _identityService,
                _userHistoryService);
            return dispatcher.Dispatch(message);
        }

        public bool IsDocumentSendInDeclarationExchange(IDocument document)
        {
            return _packagerFactory.IsDocumentSendInDeclarationExchange(document);
        }

        public bool IsDocumentSendInProvisionOfCertainDocuments(IDocument document)
        {
            return _packagerFactory.IsDocumentSendInProvisionOfCertainDocuments(document);
        }

        #endregion

        /// <summary>
        /// Тема письма: заданная в документе, а если её нет - из описания письма в распакованном
        /// пакете сообщения, с которым пришел документ. Пустая строка, если темы нет.
        /// </summary>
        public string GetLetterTheme(IDocument letterDocument)
        {
            letterDocument.NotNull("letterDocument");
            // A theme stored on the document wins, and the package is not opened.
            if (!string.IsNullOrEmpty(letterDocument.Theme))
                return letterDocument.Theme;

            var content = letterDocument.RelatedMessage == null ? null : letterDocument.RelatedMessage.ArchivedContent;
            // With no related message or empty archived content the result is an empty string, not
            // null.
            if (content == null || content.Length == 0)
                return string.Empty;

            using (var package = new Package())
            {
                // The stream is rewound before reading, since it may be left at its end. It is
                // rewound again afterwards so later readers start at the beginning.
                content.Position = 0;
                package.Read(content);
                content.Position = 0;

                var description = package.GetLetterDescriptionFile();
                // An empty string is returned both when the package has no letter description and
                // when the description has a null subject.
                return description == null ? string.Empty : description.To<LetterDescriptionXml>().Subject ?? string.Empty;
            }
        }
    }
}
