/*
 * Packs an outgoing document into an encrypted package and starts the outgoing message that will
 * carry it. Package collects the recipient certificates: the package certificate found by the
 * configured thumbprint, the post server certificates in CE rep mode, and the connection's CEO
 * certificate. It then hands them to the abstract InnerBuildPackage. Subclasses do the actual
 * packing with the protected helpers for the description, signatures and procuration, and use
 * StartMessage to create the message. The mode flag is read once in the constructor, and it
 * decides both the extra certificates and the message recipient address.
 */
#region using

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.XPath;
using TORDALOR;
using TORDALOR.Utility;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using SignerRole = LANBEREL.Tax.DAL.Enums.SignerRole;
using RepositorySignerRole = LANBEREL.Tax.Repository.Enums.SignerRole;

using Resources = LANBEREL.Tax.Transport.Properties.Resources;

#endregion

namespace LANBEREL.Tax.Transport.Packages
{
    #region Package

    /// <summary>
    /// Абстрактный класс описывающий операции по упаковке и распаковке.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716")]
    internal abstract class Packager 
    {
                /// <summary>
		/// Специальный конструктор для тестирования.
		/// </summary>
		/// <param name="dalFacade">Фасад DAL.</param>
		/// <param name="settings">Настройки ИФНС.</param>
		/// <param name="getPackageBuilderFunc">Фукнция фабрика для получения сборщика пакетов.</param>
		/// <param name="getCertificatesByThumbprint">Функция получения сертификатов.</param>
		public Packager(ITaxDalFacade dalFacade, ITaxSettingsService settings, 
			Func<IPackageBuilder> getPackageBuilderFunc, Func<string, string, X509Certificate2[]> getCertificatesByThumbprint)
			: this(dalFacade, settings)
		{
			// This runs after the chained constructor, so these delegates replace the default
			// builder factory and certificate search it installed, while _isCERepMode is still
			// read from settings there.
			_GetPackageBuilderFunc = getPackageBuilderFunc;
			_GetCertificatesByThumbprint = getCertificatesByThumbprint;
		}

        #region Public Methods

