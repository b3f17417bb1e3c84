/*
 * Base for builders that assemble one outgoing package. A subclass fixes the exchange type,
 * transaction type and version, and the constructor stores the parties, time zone and crypto
 * service. The Package property creates the package on first access and copies those values into
 * it. The AddDocument overloads all end in one method that can zip and then encrypt a file before
 * adding it to the package. The static Create calls a subclass's own static Create by reflection,
 * or falls back to a constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Fsgs.Repository.Packaging;
using LANBEREL.Fsgs.DAL.Enums;
using TORDALOR.FSGS.Repository.Xml;
using Constants = LANBEREL.Fsgs.Repository.Utility.Constants;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using System.Reflection;

namespace TORDALOR.FSGS.Repository.Packaging
{
    public abstract class PackageBuilder
    {
        Package _package;

        public readonly string SenderID;
        public readonly string RecipientID;
        public readonly string RecipientDivisionIdentifier;
        public readonly string SenderDivisionIdentifier;
        public readonly ParticipantRole SenderRole;
        public readonly ParticipantRole RecipientRole;
        public readonly int? FsgsTimeZone;
        public readonly string SenderSystem;

        public abstract ExchangeType ExchangeType { get; }
        public abstract TransactionType TransactionType { get; }
        public abstract PackageVersion Version { get; }

        /// <summary>
        /// The package is built on first access, so the abstract Version, ExchangeType and
        /// TransactionType are read only after the subclass constructor has run. Every later read
        /// returns the same instance.
        /// </summary>
        public Package Package
        {
            get
            {
                if (_package == null)
                {
                    _package = new Package(Version, ExchangeType, TransactionType, CryptoService);

                    _package.SenderID = SenderID;
                    _package.SenderRole = SenderRole;

                    _package.RecipientID = RecipientID;
                    _package.RecipientRole = RecipientRole;

					_package.SenderSystem = this.SenderSystem;

                    _package.RecipientDivisionIdentifier = RecipientDivisionIdentifier;
                    _package.SenderDivisionIdentifier = SenderDivisionIdentifier;
                }
                return _package;
            }
        }

        protected ICryptoService CryptoService { get; private set; }

        /// <summary>
        /// This is static, so a single setting is shared by every builder in the process.
        /// </summary>
        public static bool NoEmptyTag
        {
            get;
            set;
        }

        protected PackageBuilder(string senderID, ParticipantRole senderRole, string recipientID, ParticipantRole recipientRole,
            short? fsgsTimeZone, ICryptoService cryptoService, string senderSystem, string recipientDivisionIdentifier = null, string senderDivisionIdentifier = null)
        {
            this.CryptoService = cryptoService;
            this.RecipientID = recipientID;
            this.RecipientRole = recipientRole;
            this.SenderID = senderID;
            this.SenderRole = senderRole;
            this.RecipientDivisionIdentifier = recipientDivisionIdentifier;
            this.SenderDivisionIdentifier = senderDivisionIdentifier;

            FsgsTimeZone = fsgsTimeZone;
            SenderSystem = senderSystem;
        }

        /// <summary>
        /// The value is computed on every read with the stored time zone. Reading it also forces
        /// the package to be created.
        /// </summary>
        public DateTime CurrentFsgsTime
        {
            get { return Package.GetCurrentFsgsTime(FsgsTimeZone); }
        }

        public void SetDocumentExchangeID(string documentExchangeID)
        {
            Package.ExchangeID = documentExchangeID;
        }

        public void AddDescription(bool isInvertSenderReceiver)
        {
            Package.AddDescription(isInvertSenderReceiver);
        }

        /// <summary>
        /// The whole stream is read into bytes. The finally block closes the stream only when
        /// closeStream is set, and it does so even if reading or adding throws. OriginalName is set
        /// after the file has already been zipped, encrypted and added.
        /// </summary>
        public PackageFile AddDocument(Stream stream, bool closeStream, 
            string originalFileName, ContentType contentType, DocumentType documentType, bool zip, bool crypt, IEnumerable<string> cryptThumbprints)
        {
            try
            {
                var file = AddDocument(stream.ReadAllBytes(), contentType, documentType, zip, crypt, cryptThumbprints);
                file.OriginalName = originalFileName;
                return file;
            }
            finally
            {
                if (closeStream)
                {
                    stream.Close();
                }
            }
        }

        public PackageFile AddDocument(byte[] content, ContentType contentType, DocumentType documentType, bool zip, bool crypt, IEnumerable<string> cryptThumbprints)
        {
            var file = new PackageFile(contentType, documentType, CryptoService);

            file.Content = content;
            AddDocument(file, zip, crypt, cryptThumbprints);
            return file;
        }

        /// <summary>
        /// Zipping runs before encryption, so the encrypted content is the compressed bytes. The
        /// thumbprints are enumerated only when crypt is true. The method returns the same instance
        /// it was given.
        /// </summary>
        public PackageFile AddDocument(PackageFile packageFile, bool zip, bool crypt, IEnumerable<string> cryptThumbprints)
        {
            if (packageFile == null)
            {
                throw new ArgumentNullException("packageFile");
            }

            if (zip)
            {
                packageFile.Zip();
            }
            if (crypt)
            {
                packageFile.Encrypt(cryptThumbprints.ToArray());
            }

            Package.Files.Add(packageFile);
            return packageFile;
        }

        /// <summary>
        /// This path can zip the file but never encrypts it. The file is also built with an
        /// explicit name and document identifier.
        /// </summary>
        public PackageFile AddDocumentWithoutContent(
            Stream stream, string fileName, string documentIdentifier, ContentType contentType,
            DocumentType docType, bool zip)
        {
            var file = new PackageFile(fileName, documentIdentifier, contentType, docType, true, CryptoService);
            file.OriginalName = fileName;
            file.Content = stream.ReadAllBytes();
            file.NoContentNodeForDescription = true; //для пакетов KVS КНД указывается в теле пакета, а не в Descripton
            if (zip)
            {
                file.Zip();
            }
            Package.Files.Add(file);
            return file;
        }

        /// <summary>
        /// Without FlattenHierarchy, GetMethod does not see this inherited static Create, so the
        /// first branch runs only when T declares its own public static Create. That method
        /// receives eight arguments, including version. The fallback looks up a seven-parameter
        /// constructor, which is given no version.
        /// </summary>
        public static T Create<T>(
            string senderID, ParticipantRole senderRole, string recipientID, ParticipantRole recipientRole, 
            short? pfrTimeZone, PackageVersion version, CryptoService cryptoService, string senderSystem)
            where T : PackageBuilder
        {
            var createMethod = typeof(T).GetMethod("Create", BindingFlags.Public | BindingFlags.Static);
            if (createMethod != null)
            {
                object[] args = { senderID, senderRole, recipientID, recipientRole, pfrTimeZone, version, cryptoService, senderSystem };
                return (T)createMethod.Invoke(null, args);
            }
            else
            {
                var constructorTypes = new Type[]{ typeof(string), typeof(ParticipantRole), typeof(string), typeof(ParticipantRole), 
                                typeof(short?), typeof(CryptoService), typeof(string)  };
                object[] arguments = { senderID, senderRole, recipientID, recipientRole, pfrTimeZone, cryptoService, senderSystem };
                return (T)typeof (T).GetConstructor(constructorTypes).Invoke(arguments);
            }
        }
    }
}
