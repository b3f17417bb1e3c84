/*
 * Builds transport packages in three layers. PackageBuildService hands out PackageBuilder
 * instances, each PackageBuilder starts a NewPackageBuilder per package, and that
 * NewPackageBuilder fills its one package. All layers share one file facade, which names, creates,
 * zips, encrypts and signs files and serializes the description. The usual order is: start a
 * package, set versions, exchange and participants, add files and then their signatures, and
 * finish with GetResult, which writes the description if none was written yet.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Edo.Repository.Xml.Package;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace Edo.Repository.Xml.Services
{
    using TORDALOR.Utility.Misc;

    /// <summary>
    /// Gives the builders of transport packages; the description of a package is the XML
    /// description of this assembly.
    /// </summary>
    public class PackageBuildService : IPackageBuildService
    {
        private readonly IPackageFileFacadeService _fileFacade;

        public PackageBuildService(IPackageFileFacadeService fileFacade)
        {
            _fileFacade = fileFacade;
        }

        /// <summary>
        /// The chosen exchange type is stamped on every description the returned builder creates
        /// through CreateNew(IPackage) or its shortcuts.
        /// </summary>
        public IPackageBuilder GetBuilderBy(DocumentExchangeType exType)
        {
            return new PackageBuilder(_fileFacade, exType);
        }

        public IPackageBuilder GetDefaultBuilder()
        {
            // With no exchange type, new descriptions leave the exchange fields unset until
            // SetupExchange is called.
            return new PackageBuilder(_fileFacade, null);
        }
    }

    /// <summary>
    /// Starts new packages; a builder of a known exchange type writes that type into every new
    /// description.
    /// </summary>
    public class PackageBuilder : IPackageBuilder
    {
        private readonly IPackageFileFacadeService _fileFacade;
        private readonly DocumentExchangeType? _exchangeType;

        public PackageBuilder(IPackageFileFacadeService fileFacade, DocumentExchangeType? exchangeType)
        {
            _fileFacade = fileFacade;
            _exchangeType = exchangeType;
        }

        public INewPackageBuilder CreateNew<T>() where T : IPackage, new()
        {
            return CreateNew(new T());
        }

        public INewPackageBuilder CreateNew(IPackage package)
        {
            var description = new PackageDescriptionXml();
            if (_exchangeType.HasValue)
            {
                // Both the enum's numeric code and its description text are stored, and
                // SetupExchange later overwrites both.
                description.ExchangeTypeCode = (int)_exchangeType.Value;
                description.ExchangeType = _exchangeType.Value.ToDescription();
            }
            return CreateNew(package, description);
        }

        public INewPackageBuilder CreateNew()
        {
            return CreateNew(new DefaultPackage(DocumentType.Unknown));
        }

        public INewPackageBuilder CreateNew(IPackage package, IPackageDescription desc)
        {
            // This overload takes the description as given, so this builder's exchange type is not
            // applied to it.
            return new NewPackageBuilder(package, desc, _fileFacade);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Fills one package: its files (zipped and encrypted as asked), their signatures and the
    /// description listing them. PackDescription writes the description into the package.
    /// </summary>
    public class NewPackageBuilder : INewPackageBuilder
    {
        private readonly IPackage _package;
        private readonly IPackageDescription _description;
        private readonly IPackageFileFacadeService _fileFacade;

        public NewPackageBuilder(IPackage package, IPackageDescription description, IPackageFileFacadeService fileFacade)
        {
            _package = package;
            _description = description;
            _fileFacade = fileFacade;
        }

        public IPackageDescription PackageDescription
        {
            get { return _description; }
        }

        public IPackage GetResult()
        {
            // The description is packed only when the package has none yet. If the description
            // changes after an earlier PackDescription, call PackDescription again, or GetResult
            // returns the earlier packed description.
            if (_package.GetDescriptionFile() == null)
                PackDescription();
            return _package;
        }

        public void SetupVersions(string fromatVersion, string progVersion)
        {
            _description.Version = fromatVersion;
            _description.ProgramVersion = progVersion;
        }

        public void SetupMainDocCode(int mainDocumentCode)
        {
            _package.MainDocumentTypeCode = mainDocumentCode;
        }

        public void SetupExchange(DocumentExchangeType exchType, string exchangeId, int transactionCode, string transactionType, string groupExchangeIdentifier)
        {
            // These assignments overwrite any exchange type that was set when the package was
            // started.
            _description.ExchangeTypeCode = (int)exchType;
            _description.ExchangeType = exchType.ToDescription();
            _description.ExchangeGuid = exchangeId;
            _description.TransactionCode = transactionCode;
            _description.TransactionType = transactionType;
            _description.GroupExchangeIdentifier = groupExchangeIdentifier;
        }

        public void SetupParticipants(ParticipantRole senderRole, string senderId, ParticipantRole recipientRole, string recipientId)
        {
            // Each call replaces both parties with new objects, and the roles pass through
            // СorrespondencePartyXml's text mapping.
            _description.Sender = new СorrespondencePartyXml { Identifier = senderId, Role = senderRole };
            _description.Recipient = new СorrespondencePartyXml { Identifier = recipientId, Role = recipientRole };
        }

        public void SetupParticipants(ParticipantRole senderRole, string senderId, ParticipantRole recipientRole, string recipientId, string specOpId)
        {
            SetupParticipants(senderRole, senderId, recipientRole, recipientId);
        }

        public Tuple<IPackageFile, IPackageDocumentInfo> AddFile(Stream data, bool zip, bool crypt, X509Certificate2[] certificates)
        {
            // Each added file gets a fresh name from the facade before any processing.
            return AddPackageFile(_fileFacade.CreatePackageFile(_fileFacade.NewPackageFileName(), data), zip, crypt, certificates);
        }

        public Tuple<IPackageFile, IPackageDocumentInfo> AddFile(byte[] data, bool zip, bool crypt, X509Certificate2[] certificates)
        {
            return AddPackageFile(_fileFacade.CreatePackageFile(_fileFacade.NewPackageFileName(), data), zip, crypt, certificates);
        }

        private Tuple<IPackageFile, IPackageDocumentInfo> AddPackageFile(IPackageFile file, bool zip, bool crypt, X509Certificate2[] certificates)
        {
            // Zipping runs before encryption, so the encrypted content is the zipped file. The
            // certificates matter only when crypt is true.
            if (zip)
                _fileFacade.Zip(file);
            if (crypt)
                _fileFacade.Encrypt(file, certificates);
            _package.AddFile(file);

            var info = new DocumentInfoXml { IsZipped = zip, IsCrypted = crypt };
            // The name is read after zipping and encryption, so the description names the file as
            // it is stored. GetOwnerFile later finds the file by this name.
            info.File.Name = file.Name;
            // The returned document info is what AddSignature takes as the owner of this file's
            // signatures.
            return new Tuple<IPackageFile, IPackageDocumentInfo>(file, _description.AddDocument(info));
        }

        public Tuple<ISignatureFile, IPackageSignatureInfo> AddSignature(IPackageDocumentInfo ownerXml, Stream signData, SignerRole role)
        {
            // This overload wraps signature data that is already made and links it to the owner
            // file found by the name in ownerXml.
            var signFile = _fileFacade.CreateSignatureFile(_fileFacade.NewPackageFileName(), signData, GetOwnerFile(ownerXml));
            return new Tuple<ISignatureFile, IPackageSignatureInfo>(signFile, AddSignature(ownerXml, signFile, role));
        }

        public Tuple<ISignatureFile, IPackageSignatureInfo> AddSignature(IPackageDocumentInfo ownerXml, Stream dataToSign, X509Certificate2 cert, SignerRole role)
        {
            // This overload has the facade sign dataToSign with cert, again linked to the owner
            // file.
            var signFile = _fileFacade.CreateSignatureFile(_fileFacade.NewPackageFileName(), dataToSign, cert, GetOwnerFile(ownerXml));
            return new Tuple<ISignatureFile, IPackageSignatureInfo>(signFile, AddSignature(ownerXml, signFile, role));
        }

        public IPackageSignatureInfo AddSignature(IPackageDocumentInfo ownerXml, ISignatureFile signFile, SignerRole role)
        {
            // The signature file joins the package, and its name and signer role are recorded
            // under the owner's document info, not at the top level of the description.
            _package.AddFile(signFile);
            return ownerXml.AddSignature(new PackageSignatureInfoXml { Name = signFile.Name, Role = role });
        }

        public IPackageDocumentInfo AddSpecialDescription(params Tuple<PackageDescriptionParams, object>[] args)
        {
            return _description.AddDocument(new DocumentInfoXml());
        }

        public void PackDescription()
        {
            // Removing the earlier description file first keeps a single description in the
            // package when this method is called again.
            var old = _package.GetDescriptionFile();
            if (old != null)
                _package.RemoveFile(old);
            var xml = _description as PackageDescriptionXml;
            _package.AddFile(_fileFacade.From(_package.DescriptionFileName, xml));
        }

        public void SetupPackageIdentifier(string packageIdentifier)
        {
            _description.Identifier = packageIdentifier;
        }

        private IPackageFile GetOwnerFile(IPackageDocumentInfo ownerXml)
        {
            // Returns null when ownerXml or its File is null. Otherwise the owner must already
            // have been added to this package under that name.
            return ownerXml?.File == null ? null : _package.GetFile(ownerXml.File.Name);
        }
    }
}
