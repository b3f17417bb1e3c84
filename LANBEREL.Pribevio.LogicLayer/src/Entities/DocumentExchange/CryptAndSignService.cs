/*
 * Signs the report of a document exchange and packs it into its outgoing transaction. SignAndCrypt
 * stores the exchange in a field that every later step reads. It then picks the exchange's single
 * outgoing main transaction in Created status and that transaction's one report document. A
 * package builder chosen for the document writes the package into the transaction, using the
 * company CEO certificate as signer and a recipient certificate that depends on the document type.
 * Finally a signature record goes on every document of the transaction, the package gets a name
 * and the transaction is set to Packed.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Crypto;
using LANBEREL.Pribevio.LogicLayer.Infrastructure;
using LANBEREL.Pribevio.LogicLayer.Services;
using TORDALOR.UpdateServiceProxy;
using LANBEREL.Pribevio.LogicLayer.Update;
using LANBEREL.UnitOfWork;
using LANBEREL.Resources.Pribevio;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange
{
    public class CryptAndSignService : ICryptAndSignService
    {
        #region Поля
        private readonly IExchangeStatusService _statusService;
        private readonly IPribevioSettingsService _settingsService;
        private readonly IUpdateClientFactory _updateClientFactory;
        private readonly ICryptoService _cryptoService;
        private readonly IPackageBuildFactory _packageBuildFactory;
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Shared state for one SignAndCrypt call: every private step reads it, so
        /// SetDocumentExchange must run before them, and each new call replaces it.
        /// </summary>
        private IDocumentExchange _documentExchange;
        #endregion

        public CryptAndSignService(IExchangeStatusService statusService,
                                   IPribevioSettingsService settingsService,
                                   IUpdateClientFactory updateClientFactory,
                                   ICryptoService cryptoService,
                                   IPackageBuildFactory packageBuildFactory,
                                   ILoggerFacade logger)
        {
            _statusService = statusService;
            _settingsService = settingsService;
            _updateClientFactory = updateClientFactory;
            _cryptoService = cryptoService;
            _packageBuildFactory = packageBuildFactory;
            _logger = logger;
        }

        /// <summary>
        /// Выполнить подпись и шифрование
        /// </summary>
        public bool SignAndCrypt(IDocumentExchange documentExchange, IProgressReport notifier)
        {
            // A missing notifier is replaced by a background reporter, so progress calls below
            // never meet null.
            if (notifier == null)
                notifier = new ProgressReportBackground();

            SetDocumentExchange(documentExchange);

            notifier.ReportProgress("Подписание документа...");
            Sign();

            // The result is always true; any failure in the steps above leaves as an exception
            // instead.
            return true;
        }

        #region Основные методы
        private void SetDocumentExchange(IDocumentExchange documentExchange)
        {
            if (documentExchange == null)
                throw new ArgumentNullException("documentExchange");

            _documentExchange = documentExchange;
        }

        /// <summary>
        /// Each signer certificate becomes one signature entry on the document, with an empty
        /// content stream and the certificate's thumbprint. The Verified flag is true only when
        /// signType is Verified.
        /// </summary>
        private void SaveSiners(X509Certificate2Collection siners, IDocument signedDoc, SignatureType signType)
        {
            bool verified = signType == SignatureType.Verified;

            foreach (var siner in siners)
            {
                signedDoc.AddSignature(new System.IO.MemoryStream(), siner.Thumbprint).Verified = verified;
            }
        }

        // Получить транзакцию для подписи (всегда одну!)
        private void Sign()
        {
            // Order matters: the transaction and its report must be found and checked before the
            // package is built, and the package name and Packed status are set only after building
            // succeeds.
            var tran = GetTransaction();
            var reportDocument = GetReportDocument(tran);

            BuildPackage(tran, reportDocument);

            UpdateTransation(tran, GetPacketName(tran, reportDocument));
        }

        // Собрать пакет по транзакции
        private void BuildPackage(ITransaction tran, IDocument document)
        {
            var siners = GetSiners();
            X509Certificate2Collection reciver = null;

            // Documents of type PostForInfo and PostForStrah are packed for the post server
            // certificate; every other type uses the department certificate.
            if (document.Type != DocumentType.PostForInfo && document.Type != DocumentType.PostForStrah)
            {
                reciver = GetPribevioCert();
            }
            else
            {
                reciver = GetPostServerCert();
            }

            // The builder writes into tran.PackageContent. The signers and recipients are the
            // collections resolved just above.
            _packageBuildFactory.GetBuilderFor(document, _documentExchange)
                .BuildPackage(document.Content, siners, reciver, tran.PackageContent);
            
            // Signature entries go on every document of the transaction, not only the report, and
            // all are marked Verified.
            foreach (var doc in tran.Documents)
                SaveSiners(siners, doc, SignatureType.Verified);
        }

        internal X509Certificate2Collection GetSiners()
        {
            // The signer is always the one CEO certificate of the connection's company; without it
            // no package can be built.
            if (_documentExchange.Connection.Company.CeoCertificate == null)
                throw new Exception(LANBEREL.Resources.Common.Text.CompanyCertNotFound);

            return new X509Certificate2Collection(_documentExchange.Connection.Company.CeoCertificate);
        }

        internal X509Certificate2Collection GetPribevioCert()
        {
            // The certificate is looked up by the thumbprint kept in settings; a failed lookup
            // throws a ServerCertificateErrorException instead of returning an empty collection.
            var storedThumbprint = _settingsService.GetSetting<string>("pribevio:PribevioDepartamentCertificate");
            var certificate = _cryptoService.CertLocator.FindCert(storedThumbprint);

            if (certificate.IsNull())
                throw new ServerCertificateErrorException(Text.ErrEmptyPackagThumbprint);

            return new X509Certificate2Collection(certificate);
        }

        internal X509Certificate2Collection GetPostServerCert()
        {
            // Same lookup as GetPribevioCert, but driven by a different settings key.
            var storedThumbprint = _settingsService.GetSetting<string>("pribevio:PribevioCertificate");
            var certificate = _cryptoService.CertLocator.FindCert(storedThumbprint);

            if (certificate.IsNull())
                throw new ServerCertificateErrorException(Text.ErrEmptyPackagThumbprint);

            return new X509Certificate2Collection(certificate);
        }

        private string GetPacketName(ITransaction tran, IDocument doc)
        {
            // A year of null or 0 both count as missing; PRIBEVIO-4 names need it, and the check runs
            // for every type.
            if (_documentExchange.Year == null || _documentExchange.Year == 0)
                throw new ArgumentNullException("SignManager: _documentExchange.Year");

            string filename = null;

            // GetReportDocument only accepts these four types, so for any document that reaches
            // here one case always matches.
            switch (doc.Type)
            {
                case DocumentType.Pribevio4:
                    if(_documentExchange.Connection.RegNumber == null)
                        throw new ArgumentNullException("SignManager: _documentExchange.Connection.RegNumber");
                    // The quarter goes in as the numeric value of its enum. For example, a quarter
                    // whose value is 3 gives "3", and a missing quarter passes null.
                    filename = PathManager.GetFormattedPribevio4FileName(_documentExchange.Connection.RegNumber, _documentExchange.Year.Value.ToString(),
                        _documentExchange.Quart.HasValue ? ((byte)_documentExchange.Quart).ToString() : null);
                    break;
                case DocumentType.RegistryCustomerInfo:
                    // Registry files get a formatted name derived from the stored file name; the
                    // post types below keep their stored name unchanged.
                    filename = PathManager.GetFormattedRegistryInfoFileName(doc.FileName);
                    break;
                case DocumentType.PostForInfo:
                case DocumentType.PostForStrah:
                    filename = doc.FileName;
                    break;
            }

            return filename;
        }

        private void UpdateTransation(ITransaction tran, string packageName)
        {
            tran.PackageName = packageName;
            //При создании пакета установить флаг верификации подписей в true
            //чтобы в случаем формирования заархивированного пакета подпись
            //на файле .mime не проставлялась
            if(tran.Direction == TransactionDirection.Out)
                tran.IsSignaturesOk = true;
            // The status service records the Packed status for this transaction within the
            // exchange.
            _statusService.UpdateStatus(_documentExchange, tran, TransactionStatus.Packed);
        }
        
        // Получить транзакцию для подписи
        private ITransaction GetTransaction()
        {
            // Only a transaction that is outgoing, of type Main and still in Created status
            // qualifies. StandartExchangesCreator creates its transaction in exactly this state.
            var transactions = _documentExchange.Transactions.Where(t => t.Direction == TransactionDirection.Out && t.Status == TransactionStatus.Created && t.Type == TransactionType.Main);

            // Zero matches or more than one both throw a LogicLayerException, so Single below
            // always finds exactly one.
            Check(transactions.Count() == 1, Text.ErrDocExTransactions, _documentExchange);

            return transactions.Single();
        }

        // Получить документ для подписи
        private IDocument GetReportDocument(ITransaction tran)
        {
            // SingleOrDefault throws if the transaction holds more than one document of these
            // report types; none gives null, which the next check turns into a
            // LogicLayerException.
            var doc = tran.Documents.SingleOrDefault(d => (d.Type == DocumentType.Pribevio4
                || d.Type == DocumentType.RegistryCustomerInfo
                || d.Type == DocumentType.PostForInfo || d.Type == DocumentType.PostForStrah));
            Check(doc != null, "У документооборота (Дата создания={0},Год={1},Период={2}) не найден файл отчёта.", _documentExchange);
            // This check runs only after the null check above has passed, so doc is known to exist
            // when its Content is read.
            Check(doc.Content != null, "Для документооборота (Дата создания={0},Год={1},Период={2}) не удалось найти содержимое для файла отчёта.", _documentExchange);

            return doc;
        }

        // Генерить исключение, если условие не выполняется
        private void Check(bool condition, string message, IDocumentExchange documentExchange)
        {
            // The exception carries the exchange's local creation date, year and quarter along
            // with the message.
            if (!condition)
                throw new LogicLayerException(message, documentExchange.CreateDateLocal, documentExchange.Year, documentExchange.Quart);
        }
        #endregion
    }
}
