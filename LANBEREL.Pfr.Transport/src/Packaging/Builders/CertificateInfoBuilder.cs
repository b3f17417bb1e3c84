/*
 * Builds certificate-registration packages at version 1.0. Each registration file is an XML
 * document listing one subject and that subject's certificates. It is added to the package with
 * the PFR department thumbprint and then signed under the Provider role. AddMainDocuments
 * registers an abonent with accountant and CEO certificates. AddProviderInfo registers the
 * provider itself with its own certificate. Each call adds one more RegistrationInfo file, so
 * calling both puts two in the package. The Create factory returns this class or
 * CertificateInfoBuilder_1_2, depending on the requested version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Xml;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.Transport.Packaging.Builders
{
    /// <summary>
    /// Формат пакета для заявки на регистрацию в TORDALOR версии 1.0
    /// </summary>
    public class CertificateInfoBuilder : PackageBuilder
    {
        public CertificateInfoBuilder(string senderID, ParticipantRole senderRole, string recipientID, ParticipantRole recipientRole,
            short? pfrTimeZone, ICryptoService cryptoService, string senderSystem)
            : base(senderID, senderRole, recipientID, recipientRole, pfrTimeZone, cryptoService, senderSystem)
        { }
        
        /// <summary>
        /// Reported as Ver_1_0 even though the XML classes used below carry the _1_2 suffix.
        /// </summary>
        public override PackageVersion Version
        {
            get { return PackageVersion.Ver_1_0; }
        }

        public override ExchangeType ExchangeType
        {
            get { return ExchangeType.CertificateRegistration; }
        }

        public override TransactionType TransactionType
        {
            get { return TransactionType.CertificateRegistration; }
        }

        /// <summary>
        /// Returns null rather than an empty list, so any caller that enumerates the result must
        /// check for null first.
        /// </summary>
        public override IEnumerable<PackageFile> AddSpecialDocuments(string recepientThumbprint, string subject, string responseTo, 
            PFRLetterKind categoty)
        {
            return null;
        }
        
        /// <summary>
        /// Virtual so that CertificateInfoBuilder_1_2 can replace the document layout while keeping
        /// the same parameters.
        /// </summary>
        public virtual void AddMainDocuments(string abRegNumber, byte[] accountantCertData, byte[] ceoCertData,
            string providerCertThumbprint, string pfrDepCertThumbprint, string orgName, short? pfrDepTimeZone)
        {
            // Every null check runs before anything is built, so a null argument throws and leaves
            // the package unchanged.
            abRegNumber.ThrowIfNull("abRegNumber");
            accountantCertData.ThrowIfNull("accountantCertData");
            ceoCertData.ThrowIfNull("ceoCertData");
            providerCertThumbprint.ThrowIfNull("providerCertThumbprint");
            pfrDepCertThumbprint.ThrowIfNull("pfrDepCertThumbprint");

            var xmlDoc = new RegistrationInformationXml_1_2(CurrentPFRTime);
            // The subject is identified by the abonent registration number, with no organisation
            // name (null).
            var subjXml = new RegistrationSubjectXml_1_2(abRegNumber, ParticipantRole.Abonent, null);

            // Two certificate lists, accountant first and then CEO, each holding one certificate.
            // They are added to the subject in that order.
            var accCertsXml = new RegistrationCertificateListXml_1_2(SignerRole.Accountant);
            accCertsXml.Certificates.Add(new RegistrationCertificateXml_1_2(accountantCertData, true));

            var ceoCertsXml = new RegistrationCertificateListXml_1_2(SignerRole.CEO);
            ceoCertsXml.Certificates.Add(new RegistrationCertificateXml_1_2(ceoCertData, true));

            subjXml.CertificatesNode.Add(accCertsXml);
            subjXml.CertificatesNode.Add(ceoCertsXml);
            xmlDoc.SubjectsNode.Subjects.Add(subjXml);

            PackageFile f;
            using (var xmlStream = new MemoryStream())
            {
                xmlDoc.Save(xmlStream);
                // Rewound so that AddDocument reads the saved XML from its start.
                xmlStream.Seek(0, SeekOrigin.Begin);

                // 1 файл пакета - запрос на регистрацию
                f = AddDocument(xmlStream, false, string.Empty, ContentType.Xml, DocumentType.RegistrationInfo,
                    PFRDocumentType.None, true, true, pfrDepCertThumbprint);
            }
            // The file is signed after AddDocument returns it, using the provider certificate,
            // even though the subject is the abonent.
            f.AddSign(providerCertThumbprint, SignerRole.Provider);
        }

        /// <summary>
        /// Same shape as AddMainDocuments, but here the subject is the provider, named by
        /// providerName, with a single Provider certificate list.
        /// </summary>
        public virtual void AddProviderInfo(string providerName, byte[] provCertData, string signatureCertThumb,
            string pfrDepCertThumbprint, short? pfrDepTimeZone)
        {
            providerName.ThrowIfNull("providerName");
            provCertData.ThrowIfNull("provCertData");
            signatureCertThumb.ThrowIfNull("signatureCertThumb");
            pfrDepCertThumbprint.ThrowIfNull("pfrDepCertThumbprint");

            var xmlDoc = new RegistrationInformationXml_1_2(CurrentPFRTime);
            var subjXml = new RegistrationSubjectXml_1_2(providerName, ParticipantRole.Provider, null);

            var provCertsXml = new RegistrationCertificateListXml_1_2(SignerRole.Provider);
            provCertsXml.Certificates.Add(new RegistrationCertificateXml_1_2(provCertData, true));

            subjXml.CertificatesNode.Add(provCertsXml);
            xmlDoc.SubjectsNode.Subjects.Add(subjXml);

            PackageFile f;
            using (var xmlStream = new MemoryStream())
            {
                xmlDoc.Save(xmlStream);
                xmlStream.Seek(0, SeekOrigin.Begin);

                // 1 файл пакета - запрос на регистрацию
                f = AddDocument(xmlStream, false, string.Empty, ContentType.Xml, DocumentType.RegistrationInfo,
                    PFRDocumentType.None, true, true, pfrDepCertThumbprint);
            }
            // The signing certificate here comes from signatureCertThumb, which the caller passes
            // separately from the provider certificate data above.
            f.AddSign(signatureCertThumb, SignerRole.Provider);
        }

        /// <summary>
        /// Формирует пакет соответствующей версии
        /// </summary>
        public static CertificateInfoBuilder Create(string senderID, ParticipantRole senderRole, string recipientID, 
            ParticipantRole recipientRole, short? pfrTimeZone, PackageVersion version, ICryptoService cryptoService, string senderSystem)
        {
            // Ver_1_2 yields CertificateInfoBuilder_1_2, whose main document omits the accountant
            // certificate.
            switch (version)
            {
                case PackageVersion.Ver_1_0:
                    return new CertificateInfoBuilder(senderID, senderRole, recipientID, recipientRole, 
                        pfrTimeZone, cryptoService, senderSystem);

                case PackageVersion.Ver_1_2:
                    return new CertificateInfoBuilder_1_2(senderID, senderRole, recipientID, recipientRole, 
                        pfrTimeZone, cryptoService, senderSystem);

                default:
                    // The message names the unsupported version; no builder is returned.
                    throw new InvalidOperationException("CertificateInfoBuilder doesn't support version " + version.ToString());
            }
        }
    }
}
