/*
 * Builds one exchange package step by step. The setup calls fill the description exposed as
 * PackageDescription: format and program versions, main document code, exchange, participants and
 * package identifier. AddFile and AddSignature return each new file paired with its entry in the
 * description. GetResult hands back the built package.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Utility.Misc;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;

namespace LANBEREL.Edo.Repository.PackageBuilder {
    public interface INewPackageBuilder {
        IPackageDescription PackageDescription { get; }
        IPackage GetResult();
        
        void SetupVersions(string fromatVersion, string progVersion);
        void SetupMainDocCode(int mainDocumentCode);
        void SetupExchange(
            DocumentExchangeType exchType, 
            string exchangeId, 
            int transactionCode, 
            string transactionType,
            string groupExchangeIdentifier);
        
        void SetupParticipants(
            ParticipantRole senderRole, string senderId,
            ParticipantRole recipientRole, string recipientId);
				
		void SetupParticipants(
			ParticipantRole senderRole, string senderId,
			ParticipantRole recipientRole, string recipientId, string specOpId);
        
        /// <summary>
        /// Each AddFile returns the stored file together with its document entry. That entry can
        /// then be passed as the owner to AddSignature.
        /// </summary>
        Tuple<IPackageFile, IPackageDocumentInfo> AddFile(Stream data, bool zip, bool crypt, X509Certificate2[] certificates);
    	Tuple<IPackageFile, IPackageDocumentInfo> AddFile(byte[] data, bool zip, bool crypt, X509Certificate2[] certificates);
		/// <summary>
		/// The overloads differ in what they take. One takes ready signature data, one takes data
		/// to sign plus a certificate, and the third attaches an existing signature file.
		/// </summary>
		Tuple<ISignatureFile, IPackageSignatureInfo> AddSignature(IPackageDocumentInfo ownerXml, Stream signData, SignerRole role);
		Tuple<ISignatureFile, IPackageSignatureInfo> AddSignature(IPackageDocumentInfo ownerXml, Stream dataToSign, X509Certificate2 cert, SignerRole role);
		IPackageSignatureInfo AddSignature(IPackageDocumentInfo ownerXml, ISignatureFile signFile, SignerRole role);
        
        IPackageDocumentInfo AddSpecialDescription(params Tuple<PackageDescriptionParams, object>[] args);

        void PackDescription();
        void SetupPackageIdentifier(string packageIdentifier);
    }
}
