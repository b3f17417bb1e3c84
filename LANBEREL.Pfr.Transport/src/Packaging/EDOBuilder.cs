/*
 * Builds an EDO package around a single document. AddDocument reads a stream into a package file,
 * optionally zips and encrypts it, and appends it to the package. AddDescription then serializes
 * an XML inventory of that file and the sender company into a second file.
 * AddDescriptionAndSpecDocuments also adds the signer certificate file. Every method appends to
 * the Files list of the one EDOPackage created in the constructor, so the document must be added
 * first and the description after it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Pfr.Repository.CommonTypes;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Xml.Documents;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Pfr.Repository.Xml;
using LANBEREL.Utility.Extensions.EnumExtensions;
using System.Xml;

namespace LANBEREL.Pfr.Transport.Packaging
{
    /// <summary>
    /// Builds an electronic document package with exactly one document, a description file and the
    /// signer certificate file.
    /// </summary>
    internal class EDOBuilder : IPackageBuilder
    {
        /// <summary>
        /// Created once per builder with the transaction type, and shared by every method that adds
        /// files.
        /// </summary>
        protected readonly EDOPackage _package;
        protected readonly ICryptoService _cryptoService;
        protected readonly PfrCompanyInfo _senderCompany;
        /// <summary>
        /// Used only in the description file name, with its dashes removed.
        /// </summary>
        protected readonly string _recipientIdentifier;

        public List<string> ExtraPFRCertThumbprints { get; } = new List<string>();

        public EDOBuilder(ICryptoService cryptoService, PfrCompanyInfo senderCompany, string recipientIdentifier, Pfr.DAL.Enums.TransactionType transactionType)
        {
            _package = new EDOPackage(transactionType);
            _cryptoService = cryptoService;
            _senderCompany = senderCompany;
            _recipientIdentifier = recipientIdentifier;
        }

        #region IPackageBuilder Members

        public IPackage Package { get { return _package; } }

        public void AddDescription(SignerRole signerRole, string signerThumbprint)
        {
            // Single() throws unless exactly one file exists, so exactly one document must be
            // added before the description, and the description only once.
            var edoFile = _package.Files.Single();

            // Document fields come from the single file as it is stored, so FileName already
            // carries any ".gz" or ".enc" suffix. IsCrypted is the byte of the flag as text, "1"
            // or "0". IP_FIO is null when the sender has no IPFio, and an empty middle name
            // becomes null. CertFileName matches the name that AddDescriptionAndSpecDocuments
            // gives the certificate file. The GUID is parsed from the document ID, so an ID that
            // is not a GUID string throws here. The date is local time with its UTC offset.
            var xml = new EDOPackageDescriptionXml
            {
                Inventory = new EDOInventory
                {
                    CertFileName = signerThumbprint + ".cer",
                    Company = new EDOCompany
                    {
                        Inn = _senderCompany.Inn,
                        Kpp = _senderCompany.Kpp,
                        OrgName = _senderCompany.OrgName,
                        RegNumber = _senderCompany.RegNumber,
                        IP_FIO = _senderCompany.IPFio == null ? null : new EDOFIO
                        {
                            FirstName = _senderCompany.IPFio.Имя,
                            LastName = _senderCompany.IPFio.Фамилия,
                            MiddleName = _senderCompany.IPFio.Отчество.NullIfEmpty()
                        }
                    },
                    Document = new EDODocumentXml
                    {
                        Code = edoFile.PFRDocumentType.ToDescription(),
                        FileName = edoFile.Name,
                        IsCompressed = edoFile.IsZipped,
                        Type = GetMimeType(edoFile.ContentType)
                    },
                    IsCrypted = System.Convert.ToByte(edoFile.IsCrypted).ToString(),
                    Operator = new EDOOperator //для отправки документа неизвестно
                    {
                        Name = string.Empty,
                        RegNumber = string.Empty
                    }
                },
                ServiceInformation = new EDOServiceInformation
                {
                    Date = System.DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"),
                    GUID = new System.Guid(edoFile.ID).ToString()
                }
            };

            using (var ms = new MemoryStream())
            {
                var serializer = new XmlSerializer(typeof(EDOPackageDescriptionXml));
                serializer.Serialize(ms, xml);

                // This constructor takes no content or document type, and the description file is
                // neither zipped nor encrypted.
                var packageFile = new EDOPackageFile(_cryptoService);

                packageFile.Content = ms.ReadAllBytes();
                // Example: RegNumber 087-001, recipient 12-34 and the date 20240131 give
                // "ПФР_087-001_1234_ОСП_20240131_<guid>.xml". Only the recipient has its dashes
                // removed.
                packageFile.OriginalName = packageFile.Name = string.Format("ПФР_{0}_{1}_ОСП_{2}_{3}.xml",
                   _senderCompany.RegNumber,
                   _recipientIdentifier.Replace("-",""),
                   System.DateTime.Now.ToString("yyyyMMdd"),
                   System.Guid.NewGuid());

                // After this the package holds two files, so a second AddDescription call fails at
                // Single().
                _package.Files.Add(packageFile);
            }
        }

        public void AddDescriptionAndSpecDocuments(SignerRole signerRole, string signerThumbprint, string recepientThumbprint,
            string subject, string responseTo, PFRLetterKind category)
        {
            // The description is added first and the certificate file second, which fixes their
            // order in Files.
            AddDescription(signerRole, signerThumbprint);

            // The certificate is looked up after the description is already added, so a failure
            // here leaves the package with a description but no certificate file.
            var cert = _cryptoService.CertLocator.FindCert(signerThumbprint);
            if (cert == null)
                throw new System.Exception(string.Format("В хранилище не найден сертификат подписанта {0}", signerThumbprint));

            var certFile = new EDOPackageFile(_cryptoService);
            // The certificate's raw bytes are stored as they are, under the thumbprint plus
            // ".cer", the name the description already refers to.
            certFile.Content = cert.RawData;
            certFile.OriginalName = certFile.Name = signerThumbprint + ".cer";
            _package.Files.Add(certFile);
        }
        
        public IPackageFile AddDocument(Stream stream, bool closeStream, string originalFileName,
            ContentType contentType, DocumentType exchangeDocumentType, PFRDocumentType documentType, bool zip, bool crypt,
            string cryptThumbprint, bool storeOriginalDataHashOnly = false)
        {
            try
            {
                // The content type chosen here later decides the MIME type in the description,
                // through GetMimeType.
                var file = new EDOPackageFile(contentType, exchangeDocumentType, documentType, _cryptoService);
                
                file.Content = stream.ReadAllBytes();
                file.OriginalName = file.Name = originalFileName;
                
                // The extensions follow the order of the steps: zip first, then encryption, giving
                // "name.gz.enc".
                if (zip)
                {
                    // Zip runs on the raw content, so encryption then applies to the compressed
                    // bytes.
                    file.Zip();
                    file.Name += ".gz";
                }

                if (crypt)
                {
                    // The thumbprint is used only when crypt is true; otherwise it is ignored.
                    file.Encrypt(cryptThumbprint);
                    file.Name += ".enc";
                }

                // The file is appended only after zipping and encryption have succeeded, so a
                // failure in either leaves the package unchanged.
                _package.Files.Add(file);

                return file;
            }

            finally
            {
                // The stream is closed only on request, even when reading fails; setting the local
                // to null has no effect for the caller.
                if (closeStream)
                {
                    stream.Close();
                    stream = null;
                }
            }
        }
        #endregion

        private string GetMimeType(ContentType contentType)
        {
            switch (contentType)
            {
                // Both code pages map to the same "text/plain", so the description does not record
                // the encoding.
                case ContentType.Plain1251:
                case ContentType.Plain866:
                    return "text/plain";

                case ContentType.Xml:
                   return "application/xml"; 
                            
                case ContentType.Html:
                    return "text/html";

                // Any other content type throws, so AddDescription fails for documents of such
                // types.
                default:
                    throw new System.Exception(string.Format("Неизвестный тип содержимого {0}", contentType));
            }
        }
    }
}
