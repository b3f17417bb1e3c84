using System.Security.Cryptography.X509Certificates;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.StreamExtensions;
using LANBEREL.Utility.Streams;
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using LANBEREL.Repository;

namespace LANBEREL.Pfr.Transport.Packaging
{
	/// <summary>
	/// Базовый класс для построения пакетов ЭДО/РС
	/// </summary>
	public abstract class PackageBuilder : IPackageBuilder
	{
		public readonly string SenderID;
		public readonly string RecipientID;
		public readonly ParticipantRole SenderRole;
		public readonly ParticipantRole RecipientRole;
		public readonly int? PFRTimeZone;
        public readonly string SenderSystem;

		/// <summary>
		/// Формат (вид) пакета/транзакции ЭДО/ПРС
		/// </summary>
		public abstract PackageVersion Version { get; }

		/// <summary>
		/// Тип предлагаемого обмена ЭДО/ПРС
		/// </summary>
		public abstract ExchangeType ExchangeType { get; }

		/// <summary>
		/// Тип транзакции ЭДО/ПРС
		/// </summary>
		public abstract DAL.Enums.TransactionType TransactionType { get; }

		/// <summary>
		/// Объектная модель пакета ЭДО/ПРС
		/// </summary>
		public IPackage Package { get { return _package; } }

		/// <summary>
		/// Объект пакета ЭДО/ПРС
		/// </summary>
		protected Package _package;

		/// <summary>
		/// Файл описания пакета ПИО
		/// </summary>
		private PackageDescriptionXml Description;

		/// <summary>
		/// Объект для проведения криптооперараций при формировании пакетов ЭДО
		/// </summary>
		protected ICryptoService CryptoService { get; private set; }

		/// <summary>
		/// Адаптивное отключение тэгов <AttachmentDescriptions /> <ExtraInfo /> <ExtraDescriptions /> при отсутствии содержимого
		/// </summary>
		public static bool NoEmptyTag { get; set; }

		public List<String> ExtraPFRCertThumbprints { get; private set; }

		/// <summary>
		/// Конструктор пакета с параметрами
		/// </summary>
		/// <param name="senderID">Идентификатор отправителя пакета</param>
		/// <param name="senderRole">Роль отправителя</param>
		/// <param name="recipientID">Идентификатор получателя пакета</param>
		/// <param name="recipientRole">Роль получателя</param>
		/// <param name="pfrTimeZone">Часовой пояс ПФР</param>
		/// <param name="senderSystem">Система отправитель</param>
		protected PackageBuilder(string senderID, ParticipantRole senderRole, string recipientID, ParticipantRole recipientRole, short? pfrTimeZone,  ICryptoService cryptoService, string senderSystem)
		{
            CryptoService = cryptoService;
			
			RecipientID = recipientID;
			SenderID = senderID;
			SenderRole = senderRole;
			RecipientRole = recipientRole;

			// Version, ExchangeType and TransactionType are abstract and read here, inside the
			// base constructor, so derived overrides must return constants and must not depend on
			// fields set in the derived constructor, which have not run yet.
			_package = new Package(Version, ExchangeType, TransactionType);

		    PFRTimeZone = pfrTimeZone;
            SenderSystem = senderSystem;

			ExtraPFRCertThumbprints = new List<string>();
		}

		/// <summary>
		/// Получить текущее время с учётом временнОй зоны ПФР РФ
		/// </summary>
		public DateTime CurrentPFRTime
		{
			get
			{
				DateTime time = DateTime.Now;

				if (!PFRTimeZone.HasValue)
					return time;

				int _pfrTimeZone = PFRTimeZone.Value;

				/* В местном времени пака включён переход на "летнее" время */
				if (TimeZoneInfo.Local.IsDaylightSavingTime(time))
					_pfrTimeZone += 1;

				// When local time is in daylight saving, the configured zone offset is raised by
				// one hour; for a zone of 3 in summer, the time is converted with an offset of 4.
				return time.ToAnotherTimeZone(time.GetUtcOffset(), _pfrTimeZone);
			}
		}

		/// <summary>
		/// Добавить к пакету файлы спецдокументов и файл описания пакета 
		/// </summary>
		/// <param name="recepientThumbprint">Сертификат получателя</param>
		/// <param name="signerRole">Роль, в который выступает подписант</param>
		/// <param name="signerThumbprint">Сертификат подписанта</param>
		/// <param name="subject">Заголовок спец. документа (при нескольких документов - заголовок первого документа)</param>
		/// <param name="responseTo">Идентификатор документа, на который имеется ответ (при нескольких документов - заголовок первого документа)</param>
		/// <param name="category">Категория письма в ПФР</param>
		public void AddDescriptionAndSpecDocuments(SignerRole signerRole, string signerThumbprint, string recepientThumbprint, string subject, string responseTo, PFRLetterKind category)
		{
			// Special documents must be added first so that the description built next lists them
			// and their signatures too.
			AddSpecialDocuments(signerRole, signerThumbprint, recepientThumbprint, subject, responseTo, category);
			AddDescription(signerRole, signerThumbprint);
		}

