using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Utility.Common.Archiving;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Fsgs.Repository.Infrastructure;
using LANBEREL.Fsgs.Repository.Utility;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using ICSharpCode.SharpZipLib.Zip;

namespace LANBEREL.Fsgs.Repository.Packaging
{
    /// <summary>
    /// Класс, представляющий файл, находящийся в пакете
    /// </summary>
    public class PackageFile : PackageItem
    {
        // конструктор вызывается непосредственно при создании описания, вложенного в пакет
        internal PackageFile(ICryptoService cryptoService) : base(cryptoService)
        {
            // Every file starts with an empty signature list and a fresh ID. The reading
            // constructor then overwrites the ID with the one stored in the package.
            Signatures = new List<SignatureFile>();
            ID = Utils.GenerateNewUuid();
        }

        /// <summary>
        /// Инициализация экземпляра объекта описания содержимого файла.
        /// Используется при создании пакета
        /// </summary>
        /// <param name="contentType">Идентификатор содержимого файла.</param>
        /// <param name="documentType">Идентификатор типа файла.</param>
        /// <param name="cryptoService"></param>
        public PackageFile(ContentType contentType, DocumentType documentType,ICryptoService cryptoService) 
            :this(cryptoService)
        {
            // The creation path sets only the type identifiers. Name keeps the generated value
            // from the PackageItem constructor until the caller changes it.
            ContentType = contentType;
            DocumentType = documentType;
        }

        /// <summary>
        /// Инициализация экземпляра объекта описания содержимого файла.
        /// Используется при чтении пакета
        /// </summary>
        public PackageFile(string name, string id, ContentType contentType, DocumentType documentType,
                           bool isZipped, ICryptoService cryptoService)
            : this(contentType, documentType, cryptoService)
        {
            // These assignments run after the chained constructors, so the values read from the
            // package replace the generated name and ID.
            Name = name;
            ID = id;
            IsZipped = isZipped;
        }

        /// <summary>
        /// Уникальный идентификатор файла в пакете.
        /// Устанавливается при создании экземпляра.
        /// После добавления файла в пакет не изменяется.
        /// </summary>
        public string ID { get; internal set; }

        /// <summary>
        /// Исходное имя файла. Не записывается в ZIP-архив пакета.
        /// </summary>
        public string OriginalName { get; set; }

        /// <summary>
        /// Исходное содержимое файла. Для незашифрованного несжатого файла совпадает с Content
        /// </summary>
        private byte[] OriginalContent { get; set; }

        /// <summary>
        /// Определяет, сжат ли файл в ZIP-архив.
        /// </summary>
        public bool IsZipped { get; internal set; }

        /// <summary>
        /// Определяет, зашифрован ли файл.
        /// </summary>
        public bool IsCrypted { get; internal set; }

        /// <summary>
        /// Идентификатор типа содержимого файла
        /// </summary>
        public ContentType ContentType { get; set; }

        /// <summary>
        /// Идентификатор типа файла
        /// </summary>
        public DocumentType DocumentType { get; set; }

        /// <summary>
        /// Считается, что файл представляет специальную конструкцию первого уровня.
        /// В такой файл отсылать описание (package_content) не нужно, например, XmlData.
        /// </summary>
        public bool IsSpecialFile { get; internal set; }

        /// <summary>
        /// Список ЭЦП для данного файла
        /// </summary>
        public List<SignatureFile> Signatures { get; private set; }

        /// <summary>
        /// Нет записи в тэге PackageFileItem в package_content, включено для обработки пакетов
        /// СТАТА, имеющих такое несоответстие с XSD
        /// </summary>
        public bool NoContentNodeForDescription { get; internal set; }

        /// <summary>
        /// True only for a non-null array with at least one byte. The new byte[0] set by
        /// PackageItem counts as no content.
        /// </summary>
        public bool HaveContent
        {
            get
            {
                return Content != null && Content.Length != 0;
            }
        }


