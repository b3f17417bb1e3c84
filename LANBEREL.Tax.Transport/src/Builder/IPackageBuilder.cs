/*
 * Declares how a transport package is assembled: exchange, participant and version setup, data
 * files that may be zipped or encrypted for given certificates, description entries for several
 * document kinds, and signatures tied to a document entry. AddSignature takes as its owner
 * argument the DocumentInfoXml that the add methods return. Package and PackageXml expose the
 * result, and the builder is disposable.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tax.Transport.Packages.Xml;

namespace LANBEREL.Tax.Transport.Builder
{
    interface IPackageBuilder : IDisposable
    {
        /// <summary>
        /// Takes data to sign and a certificate, and returns both the signature file and its
        /// description entry.
        /// </summary>
        TORDALOR.Utility.Misc.Tuple<SignatureFile, SignatureInfoXml> AddSignature(DocumentInfoXml ownerXml, Stream dataToSign, X509Certificate2 cert, SignerRole role);
        /// <summary>
        /// Takes ready signature data with no certificate, and returns the same pair.
        /// </summary>
        TORDALOR.Utility.Misc.Tuple<SignatureFile, SignatureInfoXml> AddSignature(DocumentInfoXml ownerXml, Stream signData, SignerRole role);
        void SetupExchange(ExchangeType exchType, int transactionCode, string transactionType);
        void SetupParticipants(ParticipantRole senderRole, string senderId, ParticipantRole recipientRole, string recipientId);
        void SetupParticipants(ParticipantRole senderRole, string senderId, ParticipantRole recipientRole, string recipientId, string specOpId);
        void SetupVersions(string fromatVersion, string progVersion);
        DocumentInfoXml AddFile(PackageFile file, bool zip, bool crypt, X509Certificate2[] certificates);
        /// <summary>
        /// Unlike the overload above, builds the package file from a stream and returns it together
        /// with its description.
        /// </summary>
        TORDALOR.Utility.Misc.Tuple<PackageFile, DocumentInfoXml> AddFile(Stream data, bool zip, bool crypt, X509Certificate2[] certificates);
        TORDALOR.Utility.Misc.Tuple<PackageFile, DocumentInfoXml> AddAcceptNoteXml(TORDALOR.Tax.RepositoryXml.AcceptNotificationXml cfmXml);
        DocumentInfoXml AddBankToGniNoteDescription(string knd, string numberOfGuarantee, string numberOfNotification, int taxDepartmentCode);
        DocumentInfoXml AddInfSoobDescription(string knd, string idOperator, string idParticipant, int taxDepartmentCode);
        DocumentInfoXml AddIonDescription(int srvCode, int taxCode, int relayTaxCode);
        /// <summary>
        /// Returns a PackageFile rather than a DocumentInfoXml, unlike the other description
        /// methods.
        /// </summary>
        PackageFile AddLetterDescription(string subject, string category, string responseTo);
        DocumentInfoXml AddNdfl2Description(string knd, int year, int taxCode, int relayTaxCode);
        DocumentInfoXml AddProvCertDocDescription(string knd, int taxDepartmentCode);
        SignatureInfoXml AddSignature(DocumentInfoXml ownerXml, SignatureFile signFile, SignerRole role);
        DocumentInfoXml AddStatementDescription(string knd, string taxCode, string docNumber);
        DocumentInfoXml AddTaxDescription(string formName, string knd, bool isCorrection, string period, int year, int targetTax, int relayTax);
        void PackDescription();
        IPackage Package { get; }
        PackageXml PackageXml { get; }
    }
}
