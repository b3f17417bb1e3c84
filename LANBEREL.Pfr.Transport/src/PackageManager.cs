using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Resources;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.DocFlow.Enums;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.CommonTypes;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Helpers;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using StreamExtensions = LANBEREL.Utility.Extensions.StreamExtensions;

namespace LANBEREL.Pfr.Transport
{
    /// <summary>
    /// Формирует транспортные пакеты для документооборота с ПФР
    /// </summary>
    public abstract class PackageManager
    {
        #region Конструкторы

        /// <summary>
        /// Formatted with registration number, receiving department code and a lowercase
        /// 32-character GUID, e.g. "{reg}_{pfrCode}_{guid}.zip", so two packages for the same pair
        /// never share a name.
        /// </summary>
        public const string PackageNameTemplate = "{0}_{1}_{2}.zip";
        protected readonly IConnection _connection;
        protected readonly ITransaction _mainTransaction;
        protected readonly ICryptoService _cryptoService;
        protected readonly IPackageFactory _packageFactory;
        protected readonly IDocumentExchange _documentExchange;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainTransaction"></param>
        /// <param name="docEx"></param>
        /// <param name="connection"></param>
        /// <param name="cryptoService"></param>
        /// <param name="packageFactory"></param>
        protected PackageManager(
            ITransaction mainTransaction,
            IDocumentExchange docEx,
            IConnection connection,
            ICryptoService cryptoService,
            IPackageFactory packageFactory)
        {
            _documentExchange = docEx;
            _connection = connection;
            _cryptoService = cryptoService;
            _mainTransaction = mainTransaction;
            _packageFactory = packageFactory;
        }

        /// <summary>
        /// Формирует категорию письма для указанной транзакции
        /// </summary>
        /// <param name="responseExchangeID"></param>
        /// <returns></returns>
        // ReSharper disable once NotNullOrRequiredMemberIsNotInitialized
        protected abstract PFRLetterKind GetLetterCategory(string responseExchangeID);

        #endregion

        #region Пакетирование

        /// <summary>
        /// Формирует пакет транспортных сообщений
        /// </summary>
        /// <param name="signerRole">Роль, с которой выполняется подписание</param>
        /// <param name="signerThumbprint"> </param>
        /// <param name="responseTo"> </param>
        /// <param name="additionalInfo"> </param>
        /// <param name="storeOnlyHashOfOriginalData">включить в пакет только хэши от оригинального содержимого файла</param>
        private void DoBuildPackage(SignerRole signerRole, string signerThumbprint, string responseTo, IDictionary<AdditionalDocFlowParams, object> additionalInfo, bool storeOnlyHashOfOriginalData)
        {
            var mySignerRole = signerRole;
            var mySignerThumbprint = signerThumbprint;
            // The remote department must be present in additionalInfo; it is cast and dereferenced
            // at once, so a missing or wrong-typed entry fails here before any package work
            // starts.
            var remotePfrDep = (IPFRDepartment)additionalInfo.GetValueWithKey(AdditionalDocFlowParams.PFRDepartment);

            var exchangeType = _documentExchange.Type;

            // NoEmptyTag is static, so this setting is shared by every builder in the process and
            // stays as the last package set it.
            PackageBuilder.NoEmptyTag = IsNoEmptyTagOn((int)remotePfrDep.PFRMode);

            // Legal entities (UL) are described with the OKPO code from additionalInfo and the
            // company title; any other taxpayer type is described by personal name, and no OKPO
            // entry is read.
            var company = _connection.Company.TaxpayerType == LANBEREL.Repository.Enums.TaxpayerTypeEnum.Organization ? 
                PfrCompanyInfo.GetOrgCompany(
                    _connection.Company.InnString,
                    (string) additionalInfo[AdditionalDocFlowParams.MainKPP],
                    _connection.RegistrationNumber,
                    _connection.Company.Title
                    ) :

                PfrCompanyInfo.GetIP(
                    _connection.Company.InnString,
                    _connection.RegistrationNumber,
                    _connection.Company.FirstName,
                    _connection.Company.LastName,
                    _connection.Company.MiddleName
                    );

            // The sender role passed here is PFR and the insurer is passed as the last role; the
            // builder receives the package version of the connection's main department, not of the
            // remote one.
            IPackageBuilder packageBuilder = _packageFactory.GetBuilder(
                    exchangeType,                                               //ExchangeType
                    _mainTransaction.Type,                                      //TransactionType
                    company,                                                    //Страхователь
                    ParticipantRole.PFR,                                        //Sender
                    remotePfrDep.PFRCode,                                       //Receiver
                    ParticipantRole.Abonent,
                    remotePfrDep.TimeZone,
                    _connection.MainPfrDepartment.PackageVersion,                                      //Версия пакета
                    Constants.DefaultSenderSystemName
                );

            // The first thumbprint is the encryption certificate; every other thumbprint goes to
            // ExtraPFRCertThumbprints. First() throws if the sequence is empty, so at least one
            // certificate is required.
            var targetThumbprints = (IEnumerable<string>)additionalInfo.GetValueWithKey(AdditionalDocFlowParams.TargetCErtificatesThumbprints);
            var cryptThumbprint = targetThumbprints.First();
            packageBuilder.ExtraPFRCertThumbprints.AddRange(targetThumbprints.Except(new[] {cryptThumbprint}));

            foreach (var mtd in _mainTransaction.Documents)
            {
                // Each document gets its in-package ID written back so later processing can match
                // stored documents to package entries.
                IPackageFile packageFile = AddDocToPackage(mtd, packageBuilder, cryptThumbprint, storeOnlyHashOfOriginalData, signerRole, signerThumbprint);
                //Идентификатор файла в пакете
                mtd.InPackageID = packageFile.ID;
            }

            // The description and spec documents are added only after all documents, so they can
            // list every file already in the package.
            packageBuilder.AddDescriptionAndSpecDocuments(mySignerRole, mySignerThumbprint, cryptThumbprint, _mainTransaction.Subject, responseTo, GetLetterCategory(responseTo));
            // ExchangeID is read only after the description is added, so the exchange record takes
            // the identifier the finished package carries.
            _documentExchange.ExchangeID = packageBuilder.Package.ExchangeID;

            using (Stream docContentStream = packageBuilder.Package.GetStream())
            {
                docContentStream.StreamCopyTo(_mainTransaction.ZipContent);
            }
            // Rewound so readers of ZipContent start at the beginning rather than at the end left
            // by the copy.
            _mainTransaction.ZipContent.Position = 0;
            _mainTransaction.ZipContentName = PackageNameTemplate.SetParams(
                _connection.RegistrationNumber,
                remotePfrDep.PFRCode,
                Guid.NewGuid().ToString("N").ToLower());
                
        }

