/*
 * Models an exchange package as a list of files and moves it to and from a zip archive. Saving
 * writes an entry for each file in list order, skipping placeholders, and follows it with that
 * file's signature entries. Loading first reads every zip entry into a flat list. It then uses the
 * description file to check the entry count, attach signature entries to the files they sign and
 * remove them from the list, fill the package properties, and optionally decrypt and unzip
 * document contents. Lookups by name ignore case and throw PFRException when a required file is
 * missing.
 */
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Properties;
using LANBEREL.Utility;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Streams;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Pfr.Transport.Packaging
{
    /// <summary>
    /// After Load, Files holds the description, the documents and any placeholders, while signature
    /// entries live only in each file's Signatures list.
    /// </summary>
    public class Package : IPackage
    {
        #region Properties

        /// <summary>
        /// Starts as a fresh GUID string from the private constructor; Load replaces it with the
        /// GUID read from the description.
        /// </summary>
        public string ExchangeID { get; set; }
        public List<PackageFile> Files { get; private set; }
        public TransactionType TransactionType { get; private set; }
        /// <summary>
        /// VerifyAndParse fills these internal setters from the description during Load; a package
        /// made with the public constructor gets only the version, exchange type and transaction
        /// type.
        /// </summary>
        public ExchangeType ExchangeType { get; internal set; }
        public PackageVersion Version { get; internal set; }
        public ParticipantRole SenderRole { get; internal set; }
        public ParticipantRole RecepientRole { get; internal set; }
        public string SenderID { get; internal set; }
        public string SenderArea { get; internal set; }
        public string RecepientID { get; internal set; }

        public IEnumerable<IPackageFile> PackageFiles
        {
            // Cast is deferred, so enumerating this later reflects any changes made to Files
            // since.
            get { return Files.Cast<IPackageFile>(); }
        }
        #endregion

        private Package()
        {
            Files = new List<PackageFile>();
            ExchangeID = MiscUtil.ToPFRString(Guid.NewGuid());
        }

        public Package(PackageVersion version, ExchangeType exchangeType, TransactionType transactionType) : this()
        {
            Version = version;
            ExchangeType = exchangeType;
            TransactionType = transactionType;
        }


        public PackageFile GetDescriptionFile()
        {
            var descriptionFile = TryGetFile(Constants.PackageDescriptionFileName);
            if (descriptionFile == null)
                throw new PFRException(PFRResource.ErrNoDescriptionFile);
            return descriptionFile;
        }

        /// <summary>
        /// Looks only in Files, so it gives a useful answer only before VerifyAndParse moves the
        /// signature entry into the description's Signatures.
        /// </summary>
        private bool HasDescriptionSignature()
        {
            return TryGetFile(Constants.PackageDescriptionSignFileName) != null;
        }

        public SignatureFile GetDescriptionSignatureFile()
        {
            var descriptionFile = GetDescriptionFile();

            // The description has a signature only if Load found a signature entry and attached it
            // as the first item of Signatures.
            if (descriptionFile.Signatures.Count == 0)
                throw new PFRException(PFRResource.ErrNoDescriptionSignatureFile);

            return descriptionFile.Signatures[0];
        }

        public PackageFile TryGetFile(string name)
        {
            // If two files share a name ignoring case, SingleOrDefault throws
            // InvalidOperationException instead of returning null.
            return Files.SingleOrDefault(p => p.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
        }

        public PackageFile GetFile(string name)
        {
            var packageFile = TryGetFile(name);
            if (packageFile == null)
                throw new PFRException(string.Format(PFRResource.ErrNoPackageFile, name));
            return packageFile;
        }

        /// <summary>
        /// Возвращает все файлы кроме описания и его подписей
        /// </summary>
        public IEnumerable<PackageFile> GetPrimaryFiles()
        {
            return Files.Where(f => !f.IsSpecialFile);
        }

        public IEnumerable<PackageFile> GetSpecialFiles()
        {
            return Files.Where(f => f.IsSpecialFile);
        }

        public PackageFile GetFileByOriginalName(string originalName)
        {
            // Files without an OriginalName are skipped, and duplicate matches throw, as in
            // TryGetFile.
            var packageFile =
                Files.SingleOrDefault(
                    p => !string.IsNullOrEmpty(p.OriginalName) && p.OriginalName.Equals(originalName, StringComparison.InvariantCultureIgnoreCase));
            if (packageFile == null)
                throw new PFRException(string.Format(PFRResource.ErrNoPackageFile, originalName));
            return packageFile;
        }

        public PackageFile GetFileByDocID(string id)
        {
            // Matches the ID exactly and case-sensitively; unlike the name lookups, the first of
            // several matches wins.
            var packageFile = Files.FirstOrDefault(p => p.ID == id);
            if (packageFile == null)
                throw new PFRException(string.Format(PFRResource.ErrNoPackageFileWithID, id));
            return packageFile;
        }

        public List<PackageFile> DocumentsOfType(DocumentType documentType)
        {
            return Files.Where(p => p.DocumentType == documentType).ToList();
        }

        public PackageFile FirstDocumentOfType(DocumentType documentType)
        {
            return Files.Where(p => p.DocumentType == documentType).FirstOrDefault();
        }

        public static string NewPackageFileName(string senderID, string recipientID)
        {
            return string.Format(Constants.PackageContentFileNameTemplate, senderID, recipientID, MiscUtil.ToPFRString(Guid.NewGuid()));
        }

        public void SaveZip(string path)
        {
            // FileMode.Create overwrites an existing file, and the using block closes the file, so
            // the zip writer is told not to close it.
            using (var fileStream = new FileStream(path, FileMode.Create))
                SaveZip(fileStream, closeStream: false, useOriginalContent: false);
        }

        public Stream GetStream()
        {
            // The caller owns the returned temp stream, which is rewound to the start so it can be
            // read right away.
            var stream = StreamLocator.GetTempStream();
            SaveZip(stream, closeStream: false, useOriginalContent: false);
            stream.Position = 0;
            return stream;
        }

        public void SaveZip(Stream stream, bool closeStream, bool useOriginalContent)
        {
            using (var zipStream = new ZipOutputStream(stream))
            {
                zipStream.UseZip64 = UseZip64.Off;
                // When closeStream is false, the caller's stream stays open after the zip stream
                // is disposed.
                zipStream.IsStreamOwner = closeStream;

                foreach (var file in Files)
                {
                    // Placeholders created at load for documents without a content node get no
                    // entry, but their signatures are still written. With useOriginalContent set,
                    // the bytes from TryGetOriginalContent are written instead of Content.
                    if (!file.NoContentNodeForDescription)
                        AddZipEntry(zipStream, file.Name, useOriginalContent ? file.TryGetOriginalContent() : file.Content);

                    foreach (var signature in file.Signatures)
                        AddZipEntry(zipStream, signature.Name, signature.Content);
                }
            }
        }

        public void SaveZip(Stream stream)
        {
            SaveZip(stream, closeStream: false, useOriginalContent: false);
        }
        
        private static void AddZipEntry(ZipOutputStream zipStream, string fileName, byte[] fileContent)
        {
            var file = new ZipEntry(fileName);
            zipStream.PutNextEntry(file);
            zipStream.Write(fileContent, 0, fileContent.Length);
        }

        public static Package Load(Stream stream, bool decryptFiles, bool unzipFiles, bool closeStream, ICryptoService cryptoService, X509Certificate2 decryptCert)
        {
            var package = new Package();
            try
            {
                // The stream must be seekable; reading always starts from the beginning, whatever
                // its current position.
                stream.Seek(0, SeekOrigin.Begin);
                package.Files.Clear();

                using (var zipStream = new ZipInputStream(stream))
                {
                    zipStream.IsStreamOwner = closeStream;
                    ZipEntry zipEntry;
                    while ((zipEntry = zipStream.GetNextEntry()) != null)
                    {
                        using (var memStream = new MemoryStream())
                        {
                            zipStream.StreamCopyTo(memStream, 4194304, null, null);
                            memStream.Position = 0;
                            // At this stage every entry, signatures included, becomes a plain
                            // PackageFile; VerifyAndParse sorts them out afterwards.
                            var file = new PackageFile(cryptoService) { Content = memStream.ToArray(), Name = zipEntry.Name };
                            package.Files.Add(file);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only failures while reading the zip are wrapped here; exceptions from
                // VerifyAndParse propagate unwrapped.
                throw new PFRException(string.Format(PFRResource.ErrLoadFromStream, ex.Message, ex.StackTrace), ex);
            }

            VerifyAndParse(package, decryptFiles, unzipFiles, cryptoService, decryptCert);
            return package;
        }

        private static void VerifyAndParse(Package package, bool decryptFiles, bool unzipFiles, ICryptoService cryptoService, X509Certificate2 decryptCert)
        {
            if (package == null)
                throw new ArgumentNullException("package");

            var descriptionFile = package.GetDescriptionFile();
            // Converts the description file's content into its XML model, which drives the rest of
            // this method.
            var description = (PackageDescriptionXml)descriptionFile;
            descriptionFile.IsSpecialFile = true;
            descriptionFile.ContentType = ContentType.Xml;
            descriptionFile.DocumentType = DocumentType.Unknown;
            package.Version = MiscUtil.GetPackageVersion(description.Version);
           

            // The expected entry count is 1 for the description, plus its signature, plus each
            // document with a content node, plus each listed signature. For example, a signed
            // description with two documents, each having content and one signature, gives 1+1+2+2
            // = 6.
            var sum = 1;
            
            if (package.HasDescriptionSignature())
                sum++;

            foreach (var documentInfoXml in description.Documents)
            {
                if(documentInfoXml.Content!=null)
                    sum++;

                foreach (var signatureInfoXml in documentInfoXml.Signatures)
                    sum++;
            }

            // The comparison uses the raw entries before any signature is removed or placeholder
            // added, so one extra or missing entry fails the whole load.
            if (sum != package.Files.Count)
                throw new PFRException(PFRResource.ErrBetweenFilesAndDescription);
                
            if (package.HasDescriptionSignature())
            {
                var descriptionSignFile = package.GetFile(Constants.PackageDescriptionSignFileName);
                // The role comes from the version overload, which always returns
                // PFRRepresentative. Moving the entry into the description's Signatures keeps
                // SaveZip output the same, because signatures are written right after their file.
                var descriptionSign = new SignatureFile(string.Empty, SignerRole.Unknown, package.GetDescriptionFile(), cryptoService) { Name = Constants.PackageDescriptionSignFileName, Content = descriptionSignFile.Content, Role = GetSignerRole(package.Version) };
                package.Files.Remove(descriptionSignFile);
                package.GetDescriptionFile().Signatures.Add(descriptionSign);
            }

            package.ExchangeID = description.ExсhangeGuid;
            package.ExchangeType = description.ExchangeType.FromDescription<ExchangeType>(StringComparison.CurrentCultureIgnoreCase);
            package.TransactionType = description.TransactionType.FromDescription<TransactionType>(StringComparison.CurrentCultureIgnoreCase);
            package.SenderID = description.Sender.ID;
            package.RecepientID = description.Recipient.ID;
            package.SenderRole = description.Sender.Role.FromDescription<ParticipantRole>(StringComparison.CurrentCultureIgnoreCase);
            package.RecepientRole = description.Recipient.Role.FromDescription<ParticipantRole>(StringComparison.CurrentCultureIgnoreCase);
            package.SenderArea = description.Sender.Area;

            foreach (var documentInfoXml in description.Documents)
            {
                var packageFile = new PackageFile(cryptoService);

                if (documentInfoXml.Content == null)
                {
                    // A document listed without a content node gets an empty placeholder, so
                    // GetFileByDocID and DocumentsOfType still find it, while SaveZip writes no
                    // entry for it.
                    packageFile.NoContentNodeForDescription = true;
                    package.Files.Add(packageFile);
                }
                else
                {
                    // Throws PFRException if the description names a content entry that the
                    // archive lacks.
                    packageFile = package.GetFile(documentInfoXml.Content.FileName);
                    packageFile.IsCrypted = documentInfoXml.IsCrypted;
                    packageFile.IsZipped = documentInfoXml.IsZipped;

                    if (documentInfoXml.IsCrypted && decryptFiles)
                        packageFile.Decrypt( new List<X509Certificate2> { decryptCert } );

                    // Unzipping runs after decryption. If unzipFiles is set but decryptFiles is
                    // not, a file that is both crypted and zipped is unzipped while still
                    // encrypted.
                    if (documentInfoXml.IsZipped && unzipFiles)
                        packageFile.Unzip();
                }

                packageFile.ID = documentInfoXml.ID;
                packageFile.ContentType = GetContentType(documentInfoXml.ContentType);
                packageFile.DocumentType = documentInfoXml.DocumentType.FromDescription<DocumentType>(StringComparison.CurrentCultureIgnoreCase);

                // For payment clarification responses, a response document whose content type
                // could not be parsed is treated as XML.
                if (package.ExchangeType == ExchangeType.PaymentsClarification
                    && package.TransactionType == TransactionType.Response
                    && packageFile.DocumentType == DocumentType.Response
                    && packageFile.ContentType == ContentType.Unknown)
                {
                    packageFile.ContentType = ContentType.Xml;
                }

                foreach (var signatureInfoXml in documentInfoXml.Signatures)
                {
                    // Each listed signature entry must exist in the archive. It is removed from
                    // Files and reattached to the document it signs.
                    var signFile = package.GetFile(signatureInfoXml.FileName);
                    var sign = new SignatureFile(string.Empty, GetSignerRole(signatureInfoXml.Role), packageFile, cryptoService);
                    sign.Name = signatureInfoXml.FileName;
                    sign.Content = signFile.Content;
                    package.Files.Remove(signFile);
                    packageFile.Signatures.Add(sign);
                }
            }
        }

        /// <summary>
        /// Ignores the version and always returns PFRRepresentative.
        /// </summary>
        private static SignerRole GetSignerRole(PackageVersion version)
        {
            return SignerRole.PFRRepresentative;
        }

        private static SignerRole GetSignerRole(string role)
        {
            // "PFR" is accepted as a shorthand in any case; other values must match a SignerRole
            // description.
            if (role.Equals("PFR", StringComparison.CurrentCultureIgnoreCase))
            {
                return SignerRole.PFRRepresentative;
            }
            return role.FromDescription<SignerRole>(StringComparison.CurrentCultureIgnoreCase);
        }

        private static ContentType GetContentType(string contentType)
        {
            // Any parse failure yields Unknown instead of throwing, which lets the response
            // override above apply.
            try
            {
                return contentType.FromDescription<ContentType>(StringComparison.CurrentCultureIgnoreCase);
            }
            catch
            {
                return ContentType.Unknown;
            }
        }
    }
}