		/// <summary>
		/// Добавить файл описания пакета (и подписать файл описания пакета)
		/// </summary>
		/// <param name="signerRole">Роль, в который выступает подписант</param>
		/// <param name="signerThumbprint">Сертификат подписанта</param>
		public void AddDescription(SignerRole signerRole, string signerThumbprint)
		{
			/* Создать файл описания и подписать его запрошенным сертификатом */
            Description = new PackageDescriptionXml(_package.Version.ToDescription(), this._package.ExchangeID)
			{
				ExchangeType = ExchangeType.ToDescription(),
				TransactionType = TransactionType.ToDescription(),
				SenderSystem = new SenderRecipientXml { ID = this.SenderSystem, Role = ParticipantRole.Provider.ToDescription() },
				Sender = new SenderRecipientXml { ID = SenderID, Role = SenderRole.ToDescription() },
				Recipient = new SenderRecipientXml { ID = RecipientID, Role = RecipientRole.ToDescription() },
                CryptoSystem = new CryptoSystemXml()
            };

			// Only files already in the package are described, so anything added after this call
			// is left out of the description.
			foreach (var packFile in _package.Files)
			{
				var fileDesc = new DocumentInfoXml
				{
					ID = packFile.ID,
					DocumentType = packFile.DocumentType.ToDescription(),
					ContentType = packFile.ContentType.ToDescription(),
					IsCrypted = packFile.IsCrypted,
					IsZipped = packFile.IsZipped,
				};

				// A file with empty content, or one marked NoContentNodeForDescription, is listed
				// without a content node naming its file.
				if (packFile.Content.Length != 0 && !packFile.NoContentNodeForDescription)
				{
					fileDesc.Content = new ContentInfoXml { FileName = packFile.Name };
				}

				foreach (var sign in packFile.Signatures)
				{
					fileDesc.Signatures.Add(new SignatureInfoXml
					{
						FileName = sign.Name,
						Role = sign.Role.ToDescription()
					});
				}

				Description.Documents.Add(fileDesc);
			}
			var descFile = Description.ToPackageFile(CryptoService);

			descFile.IsSpecialFile = true;
			descFile.ContentType = ContentType.Xml;
			descFile.DocumentType = DocumentType.PackageDescription;

			// The description file is added to the package before it is signed, so it is not
			// listed in its own description.
			_package.Files.Add(descFile);

			// The signature of the description gets a fixed name instead of the generated one, so
			// the recipient can find it.
			descFile.AddSign(signerThumbprint, signerRole).Name = Constants.PackageDescriptionSignFileName;
		}

		/// <summary>
		/// Добавить файлы спецдокументов (и подписать их запрошенным сертификатом)
		/// </summary>
		/// <param name="signerThumbprint">Сертификат подписанта</param>
		/// <param name="signerRole">Роль, в который выступает подписант</param>
		/// <param name="recepientThumbprint">Сертификат получателя</param>
		/// <param name="subject">Заголовок спец. документа (при нескольких документов - заголовок первого документа)</param>
		/// <param name="responseTo">Идентификатор документа, на который имеется ответ (при нескольких документов - заголовок первого документа)</param>
		/// <param name="categoty">Категория письма в ПФР</param>
		public void AddSpecialDocuments(SignerRole signerRole, string signerThumbprint, string recepientThumbprint, string subject, string responseTo, PFRLetterKind categoty)
		{
			// The derived builder may return null, in which case nothing is signed.
			var specDocs = AddSpecialDocuments(recepientThumbprint, subject, responseTo, categoty);
			if (specDocs != null)
			{
				foreach (var sd in specDocs)
				{
					sd.AddSign(signerThumbprint, signerRole);
				}
			}
		}

		IPackageFile IPackageBuilder.AddDocument(Stream stream, bool closeStream, string originalFileName,
			ContentType contentType, DocumentType exchangeDocumentType, PFRDocumentType documentType,
			bool zip, bool crypt, string cryptThumbprint, bool  storeOriginalDataHashOnly)
		{
			return AddDocument(stream, closeStream, originalFileName, contentType, exchangeDocumentType, documentType, zip, crypt, cryptThumbprint, storeOriginalDataHashOnly);
		}

        public PackageFile AddDocument(byte[] content, ContentType contentType, DocumentType documentType,
            bool zip, bool crypt, string cryptThumbprint, bool storeOriginalDataHashOnly = false)
		{
			var pkgFile = new PackageFile(contentType, documentType, CryptoService) { StoreOnlyHashOfOriginalContent = storeOriginalDataHashOnly };
			pkgFile.Content = content;
			AddDocument(pkgFile, zip, crypt, cryptThumbprint);
			return pkgFile;
		}

