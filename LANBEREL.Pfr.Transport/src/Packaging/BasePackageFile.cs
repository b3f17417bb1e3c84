/*
 * Base for files placed in a PFR package: a new file gets a fresh ID and an empty signature list,
 * and it carries type, compression and encryption flags. Encrypt and Decrypt both require content
 * and run the bytes through the crypto service into a memory stream. They swap the result into
 * Content and change IsCrypted only on success; any failure is rethrown as PFRException with the
 * inner message. Zipping is left to subclasses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Properties;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.Transport.Packaging
{
    /// <summary>
    /// Файл пакета с описанием (идентификатор, тип, признаки сжатия и шифрования) и подписями;
    /// шифрует и расшифровывает свое содержимое через сервис криптографии.
    /// </summary>
    public abstract class BasePackageFile : PackageItem
    {
        /// <summary>
        /// ГОСТ 28147-89
        /// </summary>
        private const string EncryptionAlgorithmOid = "1.2.643.2.2.21";

        protected BasePackageFile(ICryptoService cryptoService) : base(cryptoService)
        {
            // The ID is made from a new GUID, so each file instance gets its own.
            ID = Guid.NewGuid().ToPFRString();
            Signatures = new List<SignatureFile>();
        }

        public string ID { get; internal set; }

        /// <summary>
        /// Имя файла до помещения в пакет
        /// </summary>
        public string OriginalName { get; set; }

        public ContentType ContentType { get; internal set; }

        public DocumentType DocumentType { get; internal set; }

        public bool IsCrypted { get; internal set; }

        public bool IsZipped { get; internal set; }

        public bool HaveContent
        {
            // Null and zero-length content both count as no content.
            get { return Content != null && Content.Length != 0; }
        }

        public List<SignatureFile> Signatures { get; private set; }

        protected void EnshureContent()
        {
            // Called before encrypting or decrypting; it throws outside their try blocks, so this
            // error is not wrapped again.
            if (!HaveContent)
                throw new PFRException(string.Format(PFRResource.ErrFileHasNoContent, Name));
        }

        public virtual IPackageFile Encrypt(params string[] recipientThumbprints)
        {
            EnshureContent();
            try
            {
                using (var source = Content.AsStream())
                using (var crypted = new MemoryStream())
                {
                    // Encrypts for every listed recipient thumbprint with the algorithm named by
                    // the OID above.
                    CryptoService.Encrypt(source, crypted, recipientThumbprints, new AlgorithmIdentifier(new Oid(EncryptionAlgorithmOid)));
                    Content = crypted.ToArray();
                }
            }
            catch (Exception ex)
            {
                // Content is replaced only after encryption has finished, so on failure the old
                // bytes and IsCrypted stay as they were.
                throw new PFRException(PFRResource.ErrEncryptingPackageFile + Environment.NewLine + ex.Message, ex);
            }
            IsCrypted = true;
            // Derived types must implement IPackageFile; otherwise this cast throws at run time.
            return (IPackageFile)this;
        }

        public virtual IPackageFile Decrypt(IEnumerable<X509Certificate2> certsPriority)
        {
            EnshureContent();
            try
            {
                using (var source = Content.AsStream())
                using (var decrypted = new MemoryStream())
                {
                    CryptoService.DecryptWithPriority(source, decrypted, certsPriority);
                    Content = decrypted.ToArray();
                }
            }
            catch (Exception ex)
            {
                // The file name goes into the message so the failing file can be told apart.
                throw new PFRException(string.Format(PFRResource.ErrDecryptingPackageFile, Name) + Environment.NewLine + ex.Message, ex);
            }
            IsCrypted = false;
            return (IPackageFile)this;
        }

        public abstract IPackageFile Zip();

        public abstract IPackageFile Unzip();
    }
}
