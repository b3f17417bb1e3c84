/*
 * Defines the items that make up a package: a base item with a generated name and byte content, a
 * detached signature file, and a PIO v3.2 document file. PackageFile can be zipped, encrypted and
 * signed. Before the first zip or encrypt, it keeps either a copy of its bytes or just their hash.
 * AddSign then signs that saved data rather than the transformed Content. SignatureFile checks a
 * signature against its document's Content and can also build the signer's certificate chain. It
 * caches the outcome after the first check, or after Initialize supplies a stored result.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Properties;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.StreamExtensions;
using LANBEREL.Utility.Streams;
using LANBEREL.Resources;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using System.IO.Compression;

namespace LANBEREL.Pfr.Transport.Packaging
{
    /// <summary>
    /// Общий абстрактный класс для файлов, сдержащихся в пакете и файлов ЭДО в формате ПИО 3.2
    /// </summary>
    public abstract class PackageItem
	{
        /// <summary>
        /// This may be null. It is checked only when the CryptoService property is read, so an item
        /// built without a service still works until a crypto operation runs.
        /// </summary>
        private readonly ICryptoService _cryptoService;

		/// <summary>
		/// Имя файла
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Содержимое файла документа
		/// если работа с обычным файлом, то есть файлом, закриптованным
		/// локальными крипто-провайдерами, таким как валидация и т.д.,
		/// то в этом случае просто считываем весь файл в память и работаем с ним 
		/// по старому - все относительно небольшие файлы
		/// </summary>
		public byte[] Content { get; set; }

		/// <summary>
		/// A missing service surfaces here, on first use, as an ArgumentNullException rather than
		/// at construction.
		/// </summary>
		protected ICryptoService CryptoService 
        {
            get
            {
                if (_cryptoService == null)
                    throw new ArgumentNullException("cryptoService");
                return _cryptoService;
            }
        
        }

		/// <summary>
		/// Конструктор элемента пакета
		/// </summary>
		protected PackageItem(ICryptoService cryptoService)
		{
			// Content starts as an empty array, never null.
			Content = new byte[0];
			// Each item gets a new name built from a fresh GUID through the shared file-name
			// template.
			Name = NewFileName();
            _cryptoService = cryptoService;
		}
		/// <summary>
		/// Сгенерить имя файла
		/// </summary>
		private static string NewFileName()
		{
			return String.Format(Constants.PackageContentFileNameTemplate, Guid.NewGuid().ToPFRString());
		}
	}

	/// <summary>
	/// Элемент пакета, представляющий собой подпись для файла пакета
	/// </summary>
	public class SignatureFile : PackageItem
	{
        /// <summary>
        /// Игнорировать проверку отзыва сертификата
        /// </summary>
        public static bool DisableCertRevocationCheck { get; set; }

        /// <summary>
        /// This is a static switch for the whole process. When set, VerifyCert returns true without
        /// building a chain.
        /// </summary>
        public static bool DisableChainCheck { get; set; }

		public string Thumbprint { get; private set; }

		public SignerRole Role { get; internal set; }

		/// <summary>
		/// Meaningful only once _verificationDone is true.
		/// </summary>
		private Boolean Verified { get; set; }

        /// <summary>
        /// Set by Initialize or by the first Verify call. After that, Verify returns the cached
        /// Verified value whatever arguments it receives.
        /// </summary>
        private bool _verificationDone;

		public IPackageFile Document { get; private set; }

        public string SignatureErrorDescription { get; set; }
        public string CertifcateErrorDescription { get; set; }

        /// <summary>
        /// A newline is inserted only when both parts are non-empty. For example, "bad sign" and
        /// "revoked" give "bad sign", a newline, then "revoked". When both are null, string
        /// concatenation yields an empty string, not null.
        /// </summary>
        public string FullErrorDescription
        {
            get
            {
                var fullDesc = SignatureErrorDescription;
                if (!string.IsNullOrEmpty(fullDesc) && !string.IsNullOrEmpty(CertifcateErrorDescription))
                {
                    fullDesc += Environment.NewLine;
                }
                fullDesc += CertifcateErrorDescription;
                return fullDesc;
            }
        }

		/// <summary>
		/// Создать элемент пакета, представляющий собой подпись для файла пакета
		/// </summary>
		/// <param name="thumbprint">Thumbprint - используемого сертификата для подписания файла</param>
		/// <param name="role">Роль, в который выступает подписант</param>
		/// <param name="document">Файл пакета на котором подпись производиться</param>
		public SignatureFile(string thumbprint, SignerRole role, IPackageFile document, ICryptoService cryptoService) : base(cryptoService)
		{
			// The signed document supplies the data that VerifySign checks this signature against.
			Document = document;
			Thumbprint = thumbprint;
			Role = role;
		}

		/// <summary>
		/// Инициализировать файл ранее подписанного или неподписанного
		/// </summary>
		/// <param name="thumbprint">Thumbprint - используемого сертификата для подписания файла</param>
		/// <param name="verified">Прошла ли успешно валидация ЭЦП хранимого значения</param>
		public void Initialize(string thumbprint, Boolean verified, string note, string certNote)
		{
			// Restores a result stored earlier, so later Verify calls return it without touching
			// the crypto service.
			Thumbprint = thumbprint;
			Verified = verified;
            _verificationDone = true;
			SignatureErrorDescription = note;
			CertifcateErrorDescription = certNote;
		}

		public bool Verify(bool verifyCert)
		{
		    return Verify(null, verifyCert);
		}

		public bool Verify(X509Certificate2 signatureCert, bool verifyCert)
		{
			// The cache also applies across different verifyCert values. A first call with false
			// fixes the result for a later call with true.
			if (_verificationDone)
			{
				return Verified;
			}
			var certVerified = false;
		    // signatureCert may come in as null. The crypto service fills it through ref, and the
		    // certificate check below uses that filled value.
		    var signVerified = VerifySign(ref signatureCert);
			if (verifyCert)
			{
				certVerified = VerifySignCert(signatureCert);
			}
            // When verifyCert is false, the certificate outcome is ignored and only the signature
            // decides.
            var certVerifiedToReport = !verifyCert || certVerified;
		    Verified = signVerified && certVerifiedToReport;

			// Marked done even when verification fails, so a failure is cached just like a
			// success.
			_verificationDone = true;

			return Verified;

		}

		private bool VerifySign(ref X509Certificate2 signatureCert)
		{
			string error;
			// The signature is checked against the document's current Content bytes.
			var verified = VerifySign(CryptoService, Document.Content, Content, Name, ref signatureCert, out error);
			this.SignatureErrorDescription = error;
            // After a successful lookup, the stored thumbprint is replaced by the thumbprint of
            // the certificate found in the signature.
            if (signatureCert != null)
                Thumbprint = signatureCert.Thumbprint;
            return verified;
		}

        /// <summary>
        /// This method never throws. Any exception becomes a false result, with the exception's
        /// message in error.
        /// </summary>
        public static bool VerifySign(ICryptoService cryptoService, byte[] data, byte[] sign, string signatureName, ref X509Certificate2 signatureCert, out string error)
        {
            error = null;

            try
            {
                using (var s1 = data.AsStream())
                {
                    using (var s2 = sign.AsStream())
                    {
                        cryptoService.VerifySign(s1, s2, ref signatureCert);
                    }
                }

                // If no certificate comes back, the signer count is treated as wrong. The throw is
                // caught below and turned into the error text.
                if (signatureCert == null)
                {
                    throw new PFRException("Неверное число подписантов для файла " + signatureName);
                }

                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

		/// <summary>
		/// A missing certificate fails with the resource message and never reaches chain building.
		/// </summary>
		private bool VerifySignCert(X509Certificate2 signatureCert)
		{
			string certError;
			if (signatureCert == null)
			{
			    certError = PFRResource.ErrSignCertNotFound;
				CertifcateErrorDescription = certError;
				return false;
			}

		    // The revocation choice comes from the static DisableCertRevocationCheck setting.
		    var verified = VerifyCert(signatureCert, DisableCertRevocationCheck, out certError);
			if (!verified)
			{
				CertifcateErrorDescription = certError;
			}
		    return verified;
		}

		public X509Certificate2[] GetCertificates()
		{
			using (Stream s = this.Content.AsStream())
			{
				return CryptoService.GetCertsFromSign(s);
			}
		}

        /// <summary>
        /// A null certificate throws before the DisableChainCheck shortcut, so it throws even when
        /// chain checks are off.
        /// </summary>
        public static bool VerifyCert(X509Certificate2 cert, bool disableRevocationCheck, out string certError)
        {
            certError = null;

            if (cert == null)
				throw new ArgumentNullException("cert");
            if (DisableChainCheck)
                return true;

            var chain = new X509Chain();
            if (disableRevocationCheck)
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            }
            else
            {
                // Revocation is looked up online, within the retrieval timeout set below.
                chain.ChainPolicy.RevocationMode = X509RevocationMode.Online; //Проверяем отозванность
            }
			// Revocation is checked for the whole chain except the root certificate.
			chain.ChainPolicy.RevocationFlag = X509RevocationFlag.ExcludeRoot; //Проверяем сертификаты удостоверяющего центра, но не корневой.
            chain.ChainPolicy.UrlRetrievalTimeout = TimeSpan.FromSeconds(10); //Таймаут при чтении
			chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;

			// On failure, the StatusInformation text of every chain status is joined with no
			// separator and trimmed. certError stays null when there is no status text.
			var chainBulded = chain.Build(cert);
			if (chainBulded) return true;

			var strb = new StringBuilder();
			foreach (var status in chain.ChainStatus) strb.Append(status.StatusInformation);
            if (strb.Length > 0)
                certError = strb.ToString().Trim();

			return false;
        }


        /// <summary>
        /// Discards the error text.
        /// </summary>
        public static bool VerifyCert(X509Certificate2 cert, bool disableRevocationCheck)
        {
            string certError;
            return VerifyCert(cert, disableRevocationCheck, out certError);
        }

        /// <summary>
        /// Uses the static revocation setting and returns the error text.
        /// </summary>
        public static bool VerifyCert(X509Certificate2 cert, out string certError)
        {
            return VerifyCert(cert, DisableCertRevocationCheck, out certError);
        }

        /// <summary>
        /// Uses the static revocation setting and discards the error text.
        /// </summary>
        public static bool VerifyCert(X509Certificate2 cert)
        {
            string certError;
            return VerifyCert(cert, DisableCertRevocationCheck, out certError);
        }
	}

	/// <summary>
	/// Элемент пакета, представляющий собой файл в формате ПИО v3.2
	/// </summary>
	public class PackageFile : BasePackageFile, IPackageFile
	{
        internal PackageFile(ICryptoService cryptoService)
            : base(cryptoService)
        {
        }

		/// <summary>
		/// Создать объект элемента пакета, представляющий собой файл в формате ПИО v3.2
		/// </summary>
        /// <param name="contentType">Формат (вид) документа</param>
        /// <param name="documentType">Тип</param>
		public PackageFile(ContentType contentType, DocumentType documentType, ICryptoService cryptoService)
            :this(cryptoService)
		{
            ContentType = contentType;
            DocumentType = documentType;
        }
		/// <summary>
		/// Создать объект элемента пакета, представляющий собой файл в формате ПИО v3.2 (С пустым содержимым)
		/// </summary>
        /// <param name="contentType">Формат (вид) документа</param>
        /// <param name="documentType">Тип документа</param>
		public PackageFile(string name, string id, ContentType contentType, DocumentType documentType, Boolean isZipped, ICryptoService cryptoService)
            :this(contentType, documentType, cryptoService)
		{
			// Name, ID and the zipped flag are set directly while Content stays empty, for files
			// whose bytes are supplied later.
			Name = name;
			ID = id;
			IsZipped = isZipped;
		}

		/// <summary>
		/// Holds the bytes as they were before the first zip or encrypt. It stays unset in
		/// hash-only mode.
		/// </summary>
		private byte[] OriginalContent { get; set; }

        public bool IsSpecialFile { get; internal set;}

        public bool NoContentNodeForDescription { get; internal set; }

		/// <summary>
		/// When true, SaveOriginalContent keeps only a hash of the pre-transform bytes, and AddSign
		/// signs that hash.
		/// </summary>
		public bool StoreOnlyHashOfOriginalContent { get; set; }

		public byte[] OriginalDataHash { get; private set; }

		/// <summary>
		/// Подписать документ КЭП
		/// </summary>
        /// <param name="certThumbprint">Thumbprint сертификата</param>
        /// <param name="role">Роль, в которой выступает подписант</param>
		public SignatureFile AddSign(string certThumbprint, SignerRole role)
		{
			EnshureContent();
			
			// A missing certificate throws here, before the try block, so that error is not
			// wrapped in PFRException.
			EnsureCertificate(CryptoService.CertLocator.FindMyCert(certThumbprint));
			try
			{
				// In hash mode, SaveOriginalContent computes the hash from the current Content
				// unless Zip or Encrypt already saved it. Calling AddSign after Zip therefore
				// still signs the pre-zip data.
				if(StoreOnlyHashOfOriginalContent)
				{
					SaveOriginalContent();
					var packageFileSign = new SignatureFile(certThumbprint, role, this, CryptoService)
                    {
						Content = CryptoService.GetSignByHash(OriginalDataHash, certThumbprint, Constants.DigestAlgorithmOid, Constants.SignatureAlgorithmOid)
                    };
                    Signatures.Add(packageFileSign);
					return packageFileSign;
				}

				// Uses the saved pre-transform bytes when they exist, otherwise the current
				// Content.
				using(var stream = GetContentToSign().AsStream())
				{
                    var packageFileSign = new SignatureFile(certThumbprint, role, this, CryptoService)
                    {
						Content = CryptoService.GetSign(stream, certThumbprint, Constants.DigestAlgorithmOid)
                    };
					Signatures.Add(packageFileSign);
					return packageFileSign;
				}
			}
			catch(Exception ex)
			{
				// Every signing failure is rethrown with the file's original name and the inner
				// message.
				throw new PFRException(String.Format(PFRResource.ErrSigningPackageFile, OriginalName, Environment.NewLine, ex.Message), ex);
			}
		}

        /// <summary>
        /// Добавить вторую подпись к документу КЭП
        /// </summary>
        /// <param name="certThumbprint">Thumbprint сертификата</param>
        /// <param name="role">Роль, в которой выступает подписант</param>
        public SignatureFile AddDoubleSign(string certThumbprint, SignerRole role, byte[] fileContent, byte[] signContent)
        {
            // Content must exist, but the signature is computed over the fileContent argument. It
            // is then added to the existing signContent rather than to this file's Content.
            EnshureContent();

            EnsureCertificate(CryptoService.CertLocator.FindMyCert(certThumbprint));
            try
            {
                using (var stream = fileContent.AsStream())
                {
                    var packageFileSign = new SignatureFile(certThumbprint, role, this, CryptoService)
                    {
                        Content = CryptoService.AddSign(stream, signContent, certThumbprint, Constants.DigestAlgorithmOid)
                    };
                    Signatures.Add(packageFileSign);
                    return packageFileSign;
                }
            }
            catch (Exception ex)
            {
                throw new PFRException(String.Format(PFRResource.ErrSigningPackageFile, OriginalName, Environment.NewLine, ex.Message), ex);
            }
        }

		/// <summary>
		/// Получить содержимое файла до шифрации и упаковки
		/// </summary>
		/// <returns>Содержимое файла document до шифрации и упаковки</returns>
		public byte[] TryGetOriginalContent()
		{
			// An empty saved copy counts as not saved. In hash-only mode nothing is saved, so this
			// returns the current Content, which may already be zipped or encrypted.
			if (OriginalContent != null && OriginalContent.Length != 0)
			{
				return OriginalContent;
			}

			return Content;
		}

		/// <summary>
		/// The pre-encryption bytes or their hash are saved before the base class encrypts Content
		/// for the recipient thumbprints.
		/// </summary>
		public override IPackageFile Encrypt(string[] recipientThumbprints)
		{
			EnshureContent();
			SaveOriginalContent();
			return base.Encrypt(recipientThumbprints);
		}

		/// <summary>
		/// The file becomes a ZIP archive with one entry named after Name, with Zip64 turned off.
		/// Disposing the ZIP stream finishes the archive, and ToArray still works on the closed
		/// memory stream.
		/// </summary>
		public override IPackageFile Zip()
		{
			EnshureContent();
			SaveOriginalContent();

			using (var stream = new MemoryStream())
			{
				using (var zipStream = new ZipOutputStream(stream))
				{
					zipStream.UseZip64 = UseZip64.Off;
					zipStream.PutNextEntry(new ZipEntry(Name));
					zipStream.Write(Content, 0, Content.Length);
				}

				Content = stream.ToArray();
				IsZipped = true;
			}

			return this;
        }

        public override IPackageFile Unzip()
        {
            EnshureContent();
            using (var zipStream = new ZipInputStream(new MemoryStream(Content)))
            {
                // Only the first entry is read. Any other entries are ignored.
                zipStream.GetNextEntry(); // должно быть только одно вхождение в архиве со случайного имени файла

                Content = StreamHelper.ReadAllBytesFromStream(zipStream, false);
                IsZipped = false;
            }
            return this;
        }

		/// <summary>
		/// A missing certificate throws a plain Exception carrying the company-certificate resource
		/// text.
		/// </summary>
		private void EnsureCertificate(X509Certificate2 certificate)
		{
			if (certificate == null)
			{
			    throw new Exception(Resources.Common.Text.CompanyCertNotFound);
			}
		}

		private byte[] GetContentToSign()
		{
			if (OriginalContent != null && OriginalContent.Length != 0)
			{
				return OriginalContent;
			}

			return Content;
		}

		/// <summary>
		/// Saves once and later calls do nothing. For example, after Zip then Encrypt, the saved
		/// copy holds the plain bytes, because Zip saved them and Encrypt returns early. If Content
		/// is empty, the zero-length copy counts as not saved, so the next call copies again.
		/// </summary>
		private void SaveOriginalContent()
		{
			if(StoreOnlyHashOfOriginalContent)
			{
				if (OriginalDataHash == null)
				{
					OriginalDataHash = CryptoService.ComputeHash(Content, Constants.DigestAlgorithmOid);
				}
				return;
			}
			if (OriginalContent != null && OriginalContent.Length != 0)
			{
				return;
			}

			OriginalContent = new byte[Content.Length];
			Array.Copy(Content, OriginalContent, Content.Length);
		}
	}
}