		/// <summary>
		/// Добавить к пакету файл документа
		/// </summary>
		/// <param name="packageFile">Файл документа на добавление в пакет</param>
		public PackageFile AddDocument(PackageFile packageFile, bool zip, bool crypt, string cryptThumbprint)
		{
			if (packageFile == null)
			{
				// The parameter name in the exception differs from the actual parameter name.
				throw new ArgumentNullException("pkgFile");
			}

			// Compression runs before encryption, so the encrypted content is the compressed data.
			if (zip)
			{
				packageFile.Zip();
				GC.Collect();
			}
			if (crypt)
			{
				// The requested certificate comes first, followed by every extra thumbprint;
				// duplicates are not removed.
				var thumbs = new List<string> { cryptThumbprint };
				if (ExtraPFRCertThumbprints.Count > 0)
					ExtraPFRCertThumbprints.ForEach(thumb => thumbs.Add(thumb));

				// Only certificates valid right now are kept; if none of the thumbprints resolve
				// to a valid certificate, all thumbprints are passed on unfiltered.
				Predicate<X509Certificate2> _condition = c => c.NotAfter >= DateTime.Now && c.NotBefore <= DateTime.Now;
				var _cryptoCrtes = CryptoService.CertLocator.GetAllCertificatesByCondition(_condition, thumbs.ToArray());

				if (_cryptoCrtes.Count == 0)
					packageFile.Encrypt(thumbs.ToArray());
				else
					packageFile.Encrypt(_cryptoCrtes.Select(c => c.Thumbprint).ToArray());

				GC.Collect();
			}

			_package.Files.Add(packageFile);

			return packageFile;
		}

		/// <summary>
		/// Добавить к пакету файл документа (Без содержимого)
		/// </summary>
		/// <param name="fileName">Оригинальное(или новое от первичного) имя файла документа</param>
		/// <param name="documentIdentifier">Идентификатор документа</param>
		/// <param name="contentType">Формат (вид) документа</param>
		/// <param name="documentType">Тип документа для транспортировки (вид документа в описании пакета ПИО)</param>
		public PackageFile AddDocumentWithoutContent(System.IO.Stream stream, string fileName, string documentIdentifier, ContentType contentType, DocumentType documentType, bool zip)
		{
			// The file is created as already zipped and without a content node in the description,
			// even when zip is false.
			var file = new PackageFile(fileName, documentIdentifier, contentType, documentType, true, CryptoService) { OriginalName = fileName, NoContentNodeForDescription = true };

			// The stream is rewound, so it must be seekable; it is not closed here.
			stream.Position = 0;
			file.Content = stream.ReadAllBytes();

			if (zip)
				file.Zip();

			_package.Files.Add(file);
			return file;
		}

        public static T Create<T>(string senderID, ParticipantRole senderRole, string recipientID, ParticipantRole recipientRole, short? pfrTimeZone,  PackageVersion version, ICryptoService cryptoService, string senderSystem)
            where T : PackageBuilder
        {
            // A public static Create method on T takes precedence; it must accept these eight
            // arguments in this order, or Invoke throws.
            var m = typeof (T).GetMethod("Create", BindingFlags.Public | BindingFlags.Static);
            if (m != null)
            {
                object[] parameters = {senderID, senderRole, recipientID, recipientRole, pfrTimeZone, version, cryptoService, senderSystem};
                return (T) m.Invoke(null, parameters);
            }

            var tt = typeof(T);
            // Without a Create method, T needs a public constructor with exactly these parameter
            // types, and the version argument is not passed.
            var types = new[] { typeof(string), typeof(ParticipantRole), typeof(string), typeof(ParticipantRole), typeof(short?), typeof(CryptoService), typeof(string) };
            object[] pkgParameters = { senderID, senderRole, recipientID, recipientRole, pfrTimeZone, cryptoService, senderSystem };
            return (T) tt.GetConstructor(types).Invoke(pkgParameters);
        }

	    /// <summary>
		/// Добавить к пакету файл документа
		/// </summary>
		/// <param name="stream">Файловый поток записываемого файла</param>
        /// <param name="closeStream">Закрыть поток после записи</param>
		/// <param name="originalFileName">Оригинальное имя файла</param>
		/// <param name="contentType">Формат (вид) документа</param>
		/// <param name="exchangeDocumentType">Тип документа для транспортировки (вид документа в описании пакета ПИО)</param>
		/// <param name="documentType">Тип документа</param>
		protected PackageFile AddDocument(Stream stream, bool closeStream, string originalFileName, ContentType contentType, DocumentType exchangeDocumentType, PFRDocumentType documentType, bool zip, bool crypt, string cryptThumbprint, bool storeOriginalDataHashOnly = false)
		{
			try
			{
				// The stream is read from its current position; it is closed in finally even when
				// adding the document throws.
				var pkgFile = AddDocument(stream.ReadAllBytes(), contentType, exchangeDocumentType, zip, crypt, cryptThumbprint, storeOriginalDataHashOnly);
				pkgFile.OriginalName = originalFileName;
				return pkgFile;
			}
			finally
			{
				if (closeStream)
				{
					stream.Close();
					stream = null;
				}
			}
		}

        /// <summary>
        /// Returns the special documents already added to the package; the caller signs each of
        /// them.
        /// </summary>
        public abstract IEnumerable<PackageFile> AddSpecialDocuments(string recepientThumbprint, string subject, string responseTo, PFRLetterKind categoty);
	}
}
