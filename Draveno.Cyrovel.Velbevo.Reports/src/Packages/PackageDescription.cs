using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Draveno.Cyrovel.Velbevo.Reports.Packages
{
	/// <summary>
	/// Дескриптор пакета.
	/// </summary>
	[Serializable]
	[XmlType("пакет")]
	[XmlInclude(typeof(Schemas.SpecPackageExtension))]
	public class PackageDescription
	{
		#region Константы

		/// <summary>
		/// Версия пакета.
		/// </summary>
		[XmlIgnore]
		public const string PackageVersion = "1.0";

		/// <summary>
		/// Тип документооборота.
		/// </summary>
		[XmlIgnore]
		public const string DocFlowType = "сдача отчетности ЕССО";

		/// <summary>
		/// Информация о документе-квитанции.
		/// </summary>
		[XmlIgnore]
		public const string AcceptedTransaction = "квитанция ЕССО";

		/// <summary>
		/// Информация о транзакции-передача письма по ЕССО.
		/// </summary>
		[XmlIgnore]
		public const string MailTransaction = "письмо ЕССО";

		/// <summary>
		/// Информация о документе-уведомлении о непринятии.
		/// </summary>
		[XmlIgnore]
		public const string DeclinedTransaction = "уведомление ЕССО";

		/// <summary>
		/// Информация о трансакции "передача отчета".
		/// </summary>
		[XmlIgnore]
		public const string ReportTransaction = "отчет ЕССО";

		/// <summary>
		/// Тип документа - протокол.
		/// </summary>
		[XmlIgnore]
		public const string ProtocolDocument = "протокол";

		/// <summary>
		/// Роль подписанта "Представитель ТОГС".
		/// </summary>
		[XmlIgnore]
		public const string TogsRepresentativeRole = "Представитель ТОГС";

		/// <summary>
		/// Тип документа - отчет.
		/// </summary>
		[XmlIgnore]
		public const string ReportDocument = "отчет";

		/// <summary>
		/// Тип документа - вложение (требование).
		/// </summary>
		[XmlIgnore]
		public const string AttachmentDocument = "вложение";

		/// <summary>
		/// Роль подписанта "Представитель респондента".
		/// </summary>
		[XmlIgnore]
		public const string RespondentRepresentativeRole = "Представитель респондента";

		/// <summary>
		/// Тип документа - сертификат открытого ключа ЭЦП.
		/// </summary>
		[XmlIgnore]
		public const string CerfiticateDocument = "сертификат";

		/// <summary>
		/// Тип документа - квитанция.
		/// </summary>
		[XmlIgnore]
		public const string AcceptDocument = "квитанция";

		/// <summary>
		/// Тип документа - уведомление.
		/// </summary>
		[XmlIgnore]
		public const string DeclineDocument = "уведомление";

		/// <summary>
		/// Имя файла с описанием пакета.
		/// </summary>
		[XmlIgnore]
		public const string DescriptionFileName = "packageDescription.xml";

		/// <summary>
		/// Тип отправителя.
		/// </summary>
		[XmlIgnore]
		public const string OperatorSubjectType = "оператор";

		/// <summary>
		/// Роль - оператор.
		/// </summary>
		[XmlIgnore]
		public const string OperatorRole = "оператор";

		/// <summary>
		/// Роль - респондент.
		/// </summary>
		[XmlIgnore]
		public const string RespondentRole = "респондент";

		/// <summary>
		/// Тип отправителя - ТОГС.
		/// </summary>
		[XmlIgnore]
		public const string TogsType = "ТОГС";

		/// <summary>
		/// Тип отправителя - респондент.
		/// </summary>
	    [XmlIgnore]
	    public const string RespondentType = "Респондент";
		#endregion


		#region Описание пакета

		/// <summary>
		/// Версия формата пакета.
		/// </summary>
		[XmlAttribute("версияФормата")]
		public string FormatVersion;

		/// <summary>
		/// Тип докуменнтооборота.
		/// </summary>
		[XmlAttribute("типДокументооборота")]
		public string DocflowType;

		/// <summary>
		/// Тип транзакции.
		/// </summary>
		[XmlAttribute("типТранзакции")]
		public string TransactionType;

		/// <summary>
		/// Идентификатор в системе ОКПО / ТОГС.
		/// </summary>
		[XmlAttribute("идентификаторДокументооборота")]
		public string DocflowId;

		/// <summary>
		/// Отпечаток сертификата ключа ЭЦП отправителя.
		/// </summary>
		[XmlAttribute("отпечатокСертификатаЭцп")]
		public string EdsThumprint;

		/// <summary>
		/// Отпечаток сертификата ключа шифрования, используемого в
		/// отношении данного пакета.
		/// </summary>
		[XmlAttribute("отпечатокСертификатаШифрования")]
		public string EncryptionThumprint;

		/// <summary>
		/// Отправитель.
		/// </summary>
		[XmlElement("отправитель")]
		public SubjectEntry Sender;

		/// <summary>
		/// Система, от имени которой осуществляется отправка.
		/// </summary>
		[XmlElement("системаОтправителя")]
		public SubjectEntry SenderSystem;

		/// <summary>
		/// Получатель.
		/// </summary>
		[XmlElement("получатель")]
		public SubjectEntry Receiver;

		/// <summary>
		/// Система, для которой предназначено письмо.
		/// </summary>
		[XmlElement("системаПолучателя")]
		public SubjectEntry ReceiverSystem;

		/// <summary>
		/// Расширения, указанные в пакете.
		/// </summary>
		[XmlArray("расширения")]
		[XmlArrayItem("описательПакета", typeof(Schemas.SpecPackageExtension))]
		public object[] Extensions;

		/// <summary>
		/// Состав пакета.
		/// </summary>
		[XmlElement("документ")]
		public DocumentEntry[] Documents;

		#endregion

		#region Конструкторы

		/// <summary>
		/// Дефолтный (конструктор для сериализации и десериализации).
		/// </summary>
		public PackageDescription()
		{
			// Ничего не делаем
		}

		/// <summary>
		/// Создает дескриптор.
		/// </summary>
		/// <param name="formatVersion"> Версия пакета.</param>
		/// <param name="docflowType"> Тип документооборота.</param>
		/// <param name="docflowId"> Идентификатор документооборота.</param>
		public PackageDescription(string formatVersion, string docflowType, string docflowId)
		{
			// TransactionType, the parties and the documents stay null until set separately.
			this.FormatVersion = formatVersion;
			this.DocflowType = docflowType;
			this.DocflowId = docflowId;
		}

		#endregion

		#region Методы

		/// <summary>
		/// Создает дескриптор по потоку с данными в формате XML.
		/// </summary>
		/// <param name="content"> Содержание в формате XML.</param>
		/// <returns> Дескриптор.</returns>
		public static PackageDescription Create( Stream content )
		{
			// Every failure, whether a stream, XML or schema mismatch, is rethrown as one
			// Exception with the cause as InnerException.
			try
			{
				// The reader is disposed here. Whether the caller's stream closes is left to the
				// XmlReader settings.
				using ( XmlReader reader = XmlReader.Create( content ) )
				{
					// A new XmlSerializer is built on every call. The root element must be "пакет"
					// with no namespace, as given by XmlType.
					return (PackageDescription) new XmlSerializer( typeof( PackageDescription ) ).Deserialize( reader );
				}
			}
			catch ( Exception ex )
			{
				throw new Exception( "Ошибка загрузки описания пакета", ex );
			}
		}

		/// <summary>
		/// Поиск документа по типу.
		/// </summary>
		/// <param name="documentType"> Тип документа.</param>
		/// <returns> Имя файла с ним, если такой есть, иначе он будет пустой.</returns>
		public string FindDocument( string documentType )
		{
			if ( this.Documents == null )
				return string.Empty;

			// Пробегаемся по списку
			foreach ( DocumentEntry entry in this.Documents )
			{
				// Если тип совпадает
				if ( string.Compare( entry.DocumentType, documentType, StringComparison.InvariantCultureIgnoreCase ) == 0 && entry.Content != null  )
				{
					// Возвращаем имя файла
					return entry.Content.FileName;
				}
			}

			// Иначе возвращаем пустое значение
			return string.Empty;
		}

		/// <summary>
		/// Ищет подпись документа по типу и роли.
		/// </summary>
		/// <param name="documentType"> Тип документа.</param>
		/// <param name="role"> Роль.</param>
		/// <returns> Имя файла с подписью.</returns>
		public string FindDocumentSignature( string documentType, string role )
		{
			if ( this.Documents == null )
				return string.Empty;

			// Пробегаемся по списку 
			foreach ( DocumentEntry entry in this.Documents )
			{
				// Если тип документа совпадает
				if ( string.Compare( entry.DocumentType, documentType, StringComparison.InvariantCultureIgnoreCase ) == 0 && entry.Content != null && entry.Signatures != null && entry.Signatures.Length != 0 )
				{
					// Пробегаемся по подписям
					foreach ( DocumentSignatureEntry signature in entry.Signatures )
					{
						// Если роль совпадает
						if ( string.Compare( signature.Role, role ) == 0 )
						{
							// Возвращаем имя файла с подписью
							return signature.FileName;
						}
					}
				}
			}

			// Иначе возвращаем пустую строку
			return string.Empty;
		}

		/// <summary>
		/// Установка отправителя.
		/// </summary>
		/// <param name="type"> Тип.</param>
		/// <param name="id"> Идентификатор.</param>
		public void SetSender( string type, string id )
		{
			// Replaces the whole sender entry, and SetReceiver does the same. SenderSystem and
			// ReceiverSystem are left untouched.
			this.Sender = new SubjectEntry() { SubjectType = type, SubjectId = id };
		}

		/// <summary>
		/// Установка получателя.
		/// </summary>
		/// <param name="type"> Тип.</param>
		/// <param name="id"> Идентификатор.</param>
		public void SetReceiver( string type, string id )
		{
			this.Receiver = new SubjectEntry() { SubjectType = type, SubjectId = id };
		}

		/// <summary>
		/// Установка типа транзакции.
		/// </summary>
		/// <param name="type"> Тип.</param>
		public void SetTransactionType( string type )
		{
			this.TransactionType = type;
		}

		/// <summary>
		/// Добавление документа.
		/// </summary>
		/// <param name="fileName"> Имя файла.</param>
		/// <param name="contentType"> Тип контента.</param>
		/// <param name="type"> Тип.</param>
		/// <param name="compressed"> Признак сжатия.</param>
		/// <param name="encrypted"> Признак шифрования.</param>
		/// <returns> Экземпляр вошедшей записи.</returns>
		private DocumentEntry addDocument( string fileName, string contentType, string type, bool compressed, bool encrypted )
		{
			// The array grows by exactly one on each call, so adding n documents costs O(n²)
			// copies in total. The order of addition is kept.
			if ( this.Documents == null )
			{
				// Создадим новый массив
				this.Documents = new DocumentEntry[ 1 ];
			}
			else
			{
				// Скопируем
				DocumentEntry[] documents = new DocumentEntry[ this.Documents.Length + 1 ];
				// Скопируем старый
				this.Documents.CopyTo( documents, 0 );

				// Запомним вновь полученный массив
				this.Documents = documents;
			}

			// Новый индекс
			int index = this.Documents.Length - 1;

			// Заполняем
			this.Documents[ index ] = new DocumentEntry()
									  {
										  ContentType = contentType,
										  DocumentType = type,
										  Compressed = compressed,
										  Encrypted = encrypted,
										  OriginalFileName = fileName,
										  Content = new DocumentContentEntry() { FileName = fileName }
									  };

			// Возращаем экземпляр
			return this.Documents[ index ];
		}

		/// <summary>
		/// Добавление XML-документа.
		/// </summary>
		/// <param name="fileName"> Имя файла.</param>
		/// <param name="type"> Тип.</param>
		/// <param name="compressed"> Признак сжатия.</param>
		/// <param name="encrypted"> Признак шифрования.</param>
		/// <returns> Возращает описание вошедшей записи.</returns>
		public DocumentEntry AddXmlDocument( string fileName, string type, bool compressed, bool encrypted )
		{
			// "xml" and "binary" are the only content types this class writes.
			return addDocument( fileName, "xml", type, compressed, encrypted );
		}

		/// <summary>
		/// Добавление бинарного документа.
		/// </summary>
		/// <param name="fileName"> Имя файла.</param>
		/// <param name="type"> Тип.</param>
		/// <param name="compressed"> Признак сжатия.</param>
		/// <param name="encrypted"> Признак шифрования.</param>
		/// <returns> Возращает описание вошедшей записи.</returns>
		public DocumentEntry AddBinaryDocument( string fileName, string type, bool compressed, bool encrypted )
		{
			return addDocument( fileName, "binary", type, compressed, encrypted );
		}

		#endregion

	}
}