        /// <summary>
        /// Подписывает файл указанным сертификатом.
        /// </summary>
        /// <param name="certThumbprint">Подпечаток сертификата, использующегося для подписи.</param>
        /// <returns>Созданная подпись</returns>
        ///<param name="role"></param>
        public SignatureFile AddSign(string certThumbprint, ParticipantRole role)
        {
            // Signing needs content, and the certificate must be found in the local store by
            // thumbprint. Either failure throws before any signature is created.
            EnshureContent();
            EnsureCertificate(CryptoService.CertLocator.FindMyCert(certThumbprint));

            try
            {
                SignatureFile signatureFile = null;
                // The signature always covers the content saved before the first Zip or Encrypt,
                // not the current zipped or encrypted bytes. This lets a signature be added after
                // those steps and still verify against the plain document.
                using (var fileContentStream = GetContentToSign().AsStream())
                {
                    signatureFile = new SignatureFile(certThumbprint, role, this, CryptoService)
                    {
                        Content = CryptoService.GetSign(fileContentStream, certThumbprint, Constants.DigestAlgorithmOid)
                    };
                    // The signature is recorded only after GetSign returns. If signing fails, no
                    // partial entry is left in Signatures.
                    Signatures.Add(signatureFile);
                }
                return signatureFile;
            }
            catch (Exception e)
            {
                // Every signing failure is rethrown as FsgsException with the file's OriginalName,
                // keeping the inner exception.
                throw new FsgsException(string.Format(Text.ErrSigningPackageFile, OriginalName, Environment.NewLine, e.Message), e);
            }
        }

        /// <summary>
        /// Добавляет вторую (усиленную) подпись.
        /// </summary>
        /// <param name="certThumbprint">Подпечаток сертификата, 
        /// использующегося для подписи второй подписи</param>
        /// <param name="role"></param>
        /// <param name="fileContent">Содержимое файла для добавления второй подписи</param>
        /// <param name="signContent">Подписанный файл для добавления второй подписи</param>
        /// <returns>Созданная подпись</returns>
        public SignatureFile AddDoubleSign(string certThumbprint, ParticipantRole role,
                        byte[] fileContent, byte[] signContent)
        {
            // The second signature is computed over the caller's fileContent and signContent, not
            // over this file's Content. The content check here only guards the file's own state.
            EnshureContent();
            EnsureCertificate(CryptoService.CertLocator.FindMyCert(certThumbprint));

            try
            {
                SignatureFile signatureFile = null;
                using (var fileContentStream = fileContent.AsStream())
                {
                    signatureFile = new SignatureFile(certThumbprint, role, this, CryptoService)
                    {
                        Content = CryptoService.AddSign(fileContentStream, signContent, certThumbprint,
                                                        Constants.DigestAlgorithmOid)
                    };
                    Signatures.Add(signatureFile);
                }
                return signatureFile;
            }
            catch (Exception e)
            {
                throw new FsgsException(string.Format(Text.ErrSigningPackageFile, OriginalName, Environment.NewLine, e.Message), e);
            }
        }

        /// <summary>
        /// Шифрует файл с использованием переданных сертификатов.
        /// Предварительно сохраняется исходное содержимое.
        /// </summary>
        /// <param name="recipientThumbprints">Подпечатки сертификатов, которыми шифруется файл.</param>
        public PackageFile Encrypt(string[] recipientThumbprints)
        {
            // The pre-encryption bytes are saved first, so GetContentToSign and
            // TryGetOriginalContent still return plain data after Content is replaced.
            EnshureContent();
            SaveOriginalContent();

            using (var fileContentStream = Content.AsStream())
            using (var encryptedStream = StreamLocator.GetTempStream(Content.Length))
            {
                // Content becomes the encrypted output for all given recipients. IsCrypted is set
                // only if Encrypt returns without throwing.
                CryptoService.Encrypt(fileContentStream, encryptedStream, recipientThumbprints, Constants.EncodeIdentifier);
                Content = encryptedStream.ReadAllBytes();
                IsCrypted = true;
            }

            return this;
        }

        /// <summary>
        /// Шифрует файл с использованием переданного сертификата.
        /// Предварительно сохраняется исходное содержимое.
        /// </summary>
        /// <param name="recipientThumbprint">Подпечаток сертификата, которым шифруется файл.</param>
        public PackageFile Encrypt(string recipientThumbprint)
        {
            return Encrypt(new[] {recipientThumbprint});
        }

