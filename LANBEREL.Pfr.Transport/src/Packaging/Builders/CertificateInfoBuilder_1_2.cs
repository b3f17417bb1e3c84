/*
 * Version 1.2 of the certificate-registration package. It reports Ver_1_2 and rebuilds the abonent
 * registration document. In this version the subject also carries the organisation name and holds
 * only the CEO certificate list. The document is then added and signed under the Provider role, as
 * in the base class. AddProviderInfo, ExchangeType and TransactionType are inherited unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.Transport.Packaging.Builders
{
    /// <summary>
    /// Формат пакета для заявки на регистрацию в TORDALOR версии 1.2
    /// </summary>
    public class CertificateInfoBuilder_1_2 : CertificateInfoBuilder
    {
        public CertificateInfoBuilder_1_2(string senderID, ParticipantRole senderRole, string recipientID, ParticipantRole recipientRole,
            short? pfrTimeZone, ICryptoService cryptoService, string senderSystem)
            : base(senderID, senderRole, recipientID, recipientRole, pfrTimeZone, cryptoService, senderSystem)
        { }

        public override PackageVersion Version
        {
            get { return PackageVersion.Ver_1_2; }
        }

        /// <summary>
        /// Like the base class, returns null, so callers must check for null before enumerating.
        /// </summary>
        public override IEnumerable<PackageFile> AddSpecialDocuments(string recepientThumbprint, string subject, string responseTo, 
            PFRLetterKind category)
        {
            return null;
        }

        /// <summary>
        /// Takes the same parameters as the base version, so callers choose the layout only through
        /// Create.
        /// </summary>
        public override void AddMainDocuments(string abRegNumber, byte[] accountantCertData, byte[] ceoCertData, 
            string providerCertThumbprint, string pfrDepCertThumbprint, string orgName, short? pfrDepTimeZone)
        {
            // The same five null checks as the base class, so the same inputs are rejected before
            // any file is added.
            abRegNumber.ThrowIfNull("abRegNumber");
            accountantCertData.ThrowIfNull("accountantCertData");
            ceoCertData.ThrowIfNull("ceoCertData");
            providerCertThumbprint.ThrowIfNull("providerCertThumbprint");
            pfrDepCertThumbprint.ThrowIfNull("pfrDepCertThumbprint");

            var xmlDoc = new RegistrationInformationXml_1_2(CurrentPFRTime);
            // Unlike version 1.0, orgName is written into the subject. A null orgName passes here,
            // because it is not checked.
            var subjXml = new RegistrationSubjectXml_1_2(abRegNumber, ParticipantRole.Abonent, orgName);

            // Only the CEO list is built; the subject gets one list with one certificate.
            var certsXml = new RegistrationCertificateListXml_1_2(SignerRole.CEO);
            certsXml.Certificates.Add(new RegistrationCertificateXml_1_2(ceoCertData, true));

            subjXml.CertificatesNode.Add(certsXml);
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
            // Signed with the provider certificate after AddDocument, under the Provider role,
            // exactly as in the base method.
            f.AddSign(providerCertThumbprint, SignerRole.Provider);
        }
    }
}