        /// <summary>
        /// Упаковать документы в сообщение.
        /// </summary>
        /// <param name="conn">Подключение.</param>
        /// <param name="document">Упаковываемый документ.</param>
        /// <exception cref="TaxTransportException"></exception>
        public void Package(IConnection conn, IDocument document)
        {
            conn.NotNull("conn");

            // The builder is disposed when this block ends, so InnerBuildPackage has to finish all
            // its work with bu inside its own call.
            using (var bu = _GetPackageBuilderFunc())
            {
                List<X509Certificate2> cryptCerts = new List<X509Certificate2>();

                string gpr3Thumbprint = _settings.GetSetting<string>("tax:GPR3Thumbprint");
                // A missing or empty package thumbprint stops packing with a plain exception
                // before any certificate lookup is made.
                if (gpr3Thumbprint.IsNullEmpty())
                {
                    throw new Exception(LANBEREL.Resources.Tax.Text.ErrEmptyPackagThumbprint);
                }

                // Every certificate found under this thumbprint with the Crypter role is added,
                // not just the first one.
                X509Certificate2[] packageCerts = _GetCertificatesByThumbprint(gpr3Thumbprint,
                    SignerRole.Crypter.FriendlyName());

                cryptCerts.AddRange(packageCerts);

                // In CE rep mode the package is also encrypted to the certificates found under the
                // SOS server thumbprint with the PostServer role.
                if (_isCERepMode)
                {
                    string signerRole = SignerRole.PostServer.FriendlyName();

                    string sosServerThumbprint =
                        _settings.GetSetting<string>("inf:SosServerThumbprint");
                    X509Certificate2[] exceptedFromExcludedSosCertificates =
                        _GetCertificatesByThumbprint(sosServerThumbprint, signerRole);
                    cryptCerts.AddRange(exceptedFromExcludedSosCertificates);
                }

                // The CEO certificate goes last, so the order is package certificates, then post
                // server certificates if any, then the sender's own certificate.
                cryptCerts.Add(conn.CeoCertificate);

                InnerBuildPackage(conn, document, bu, cryptCerts.ToArray());
            }

            // CryptDate is set only after InnerBuildPackage returns and the builder is disposed,
            // so a failed build leaves it unchanged.
            document.CryptDate = DateTime.Now;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="dalFacade">Фасад DAL.</param>
        /// <param name="settings">Настройки ИФНС.</param>
        public Packager(ITaxDalFacade dalFacade, ITaxSettingsService settings)
        {
            _dalFacade = dalFacade;

            _settings = settings;

            // The default builder factory creates a new PackageBuilder on each call, so each
            // Package call works with a fresh builder.
            _GetPackageBuilderFunc = () => new PackageBuilder();

            // The default lookup searches the "AddressBook" store by thumbprint and role.
            _GetCertificatesByThumbprint =
                (thumbprint, signerRole) =>
                new TORDALOR.Tax.RepositoryXml.CertificateSearch().Add("AddressBook", thumbprint, signerRole).Certificates();
            // The setting is read once per instance, so a later change to inf:IsCERepMode does not
            // affect packagers that already exist.
            _isCERepMode = _settings.GetSetting<bool>("inf:IsCERepMode");
        }

        #endregion

        #region Abstract and Virtual Methods

        /// <summary>
        /// Искажать ли пакеты.
        /// </summary>
        public bool DistortPackages { get; set; }

        /// <summary>
        /// Внутренний метод упаковки документов в сообщение.
        /// </summary>
        /// <param name="conn">Подключение.</param>
        /// <param name="doc">Упаковываемый документ.</param>
        /// <param name="bu">Сборщик пакетов.</param>
        /// <param name="cryptCerts">Сертификаты пакетов.</param>
        protected abstract void InnerBuildPackage(IConnection conn, IDocument doc, IPackageBuilder bu, X509Certificate2[] cryptCerts);


        /// <summary>
        /// Добавить в сообщение данные о ЦА и ТНО отсылки.
        /// </summary>
        /// <param name="conn">Подключение.</param>
        /// <param name="bu">Сборщик пакетов.</param>
        /// <param name="taxCode">Код TaxCode налогового органа.</param>
        protected void PackDescription(IConnection conn, IPackageBuilder bu, int taxCode)
        {
            conn.NotNull("conn");
            bu.NotNull("bu");

            bu.SetupVersions("ФНС:1.0", TaxInfo.XTaxSystem);
            // The tax code is padded to four digits, for example 77 becomes "0077". The operator
            // id is passed only when SOS.IsSOS accepts it, otherwise null.
            bu.SetupParticipants(ParticipantRole.Abonent, conn.Order693Guid, ParticipantRole.Tax,
                                 taxCode.ToString("0000"), SOS.IsSOS(conn.OperatorId) ? conn.OperatorId : null);
            bu.PackDescription();
        }

        /// <summary>
        /// Добавить в пакет все подписи для файла.
        /// </summary>
        /// <param name="doc">Файл.</param>
        /// <param name="docXml">Соответствующий информационный файл.</param>
        /// <param name="bu">Сборщик(BUilder) пакетов.</param>
        protected void PackAllSignatures(IDocument doc, DocumentInfoXml docXml, IPackageBuilder bu)
        {
            doc.NotNull("doc");
            docXml.NotNull("docXml");
            bu.NotNull("bu");

            // Every signature is added with the Abonent role, whatever role the signature itself
            // carries.
            foreach (ISignature sign in doc.Signatures)
            {
                bu.AddSignature(docXml, sign.Content, RepositorySignerRole.Abonent);
            }
        }

        /// <summary>
        /// Добавить в пакет все подписи для документа.
        /// </summary>
        /// <param name="attach">Документ.</param>
        /// <param name="docXml">Соответствующий информационный файл.</param>
        /// <param name="bu">Сборщик(BUilder) пакетов.</param>
        protected void PackAllSignatures(IAttachment attach, DocumentInfoXml docXml, IPackageBuilder bu)
        {
            attach.NotNull("doc");
            docXml.NotNull("docXml");
            bu.NotNull("bu");

            foreach (ISignature sign in attach.Signatures)
            {
                bu.AddSignature(docXml, sign.Content, RepositorySignerRole.Abonent);
            }
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Упаковать доверенность.
        /// </summary>
        /// <param name="conn">Подключение.</param>
        /// <param name="doc">Документ.</param>
        /// <param name="bu">Сборщик пакетов.</param>
        /// <param name="cryptCerts">Сертификаты для шифрования.</param>
        /// <exception cref="TaxTransportException"></exception>
        /// <param name="procDocTypeCode"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes"), 
         SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        protected virtual void PackProcuration(IConnection conn, IDocument doc, IPackageBuilder bu, X509Certificate2[] cryptCerts, int procDocTypeCode)
        {
            conn.NotNull("db");
            doc.NotNull("doc");
            bu.NotNull("bu");
            cryptCerts.NotNull("cryptCerts");

            // A document without a procuration is left as it is, with no error.
            if (!doc.HasProcuration) return;

            // Сертификат сотрудника

            ISignature empSign = doc.Signatures.FirstOrDefault();
            // This check sits outside the try block, so a document with no signatures fails with a
            // plain exception that has no context wrapping.
            if (empSign == null)
            {
                throw new Exception("У документа должны быть подписи");
            }

            // Any failure inside this block is passed to RaiseException under the procuration
            // context, for example a missing ИдФайл attribute or a certificate search that finds
            // nothing for the [0] index.
            try
            {
                using(Stream st = doc.ProcurationContent)
                {
                    // The stream is rewound before loading, because it may already have been read.
                    st.Position = 0;
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(st);
                    XPathNavigator xPNavigator = xmlDoc.CreateNavigator();
                    // The ИдФайл attribute becomes the base of the package file name, for example
                    // "ABC" becomes "ABC.xml" further down.
                    string idFileName = xPNavigator.SelectSingleNode("//Файл/@ИдФайл").InnerXml;

                    // The first certificate in the "My" store that matches the first signature's
                    // thumbprint and role is used to sign the procuration.
                    X509Certificate2 empCert = new TORDALOR.Tax.RepositoryXml.CertificateSearch()
                        .Add("My", empSign.CertificateThumbprint, empSign.SignerRole.FriendlyName())
                        .Certificates()[0];

                    // Loading the XML consumed the stream, so it is rewound before the signature
                    // is created over its content.
                    st.Seek(0, SeekOrigin.Begin);                    

                    SignatureFile procSign = SignatureFile.Create(PackageFile.NewName(), st, empCert);

                    TORDALOR.Utility.Misc.Tuple<PackageFile, DocumentInfoXml> pair = bu.AddFile(st, true, true, cryptCerts);

                    pair.Second.Setup("доверенность", procDocTypeCode, ContentType.Xml, idFileName + ".xml");

                    // The procuration signature is attached to the info record of the file just
                    // added, with the Abonent role.
                    bu.AddSignature(pair.Second, procSign, RepositorySignerRole.Abonent);
                }
            }
            catch (Exception ex)
            {
                TaxTransportException.RaiseException(Properties.Resources.Context_ProcurationAdd, ex.Message, ex);
            }
        }

        #endregion

        /// <summary>
        /// Создает пустое сообщение.
        /// </summary>
        /// <param name="conn">Подключение.</param>
        /// <param name="mainExchangeDocument">Основной документ выгрузки</param>
        /// <param name="bu">Сборщик сообщений.</param>
        /// <param name="docXml">XML описывающая выгрузку</param>
        /// <param name="gpr3Thumbprint">Номер сертификата шифрования пакетов получателя.</param>
        /// <returns>Пустое сообщение.</returns>
        protected IMessage StartMessage(IConnection conn, IDocument mainExchangeDocument, IPackageBuilder bu, DocumentInfoXml docXml, string gpr3Thumbprint)
        {
            // Формируем имя сообщения.
            string packageName = Packages.Package.NewPackageName(bu.PackageXml, docXml.DocumentTypeCode);

            // формируем сообщение.
            IMessage msg = CreateMessage(conn, Direction.Outgoing);
            msg.FromEmail = conn.Email;
            msg.FromName = conn.LegalName;
            msg.FromThumbprint = conn.CeoCertificate.Thumbprint;
            // The recipient address depends on the mode: a per-tax-office address in CE rep mode,
            // otherwise the configured post server address.
            msg.ToEmail = CreateMessageToEmail(mainExchangeDocument, conn);
            msg.ToThumbprint = gpr3Thumbprint;
            msg.ContentDisposition_FileName = packageName;
            msg.Subject = string.Format("{0}-{1}-{2}",
                                        "ФНС:1.0", docXml.DocumentType, bu.PackageXml.TransactionType);
            msg.Viewed = true;
            msg.XTaxCode = bu.PackageXml.TransactionCode.ToString();
            // This overwrites the XMessageID that CreateMessage set to MessageID, so the outgoing
            // message carries the exchange GUID from the package instead.
            msg.XMessageID = bu.PackageXml.ExсhangeGuid;
            return msg;
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults")]
        private IMessage CreateMessage(IConnection connection, Direction direction)
        {
            // The new message is created through the message repository and bound to the
            // connection.
            IMessage msg = _dalFacade.Repositories.MessageRepository.CreateNew()
                .ForConnection(connection)
                .Done();

            msg.Date = DateTime.Now;
            msg.Direction = direction;
            // By default XMessageID is the message's own MessageID, and callers may replace it
            // afterwards.
            msg.XMessageID = msg.MessageID;
            return msg;
        }

        private string CreateMessageToEmail(IDocument mainExchangeDocument, IConnection conn)
        {
            bool useFastPost = _isCERepMode;
            if (useFastPost)
            {
                // The one-window tax code is used when it is not blank, otherwise the tax code of
                // the document's route.
                string taxCode = conn.OneWindowTaxCode.IsNullEmptyOrWhiteSpace().Not()
                                     ? conn.OneWindowTaxCode
                                     : mainExchangeDocument.RelatedRoute.TaxCode;
                string tax_email = _settings.TaxDepartmentsMailInfo.TaxDepartmentsMailInfos.GetValueWithKey(taxCode);
                // A blank address lookup result stops message creation with an exception that asks
                // for an update.
                if (tax_email.IsNullEmptyOrWhiteSpace())
                {
                    throw new Exception(
                        @"Ошибка при формировании поля <To> исходящего сообщения. E-mail целевого налогового органа не задан. Воспользуйтесь центром обновлений.");
                }
                return tax_email;
            }
            // Outside CE rep mode, every message goes to the same configured post server address,
            // whatever the document is.
            return _settings.GetSetting<string>("tax:PostServerEmail");
        }

        #region Fields 

        /// <summary>
        /// Фасад DAL.
        /// </summary>
        protected ITaxDalFacade _dalFacade;

        /// <summary>
        /// Настройки ИФНС.
        /// </summary>
        protected ITaxSettingsService _settings;

        /// <summary>
        /// Фукнция фабрика для получения сборщика пакетов.
        /// </summary>
        protected Func<IPackageBuilder> _GetPackageBuilderFunc;

        /// <summary>
        /// Функция получения сертификатов.
        /// </summary>
        protected Func<string, string, X509Certificate2[]> _GetCertificatesByThumbprint;

	    /// <summary>
	    /// Set from inf:IsCERepMode in the constructor. It controls both the extra post server
	    /// certificates in Package and the recipient choice in CreateMessageToEmail.
	    /// </summary>
	    protected bool _isCERepMode;

        #endregion
    }

    #endregion
}