        /// <summary>
        /// Расшифровывает файл, используя сертификаты с указанными подпечатками.
        /// </summary>
        /// <param name="priorityCertsThumbprints">Сертификаты, приоритетные при расшифровании</param>
        public PackageFile Decrypt(IEnumerable<X509Certificate2> priorityCertsThumbprints)
        {
            // Decrypt does not touch OriginalContent. After a zip-then-encrypt sequence,
            // decrypting yields the zipped bytes, and Unzip must follow to get the plain data.
            EnshureContent();
            try
            {
                using (var fileContentStream = Content.AsStream())
                using (var decryptedStream = StreamLocator.GetTempStream(Content.Length))
                {
                    CryptoService.DecryptWithPriority(fileContentStream, decryptedStream, priorityCertsThumbprints);
                    Content = decryptedStream.ReadAllBytes();
                    IsCrypted = false;
                }
            }
            catch (Exception e)
            {
                // Decryption errors are reported using Name, not OriginalName, with the inner
                // message appended on a new line.
                throw new FsgsException(string.Format(Text.ErrDecryptingPackageFile, Name) + Environment.NewLine + e.Message, e);
            }
            return this;
        }

        /// <summary>
        /// Сжимает файл, заменяя его содержимое на содержимое ZIP-архива, созданного из исходного файла.
        /// При методе возвращает ссылку на экземпляр данноо объекта.
        /// </summary>
        public PackageFile Zip()
        {
            EnshureContent();
            using (var zippedContent = new MemoryStream())
            {
                // The original is saved only if nothing was saved before. Zipping
                // already-encrypted content keeps the first, plain snapshot.
                SaveOriginalContent();
                using (var zipOutputStream = new ZipOutputStream(zippedContent))
                {
                    // Zip64 is turned off so the archive is written in the classic ZIP format,
                    // without Zip64 extensions.
                    zipOutputStream.UseZip64 = UseZip64.Off;
                    // The archive holds exactly one entry, named after the package file's Name.
                    zipOutputStream.PutNextEntry(new ZipEntry(Name));
                    zipOutputStream.Write(Content, 0, Content.Length);
                }
                // ToArray is called after the ZipOutputStream is disposed, because disposing
                // writes the central directory that finishes the archive.
                Content = zippedContent.ToArray();
                IsZipped = true;
            }
            return this;
        }

        /// <summary>
        /// Распаковывает содержимое файла из ZIP-архива.
        /// </summary>
        public PackageFile Unzip()
        {
            EnshureContent();
            using (var zipStream = new ZipInputStream(new MemoryStream(Content)))
            {
                // Only the first entry is read. Any further entries in the archive are ignored.
                zipStream.GetNextEntry();
                Content = ZipInputStreamReader.ReadAllBytesFromStream(zipStream, false);
                IsZipped = false;
            }

            return this;
        }

        /// <summary>
        /// Возвращает исходное содержимое файла.
        /// Если не были проведены операции шифрования или архивации, возвращается текущее содержимое.
        /// </summary>
        public byte[] TryGetOriginalContent()
        {
            // An empty snapshot is treated like no snapshot, so the current Content is returned.
            return OriginalContent != null && OriginalContent.Length != 0 ? OriginalContent : Content;
        }

        /// <summary>
        /// Выбрасывает исключение при отсутствии содержимого файла.
        /// </summary>
        private void EnshureContent()
        {
            if (!HaveContent)
                throw new FsgsException(Text.ErrPackageFileContent);
        }

        /// <summary>
        /// Выбрасывает исключение при отсутствии сертификата.
        /// </summary>
        private void EnsureCertificate(X509Certificate2 certificate)
        {
            // This throws a plain Exception, not an FsgsException. The catch blocks in the signing
            // methods do not wrap it because the call sits outside their try.
            if (certificate == null)
                throw new Exception(LANBEREL.Resources.Common.Text.CompanyCertNotFound);
        }

        /// <summary>
        /// Получение контента файла, для подписи.
        /// Возвращает исходное содержимое файла, если были проведены операции шифрования или архивации
        /// Если нет - текущее
        /// </summary>
        private byte[] GetContentToSign()
        {
            return OriginalContent != null && OriginalContent.Length > 0 ? OriginalContent : Content;
        }

        /// <summary>
        /// Сохранение исходного содержимого файла, если это не было сделано ранее.
        /// </summary>
        private void SaveOriginalContent()
        {
            if (OriginalContent != null && OriginalContent.Length != 0)
                return;

            // A copy is taken so that later reassignments of Content cannot alter the saved
            // original.
            OriginalContent = new byte[Content.Length];
            Content.CopyTo(OriginalContent, 0);
        }
    }
}