        protected virtual IPackageFile AddDocToPackage(IDocument doc, IPackageBuilder packageBuilder, string cryptThumbprint, bool storeOnlyHashOfOriginalData, SignerRole signerRole, string signerThumbprint)
        {
            var docType = doc.ExchangeDocType;
            // Rewound because the content stream may have been read before; AddDocument has to
            // read it from the start.
            doc.Content.Position = 0;
            var packageFile = (PackageFile)packageBuilder.AddDocument(
                doc.Content,
                true,
                doc.FileName,
                DocumentTypeClass.GetDocumentTypeContent(docType, doc.FileName),
                docType,
                doc.DocumentType,
                true,
                true,
                cryptThumbprint,
                storeOnlyHashOfOriginalData);

            // A signature of type PFRRepresentative marks the document as double-signed; that signature is not
            // re-signed but passed as the second signature.
            var exAsDoubleSigned = doc.Signatures.Any(s => s.Type == SignerRole.PFRRepresentative);

            foreach (var signature in doc.Signatures.Where(s => s.Type != SignerRole.PFRRepresentative))
            {
                // For PreRetirementRequest exchanges a signature with no role takes the signer's role, so
                // the package never carries a None role there.
                if (_documentExchange.Type == ExchangeType.PreRetirementRequest &&
                    signature.Type == SignerRole.Unknown)
                {
                    signature.Type = signerRole;
                }

                // Every non-PFRRepresentative signature is stamped with the current signer thumbprint, replacing
                // whatever thumbprint it had.
                signature.CertThumbprint = signerThumbprint;

                // In the double-signed case only the first non-PFRRepresentative signature is used, then the
                // loop stops, and the signature content is not written back.
                if (exAsDoubleSigned)
                {
                    var extAsSignature = doc.Signatures.First(s => s.Type == SignerRole.PFRRepresentative);
                    packageFile.AddDoubleSign(signature.CertThumbprint, signature.Type, doc.Content.ReadAllBytes(), extAsSignature.Content.ReadAllBytes());
                    break;
                }
                // The new signature is copied into the stored signature content and rewound so the
                // document keeps the signature sent in the package.
                packageFile.AddSign(signature.CertThumbprint, signature.Type).Content.AsStream().StreamCopyTo(signature.Content);
                signature.Content.Position = 0;
            }
            return packageFile;
        }

