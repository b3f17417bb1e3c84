using System;
using System.IO;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.FormInfrastructure.Talmetra;
using LANBEREL.Pfr.LogicLayer.Entities.Documentinfo;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.LogicLayer.Entities
{
	/// <summary>
	/// Объект, представляющий 
	/// файл ПФР (отчёт/реестр/запрос/уведомление)
	/// </summary>
	internal class PFRFile : ContentDocumentInfo, IPFRCheckable, IScannable, IDocumentInfo
	{

		/// <summary>
		/// Тип документа, загружаемого на сервер обмена
		/// </summary>
		private DocumentType? _type;

		/// <summary>
		/// Тип загружаемого контента (информация и/или запрос)
		/// </summary>
		private ContentType? _contentType;

		/// <summary>
		/// Оригинальное уникальное имя файла отдаваемое данной УС
		/// </summary>
		/// <remarks>
		/// В отличие от FileName не обновляется при процессинге, соответствует идентификатору документа в шлюзе 
		/// </remarks>
		public string OriginalFileName { get; set; }

		/// <summary>
		/// Тип документа ПФР
		/// </summary>
		public PFRDocumentType PFRDocumentType { get; private set; }

		/// <summary>
		/// Подписи файла
		/// </summary>
		public SignerRole[] Signatures { get; set; }

		/// <summary>
		/// Год документа
		/// </summary>
		public string Year { get; set; }

		/// <summary>
		/// Регистрационный номер страхователя
		/// </summary>
		/// <remarks>
		/// предположительно, что регистрационный номер имеет длину 14 символов, тогда хранить его в строковом типе надежнее,
		/// чтобы нормализовать номер и обрезать нулевые символы вначале/конце
		/// </remarks>
		public string RegNumber { get; set; }
        
		/// <summary>
		/// РСВ-1 ПФР реестр (11795) сформирован согласно мин. тарифу (актуально до 2013 года включительно)
		/// </summary>
		public bool? RsvZeroCalculated { get; private set; }

		/// <summary>
		/// Является ли документ корректировочным
		/// </summary>
		public bool Correction { get; set; }
		
		/// <summary>
		/// Номер корректировки
		/// </summary>
		/// <remarks>
		/// константа LKPR.CorrectionNumber
		/// 0	Первоначальный
		/// 1	исправленный
        /// 2	Дополнение
        /// 3	Разделение
		/// 4	Уточнение 
        /// 5	Изменение
        /// </remarks>
		public string CorrectionNumber { get; set; }
		
		/// <summary>
		/// Версия формата обмена
		/// </summary>
		public decimal FormatVersion { get; set; }

		/// <summary>
		/// Статус ретроконвертации
		/// </summary>
		public RetroConvertionState? RetroConvertionState { get; set; }

		/// <summary>
		/// Код отчетного периода
		/// </summary>		
		public string PeriodCode { get; }

		/// <summary>
		/// Подпись документа
		/// </summary>
		public ISignature PFRSignature { get; set; }

		/// <summary>
		/// Создает новый файл ПФР
		/// </summary>
		/// <param name="filePath">Путь к файлу в файловой системе</param>
		/// <param name="pfrType">Тип файла ПФР</param>
		/// <param name="rsvZeroCalculated">Отчет сформирован согласно мин. тарифу?</param>
		/// <param name="periodCode">Код периода отчета</param>
		public PFRFile(string filePath, PFRDocumentType pfrType, bool? rsvZeroCalculated, string periodCode)
			: this(filePath, pfrType)
		{
			RsvZeroCalculated = rsvZeroCalculated;
			PeriodCode = periodCode;
		}

		/// <summary>
		/// Создает новый файл ПФР
		/// </summary>
		/// <param name="filePath">Путь к файлу в файловой системе</param>
		/// <param name="pfrType">Тип файла ПФР</param>
		public PFRFile(String filePath, PFRDocumentType pfrType)
		{
			// _filePath is declared in the base class; FilePath reads it back for scanning, so
			// every constructor path must run this one first.
			_filePath = filePath;
			PFRDocumentType = pfrType;
			// Only the file name is kept, so two paths ending in the same name give the same
			// OriginalFileName unless a constructor overrides it.
			OriginalFileName = Path.GetFileName(filePath);
			// An empty array rather than null, so callers can enumerate Signatures without a null
			// check unless a caller passes null explicitly.
			Signatures = new SignerRole[0];
			// -1 means "not checked yet"; CheckXMLResultUI and CheckXMLPfrResultUI test for
			// exactly -1, so 0 must stay reserved for "checked, no errors".
			CheckErrorNumber = -1;
			PFRErrorNumber = -1;
		}

		/// <summary>
		/// Создает новый файл ПФР
		/// </summary>
		/// <param name="filePath">Путь к файлу в файловой системе</param>
		/// <param name="pfrType">Тип файла ПФР</param>
        /// <param name="signatures">Список подписей на файле</param>
		public PFRFile(String filePath, PFRDocumentType pfrType, SignerRole[] signatures)
            : this(filePath, pfrType)
        {
            Signatures = signatures;
		}

		/// <summary>
		/// Создает новый документ ПФР
		/// </summary>
		/// <param name="filePath">Путь к файлу в файловой системе</param>
		/// <param name="pfrType">Тип файла ПФР</param>
		/// <param name="originalFileName">Оригинальное имя файла</param>
		public PFRFile(String filePath, PFRDocumentType pfrType, string originalFileName)
			: this(filePath,pfrType)
		{
			// Chained after the base constructor, so this replaces the name taken from the path.
			OriginalFileName = originalFileName;
		}

		/// <summary>
		/// Создает новый документ ПФР
		/// </summary>
		/// <param name="filePath">Путь к файлу в файловой системе</param>
		/// <param name="pfrType">Тип файла ПФР</param>
		/// <param name="originalFileName">Оригинальное имя файла</param>
		/// <param name="contentType">Тип файла</param>
		public PFRFile(String filePath, PFRDocumentType pfrType, string originalFileName, ContentType contentType)
			: this(filePath, pfrType, originalFileName)
		{
			_contentType = contentType;
		}

		/// <summary>
		/// Документ заранее получен o_O
		/// </summary>
		public bool IsDocumentInStore { get { return false; } }

		/// <summary>
		/// Создать документ
		/// </summary>
		public IDocument CreateDocument(IPfrDalFacade db, ITransaction transaction, IConnection connection)
		{
			// The document is stamped with the current UTC time and version 0 of the PFR type
			// before any other field is filled in.
			var documentBuilder =
				db.Repositories.DocumentRepository.CreateNew()
					.ForConnection(connection)
					.SetTypeAndVersion(PFRDocumentType, 0)
					.CreationDate(new DateTime(DateTime.UtcNow.Ticks, DateTimeKind.Utc));
			var document = documentBuilder.Done();

			// The document joins the transaction before its fields are set; with a null
			// transaction it is built but not registered anywhere.
			if (transaction != null)
				transaction.AddDocument(document);

			document.FileName = OriginalFileName;
			// A null Type is stored as Undefined and a null ContentType as Answer, so a file built
			// without a content type is recorded as an answer.
			document.ExchangeDocType = Type ?? DocumentType.Unknown;
			document.ContentType = ContentType ?? LANBEREL.Pfr.Repository.Enums.ContentType.Answer;
			document.Version = FormatVersion;

			// A signature is attached only when one was set; the Signatures roles array is not
			// copied to the document.
			if (PFRSignature != null)
			{
				document.AddSignature(PFRSignature);
            }

			return document;
		}

		#region IDisposable Members

		public void Dispose()
		{
            // Only the extended control result is released; the file itself is not touched.
            POPDResult?.Dispose();
        }

		#endregion

		#region Реализация IDocumentInfo

		public string DocumentTypeDescription
		{
			get { return PFRDocumentType.FriendlyName(); }
		}

		public DocumentType? Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public ContentType? ContentType
		{
			get { return _contentType; }
			set { _contentType = value; }
		}

		#endregion

		#region Реализация IPFRCheckable

		public bool HasCheckXMLWarningsOrErrors
		{
			// Still false while the file is unchecked, because -1 is not greater than zero.
			get { return CheckErrorNumber > 0 || CheckWarningNumber > 0; }
		}

		#endregion

		#region Реализация IScannable

		public ScanResultEnum ScanResult { get; set; }

		public string ScanResultUI { get { return FriendlyNameAttribute.EnumFriendlyName(ScanResult.GetType(), (int)ScanResult); } }

		public string FilePath
		{
			get { return _filePath; }
		}

		#endregion

		#region Реализация IPFRCheckable

		public long CheckErrorNumber { get; set; }

		public long CheckWarningNumber { get; set; }

		public string CheckLogPath { get; set; }

		public string CheckXMLResultUI
		{
			get
			{
				// Shows the "not checked" text instead of printing -1 as an error count; warnings
				// are ignored in that case.
				if (CheckErrorNumber == -1)
				{
					return string.Format(Text.TxtNotChecked);
				}
				return string.Format(Text.TxtErrorWarning, CheckErrorNumber,
					CheckWarningNumber);
			}
		}

		public long PFRErrorNumber { get; set; }

		public long PFRWarningNumber { get; set; }

		public string PFRLogPath { get; set; }

		public string CheckXMLPfrResultUI
		{
			get
			{
				// Same -1 convention as CheckErrorNumber, but for the check done on the PFR side.
				if (PFRErrorNumber == -1)
				{
					return string.Format(Text.TxtNotChecked);
				}
				return string.Format(Text.TxtErrorWarning, PFRErrorNumber,
					PFRWarningNumber);
			}
		}

		/// <summary>
		/// Доп. результат для расширенного контроля ПОПД
		/// </summary>
		public POPDTalmetraResult POPDResult { get; set; }

		#endregion
	}
}
