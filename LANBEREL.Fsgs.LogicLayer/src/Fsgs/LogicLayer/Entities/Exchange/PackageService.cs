/*
 * Builds an outgoing exchange package for one transaction and stores it. PackExchange picks the
 * transaction and builds package parameters with GetParams. It adds the report document and its
 * attachments to a PackageFacade, each with a signature, and adds a receipt confirmation for
 * confirm and notification transactions. It then writes the package as a zip into the transaction,
 * saves the package's special files back as documents with their signatures, and finally marks the
 * transaction Packed. GetParams sets sender and recipient roles, identifiers and certificate
 * thumbprints, swapping them when the department is the sender, and adds letter or report data by
 * transaction type.
 */
namespace LANBEREL.Fsgs.LogicLayer.Entities.Exchange
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Collections.Generic;
    using System.Security.Cryptography.X509Certificates;
    using TORDALOR.FSGS.LogicLayer;
    using TORDALOR.FSGS.LogicLayer.Infrastructure;
    using TORDALOR.FSGS.DAL.Enums;
    using LANBEREL.FSGS.DAL.Enums;
    using LANBEREL.Fsgs.DAL.Entities;
    using LANBEREL.Fsgs.DAL.Enums;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using LANBEREL.Fsgs.LogicLayer.Services;
    using LANBEREL.Fsgs.Repository;
    using LANBEREL.Fsgs.Repository.Enums;
    using LANBEREL.Fsgs.Repository.Infrastructure;
    using LANBEREL.Fsgs.Repository.Packaging;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Fsgs.LogicLayer.Infrastructure.Managers;
    using LANBEREL.Fsgs.DAL.Facade;
    using LANBEREL.Fsgs.DAL.Builders;
    using LANBEREL.Utility.Crypto;
    using LANBEREL.UnitOfWork;

    public class PackageService : IPackageService
    {
        protected IExchangeStatusService _statusService;
        protected IFsgsDalFacade _dalFacade;
        protected ICryptoService _cryptoService;
        protected IFsgsSettingsService _settings;
        protected IExchangeConfiguration _exchangeConfig;

        public PackageService(
            IExchangeConfiguration exchangeConfig,
            IFsgsSettingsService settings,
            ICryptoService cryptoService,
            IExchangeStatusService statusService,
            IFsgsDalFacade dalFacade)
        {
            _exchangeConfig = exchangeConfig;
            _settings = settings;
            _cryptoService = cryptoService;
            _statusService = statusService;
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// With no transaction given, the transaction whose type the configuration names as first
        /// for this exchange is used. Only the first document of the transaction is packed,
        /// together with its attachments; a transaction without documents still gets a package.
        /// Special files come from the package that SavePackageIntoStore builds, so they are saved
        /// after it, and the status becomes Packed only after everything is stored.
        /// </summary>
        public void PackExchange(
            ITransaction transaction,
            IDocumentExchange exchange,
            Package incomingPackage)
        {
            var currentTran = transaction;
            if (currentTran.IsNull())
            {
                var firstTranType = _exchangeConfig.FirstTransactionType(exchange);
                currentTran = exchange.Transactions.FirstOrDefault(t => t.Type == firstTranType);
            }
            var packageFacade = new PackageFacade(GetParams(exchange, currentTran));
            var docs = new List<IDocument>();
            var reportDoc = currentTran.Documents.FirstOrDefault();
            if (reportDoc.IsNotNull())
            {
                docs.Add(reportDoc);
                docs.AddRange(reportDoc.Attachments);
            }
            foreach (var doc in docs)
            {
                CreatePackageFileWithSignature(packageFacade, exchange.Connection, doc);
            }
            CreateReceiveNotificationIfNeeded(exchange.Connection, currentTran, packageFacade, incomingPackage);
            var exchPackage = SavePackageIntoStore(exchange, currentTran, packageFacade);
            SaveSpecialFiles(exchange.Connection, currentTran, exchPackage);

            _statusService.UpdateStatus(currentTran, exchange, TransactionStatus.Packed);
        }

        /// <summary>
        /// Packs the exchange's first transaction. With no incoming package, this fails if that
        /// transaction is a confirm or notification.
        /// </summary>
        public void PackExchange(IDocumentExchange exchange)
        {
            PackExchange(null, exchange, null);
        }

        /// <summary>
        /// Each special file of the built package becomes a new document on the transaction, and
        /// its signature files become Fsgs signatures on that document.
        /// </summary>
        private void SaveSpecialFiles(
            IConnection connection,
            ITransaction transaction,
            Package package)
        {
            var specFiles = package.GetSpecialFiles();
            foreach (var packFile in specFiles)
            {
                var createdDoc = SaveDocument(connection, transaction, packFile);
                SaveSignatures(packFile, createdDoc, connection);
            }
        }

        /// <summary>
        /// The package file ID is kept as InDocFlowId and the description comes from the document
        /// type's FriendlyName. The content is replaced by the file's original content and rewound
        /// so that later readers start at 0.
        /// </summary>
        private IDocument SaveDocument(IConnection connection,
            ITransaction transaction, PackageFile packageFile)
        {
            var doc = _dalFacade.Repositories.DocumentRepository.CreateNew().ForConnection(connection).Done();
            doc.Type = packageFile.DocumentType;
            doc.ContentType = packageFile.ContentType;
            doc.FileName = packageFile.Name;
            doc.Description = packageFile.DocumentType.FriendlyName();
            doc.InDocFlowId = packageFile.ID;
            doc.ClearContent();
            doc.Content.WriteData(packageFile.TryGetOriginalContent());
            doc.Content.Position = 0;
            transaction.AddDocument(doc);
            return doc;
        }

        /// <summary>
        /// Each signature is recorded under the company CEO certificate thumbprint with the
        /// signature file name as its note. Its content is cleared, filled from the file and
        /// rewound.
        /// </summary>
        private void SaveSignatures(PackageFile packageFile, IDocument doc, IConnection connection)
        {
            foreach (var signFile in packageFile.Signatures)
            {
                var dbSign = doc.AddSignature(new MemoryStream(), connection.Company.CeoCertificate.Thumbprint);
                dbSign.Type = SignatureType.Fsgs;
                dbSign.Note = signFile.Name;
                dbSign.ClearContent();
                dbSign.Content.WriteData(signFile.Content);
                dbSign.Content.Position = 0;
            }
        }

        /// <summary>
        /// A new UUID goes into the package name, which becomes both Subject and PackageName. The
        /// transaction's zip content is cleared before saving and rewound afterwards. The exchange
        /// then takes its ExchangeID from the package.
        /// </summary>
        private Package SavePackageIntoStore(
            IDocumentExchange exchange,
            ITransaction transaction,
            PackageFacade packageFacade)
        {
            var exchPackNames = packageFacade.GetPackageName(Utils.GenerateNewUuid());
            var exchPackage = packageFacade.GetPackage();
            transaction.ClearZipContent();
            exchPackage.SaveZip(transaction.ZipContent);
            transaction.ZipContent.Position = 0;
            transaction.Subject = transaction.PackageName = exchPackNames;
            exchange.ExchangeID = exchPackage.ExchangeID;
            return exchPackage;
        }

        /// <summary>
        /// Only confirm and notification transactions get a receipt confirmation, and those require
        /// the incoming package it refers to; other types return unchanged. The confirmation
        /// carries the company full name, the OKPO, and the department's name and registration
        /// number.
        /// </summary>
        private void CreateReceiveNotificationIfNeeded(IConnection connection,
            ITransaction transaction, PackageFacade packageFacade, Package incomingPackage)
        {
            if (transaction.Type != TransactionType.Confirm &&
                transaction.Type != TransactionType.Notification)
            {
                return;
            }
            if (incomingPackage == null)
            {
                throw new LogicLayerException(
                    "Невозможно сформировать извещение о получении, т.к. не задан входящий пакет.");
            }
            packageFacade.AddReceiveConfirm(
                connection.Company.CompanyFullName,
                connection.Okpo,
                connection.Department.Name,
                connection.Department.RegNumber,
                incomingPackage);
        }

        /// <summary>
        /// Position is reset before AddDocument so the whole content is read no matter where
        /// earlier code left it.
        /// </summary>
        private PackageFile CreatePackageFile(PackageFacade packageFacade, IDocument doc)
        {
            doc.Content.Position = 0;
            var packFile = packageFacade.AddDocument(
                doc.Content, doc.FileName, doc.ContentType, doc.Type);
            doc.Content.Position = 0; // надёжнее переустановить позицию, чтобы не волноваться
            // Сохраняем идентификатор в базу для последующей передачи служебного подтверждения
            doc.InDocFlowId = packFile.ID;
            return packFile;
        }

        /// <summary>
        /// Asks the facade for the signature of the given package file and records it on the
        /// document under the CEO certificate thumbprint, noted with the signature file name.
        /// </summary>
        private void CreatePackageSignature(PackageFacade packageFacade, IConnection connection,
            IDocument doc, PackageFile packageFile)
        {
            SignatureFile fileSign = packageFacade.AddSign(packageFile);

            // Сохраняем подпись в базу
            var dbSign = doc.AddSignature(new MemoryStream(), connection.Company.CeoCertificate.Thumbprint);
            dbSign.Type = SignatureType.Fsgs;
            dbSign.Note = fileSign.Name;
            dbSign.Content.WriteData(fileSign.Content);
            dbSign.Content.Position = 0;
        }

        /// <summary>
        /// The file must be added first because the signature is made for the package file it
        /// returns.
        /// </summary>
        private void CreatePackageFileWithSignature(PackageFacade packageFacade, IConnection connection, IDocument doc)
        {
            var packFile = CreatePackageFile(packageFacade, doc);
            CreatePackageSignature(packageFacade, connection, doc, packFile);
        }

        /// <summary>
        /// A confirm or notification transaction inverts the direction: the department sends and
        /// the respondent receives; otherwise the respondent sends to the department. An inverted
        /// package takes the first department or server thumbprint as SenderCertThumbprint and the
        /// CEO thumbprint as the only recipient thumbprint. A normal one does the opposite and
        /// lists every department or server thumbprint.
        /// </summary>
        private PackageBuilderParams GetParams(
            IDocumentExchange exchange, ITransaction transaction)
        {
            var connection = exchange.Connection;
            var department = connection.Department;
            var param = new PackageBuilderParams();
            param.IsInvertSenderRicepient = transaction.Type == TransactionType.Confirm
                    || transaction.Type == TransactionType.Notification;
            param.ExchangeType = exchange.Type;
            param.DocumentExchangeID = exchange.ExchangeID;
            param.TransactionType = transaction.Type;
            param.FsgsTimeZone = department.TimeZone;
            param.SenderSystem = _settings.GetSetting<string>("fsgs:FsgsServerName");
            param.CryptoService = _cryptoService;
            param.SenderRole = param.IsInvertSenderRicepient ? ParticipantRole.FsgsDepartment : ParticipantRole.Respondent;
            param.SenderIdentificator = param.IsInvertSenderRicepient ?
                connection.Department.RegNumber : GetRespondentIdentificator(connection);
            param.SenderDivisionIdentificator = param.IsInvertSenderRicepient
                ? connection.DepartmentDivisionCode.NullIfEmpty() : null;
            // In ToDepartment crypt mode the department's certificate thumbprints are used;
            // otherwise the single thumbprint from the "inf:SosServerThumbprint" setting is used.
            var crtTpStrings = connection.CryptMode == LANBEREL.Repository.Enums.CryptMode.ToDepartment
                ? connection.Department.GetCertThumbprints().ToArray()
                : new string[] { _settings.GetSetting<string>("inf:SosServerThumbprint") };
            // A company without a CEO certificate fails here for every transaction type, before
            // any recipient fields are set.
            if (connection.Company.CeoCertificate.IsNotNull())
            {
                param.SenderCertThumbprint = param.IsInvertSenderRicepient
                 ? crtTpStrings.First()
                 : connection.Company.CeoCertificate.Thumbprint;
            }
            else
            {
                throw new Exception(Resources.Common.Text.CompanyCertNotFound);
            }
            param.RecipientRole = param.IsInvertSenderRicepient ? ParticipantRole.Respondent : ParticipantRole.FsgsDepartment;
            param.RecipientIdentificator = param.IsInvertSenderRicepient
                ? GetRespondentIdentificator(connection) : connection.Department.RegNumber;
            param.RecipientCertThumbprints = param.IsInvertSenderRicepient
                ? new List<string> { connection.Company.CeoCertificate.Thumbprint }
                : crtTpStrings.ToList();
            param.RecipientDivisionIdentificator = param.IsInvertSenderRicepient ? null
                : connection.DepartmentDivisionCode.NullIfEmpty();

            // Если это письмо, то заполняем элементы письма
            FillLetterDataIfNeeded(exchange, param);

            FillReportDataIfNeeded(exchange, transaction, param);

            return param;
        }

        /// <summary>
        /// Joins the "fsgs:FsgsServerName" setting and the connection's OKPO with a dot; for
        /// example, server "srv" and OKPO "123" give "srv.123".
        /// </summary>
        private string GetRespondentIdentificator(IConnection connection)
        {
            return string.Format(
                "{0}.{1}",
                _settings.GetSetting<string>("fsgs:FsgsServerName"),
                connection.Okpo);
        }

        /// <summary>
        /// Letter fields are only filled for Letter transactions, and only the attributes the
        /// exchange has.
        /// </summary>
        private void FillLetterDataIfNeeded(IDocumentExchange exchange, PackageBuilderParams param)
        {
            if (param.TransactionType != TransactionType.Letter)
            {
                return;
            }
            if (exchange.HasAttribute(AttributeType.LetterSubject))
            {
                param.LetterSubject = exchange.GetAttributeValue(AttributeType.LetterSubject);
            }
            if (exchange.HasAttribute(AttributeType.LetterCategory))
            {
                param.LetterCategory = exchange.GetAttributeValue(AttributeType.LetterCategory);
            }
            if (exchange.HasAttribute(AttributeType.LetterResponseTo))
            {
                param.LetterResponseTo = exchange.GetAttributeValue(AttributeType.LetterResponseTo);
            }
        }

        /// <summary>
        /// A Report transaction without the expected report document throws, so it cannot be
        /// packed.
        /// </summary>
        private void FillReportDataIfNeeded(
            IDocumentExchange exchange, ITransaction transaction, PackageBuilderParams param)
        {
            // Report info is only needed for the report transaction; a balance declaration reads the
            // accountant XML, otherwise the statistical report.
            if (param.TransactionType != TransactionType.Report)
            {
                return;
            }
            if (exchange.Attributes.Any(a => a.Type == AttributeType.AccountantReport))
            {
                var rp = transaction.Documents.FirstOrDefault(d => d.Type == DocumentType.AccountantReport);
                if (rp == null)
                {
                    throw new LogicLayerException("Not found report document.");
                }
                param.ReportInfo = GetAccountantReportInfo(rp);
            }
            else
            {
                var rp = transaction.Documents.FirstOrDefault(d => d.Type == DocumentType.Report);
                if (rp == null)
                {
                    throw new LogicLayerException("Not found report document.");
                }
                param.ReportInfo = GetStatisticalReportInfo(exchange.Connection, rp);
            }
        }

        /// <summary>
        /// Gets the report info from the document's file name and content through a
        /// StatisticalReportManager for this connection.
        /// </summary>
        private ReportInfo GetStatisticalReportInfo(IConnection connection, IDocument report)
        {
            return new StatisticalReportManager(connection)
                .GetReportInfo(report.FileName, report.Content);
        }

        private ReportInfo GetAccountantReportInfo(IDocument report)
        {
            return new AccountantReportManager()
                .BuildInfo(report);
        }
    }
}