        /// <summary>
        /// Формирует транспортный пакет
        /// </summary>
        /// <param name="signerRole">Роль, с которой выполняется подписание</param>
        /// <param name="signerThumbprint"> </param>
        /// <param name="responseTo"> </param>
        /// <param name="additionalInfo"> </param>
        /// <param name="storeOnlyHashOfOriginalData">включить в пакет только хэши от оригинального содержимого файла</param>
        public void BuildPacket(SignerRole signerRole, string signerThumbprint, string responseTo, IDictionary<AdditionalDocFlowParams, object> additionalInfo, bool storeOnlyHashOfOriginalData = false)
        {
            DoBuildPackage(signerRole, signerThumbprint, responseTo, additionalInfo, storeOnlyHashOfOriginalData);
        }
        #endregion

        /// <summary>
        /// EDO exchanges always get the EDO manager; otherwise a letter manager is chosen only when
        /// additionalInfo carries a PFRLetterKind of a letter category, and every other case falls
        /// back to the common manager.
        /// </summary>
        public static PackageManager CreateManager(
            ITransaction mainTransaction,
            IDocumentExchange docEx,
            IConnection connection,
            ICryptoService cryptoService,
            IPackageFactory packageFactory,
            IDictionary<AdditionalDocFlowParams, object> additionalInfo,
            IPfrDalFacade dalFacade)
        {
            if (docEx.Type == ExchangeType.EDO)
                return new EDOPackageManager(mainTransaction, docEx, connection, cryptoService, packageFactory);

            if (additionalInfo.IsNull())
                return new CommonPackageManager(mainTransaction, docEx, connection, cryptoService, packageFactory, dalFacade);

            //определяем необходлимость создания специализированного менеджера
            var letterKind = additionalInfo.GetValueWithKey(AdditionalDocFlowParams.PFRLetterKind);

            // A missing entry or a value of another type is treated as a plain, non-letter
            // exchange.
            if (letterKind.IsNull() || !(letterKind is PFRLetterKind))
                return new CommonPackageManager(mainTransaction, docEx, connection, cryptoService, packageFactory, dalFacade);

            var lk = (PFRLetterKind)letterKind;

            switch (lk)
            {
                case PFRLetterKind.LayotEDV:
                case PFRLetterKind.ConcessionalProfessions:
                case PFRLetterKind.PensionAssignment:
                case PFRLetterKind.RetroConvertion:
                case PFRLetterKind.PfrMailing:
                case PFRLetterKind.WorkerStateRequest:
                    return new LetterPackageManager(mainTransaction, docEx, connection, cryptoService, packageFactory, lk);
                default:
                    return new CommonPackageManager(mainTransaction, docEx, connection, cryptoService, packageFactory, dalFacade);
            }
        }

        /// <summary>
        /// Вычисляет имя файла в файловой системе для элемента пакета.
        /// В настоящий момент прилагаемый данный ОСП файл с именем "!description.xml" либо перезаписывает первоначальное описание пакета (файл !description.xml)
        /// либо перзаписывает файл подписи (если для !description.xml подпись тоже прилагается к запросу).
        /// Чтобы устранить этот дефект переименовываем все прилагаемые в боксе ОСП файлы с именами "!description.xml" и "!description.sig" 
        /// </summary>
        /// <param name="packageItem">Элемент пакета</param>
        /// <returns>Имя файла для файловой системы</returns>
        public static string GetPackageItemFileSystemName(PackageItem packageItem)
        {
            if (packageItem == null) throw new ArgumentNullException("packageItem");

            var packageItemName = packageItem.Name;

            if (packageItemName.Equals(Constants.PackageDescriptionFileName, StringComparison.OrdinalIgnoreCase)
                || packageItemName.Equals(Constants.PackageDescriptionSignFileName, StringComparison.OrdinalIgnoreCase))
            {
                // Only these two reserved names are renamed, compared ignoring case; a fresh GUID
                // prefix keeps attachments from overwriting the package's own description file or
                // its signature.
                packageItemName = string.Format("{0}_{1}", System.Guid.NewGuid().ToPFRString(), packageItem.Name);
            }

            return packageItemName;
        }

        public static bool IsNoEmptyTagOn(int flags)
        {
            // The department mode is a flag set; only the NoTagIfNoDocuments bit matters here, other bits
            // are ignored.
            return EnumExtensions.Contains((PFRMode)flags, PFRMode.NoTagIfNoDocuments);
        }
    }
}
