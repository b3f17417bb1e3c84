namespace LANBEREL.Tax.DAL.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using Enums;
    using LANBEREL.Repository.DAL.Entities;
    using LANBEREL.Repository.Enums;
    using Microsoft.Practices.Prism.Logging;
    using LANBEREL.Tax.DAL.Builders;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Tax.Repository.Enums;
    using LANBEREL.Utility.Common;
    using Infrastructure.DAL.Enums;

    /// <summary>
    /// Класс "Документ"
    /// </summary>
    /// <date>21.01.2013</date>
    public abstract class AbstractDocument : BaseContentEntity, IDocument
    {
        #region Реализация интерфейса IDocument
        /// <summary>
        /// Логгер
        /// </summary>
        public ILoggerFacade _loggerFacade;

        /// <summary>
        /// Идентификатор соединения
        /// </summary>
        /// <date>21.01.2013</date>
        protected Guid _connectionIdentifier;

        /// <summary>
        /// Дата создания
        /// </summary>
        /// <date>21.01.2013</date>
        protected DateTime _creationDate;

        /// <summary>
        /// Дата обработки в УНО
        /// </summary>
        /// <date>21.01.2013</date>
        protected DateTime? _taxDepartmentConfirmDate;

        /// <summary>
        /// Дата квитанции о приеме на сервер
        /// </summary>
        /// <date>21.01.2013</date>
        protected DateTime? _postServerConfirmDate;

        /// <summary>
        /// Состояние проверки
        /// </summary>
        /// <date>21.01.2013</date>
        protected CheckDocumentState _checkState;

        /// <summary>
        /// Просмотрен ли документ
        /// </summary>
        /// <date>21.01.2013</date>
        protected bool _viewed;

        /// <summary>
        /// Описание
        /// </summary>
        /// <date>21.01.2013</date>
        protected string _description;

        /// <summary>
        /// Состояние документа при загрузке
        /// </summary>
        /// <date>21.01.2013</date>
        protected DocumentAcceptState _acceptState;

        /// <summary>
        /// Список документов, связанных с данным
        /// </summary>
        /// <date>21.01.2013</date>
        protected List<IDocument> _relatedDocuments;

        /// <summary>
        /// Список подписей данного документа
        /// </summary>
        /// <date>21.01.2013</date>
        protected List<ISignature> _signatures;

        /// <summary>
        /// Список вложений данного документа
        /// </summary>
        /// <date>21.01.2013</date>
        protected List<IAttachment> _attachments;

        /// <summary>
        ///  Свойства документа из классификатора
        /// </summary>
        protected ITax taxes;

        private int year;

        /// <summary>
        /// Прокси процуратуры
        /// </summary>
        protected readonly IContentProxy _procurationContentProxy;

        /// <summary>
        /// Журнал операций
        /// </summary>
        /// <date>21.01.2013</date>
        protected List<IHistoryRecord> _historyRecords;

        /// <summary>
        /// Данные для отчетности
        /// </summary>
        /// <date>21.01.2013</date>
        protected List<IReportingData> _reportingDatas;

        /// <summary>
        /// Дополнительные свойства документа для вложения
        /// </summary>
        protected IDictionary<AttachmentParam, object> _asAttachProperties;

        /// <summary>
        /// Keeps the logger so that attachments created through AddAttachments log through the same
        /// logger. The second content proxy loads the procuration stream only when
        /// ProcurationContent is first read.
        /// </summary>
        protected AbstractDocument(bool isExternalMigrated, ILoggerFacade loggerFacade, Action<Stream> fillContentAction, Action<Stream> fillProcurationContentAction)
            : base(fillContentAction)
        {
            _loggerFacade = loggerFacade;
            IsExternalMigrated = isExternalMigrated;
            _procurationContentProxy = new ContentProxy(fillProcurationContentAction);
        }

        /// <summary>
        /// Инициализация подписей
        /// </summary>
        protected abstract void InitSignatures();

        /// <summary>
        /// Признак того что есть подписи
        /// </summary>
        protected abstract bool HasSignatures();

        /// <summary>
        /// Инициализация документов, связанных с данным
        /// </summary>
        protected abstract void InitRelatedDocuments();

        /// <summary>
        /// Подписи и сертификаты документа
        /// /// </summary>
        public IEnumerable<ISignature> Signatures
        {
            get
            {
                // Derived classes may load signatures from storage here. The abstract class leaves
                // _signatures unset until then.
                InitSignatures();
                return _signatures;
            }
            // Stores a copy of the sequence, so later changes to the caller's sequence do not
            // reach this document. A null value throws ArgumentNullException.
            set { _signatures = value.ToList(); }
        }

        /// <summary>
        /// Вложения документа
        /// /// </summary>
        public virtual IEnumerable<IAttachment> Attachments
        {
            // The base class has no lazy load, so this returns whatever was last assigned and can
            // be null.
            get { return _attachments; }
            // Stores a copy made by ToList. A null value throws.
            set { _attachments = value.ToList(); }
        }

        /// <summary>
        /// Документ "связан с данным"
        /// /// </summary>
        public IEnumerable<IDocument> RelatedDocuments
        {
            get
            {
                // Derived classes may fill _relatedDocuments on first read.
                InitRelatedDocuments();
                return _relatedDocuments;
            }
            // Stores a copy made by ToList. A null value throws.
            set { _relatedDocuments = value.ToList(); }
        }

        /// <summary>
        /// Дата время подписания документа
        /// /// </summary>
        public Nullable<DateTime> SignatureDate { get; set; }

        ///<summary>
        ///Дата время шифрования документа
        /// </summary>
        public Nullable<DateTime> CryptDate { get; set; }

        /// <summary>
        /// Дата отправки
        /// /// </summary>
        public Nullable<DateTime> SentReceiveDate { get; set; }

        /// <summary>
        /// Первоначальный документ
        /// /// </summary>
        public IDocument TopDocument { get; set; }

        /// <summary>
        /// Первоначальный идентификатор
        /// /// </summary>
        public string InitialDocumentIdentifier { get; set; }

        /// <summary>
        /// Направление
        /// /// </summary>
        public Direction Direction { get; set; }

        /// <summary>
        /// Состояние проверки документа на противоречия
        /// /// </summary>
        public CheckDocumentState CheckState
        {
            get { return _checkState; }
            set
            {
                // The flag is cleared only when the value really changes, so assigning the same
                // state keeps IsSynchronized. Nothing in these classes sets it back to true.
                if (_checkState != value)
                {
                    IsSynchronized = false;
                }
                _checkState = value;
            }
        }

        /// <summary>
        /// Просмотрен документ в ПВС
        /// /// </summary>
        public bool Viewed
        {
            get { return _viewed; }
            set
            {
                if (_viewed != value)
                {
                    IsSynchronized = false;
                }
                _viewed = value;
            }
        }

        /// <summary>
        /// Сообщение, по которому данный документ был загружен
        /// /// </summary>
        public virtual IMessage RelatedMessage { get; set; }

        /// <summary>
        /// Документ меняет состояние квитанции
        /// </summary>
        public bool IsDirty
        {
            get
            {
                // A document counts as dirty only while it is unsigned, not waiting, and is one of
                // the listed filing types or an inventory of documents. HasSignatures is used
                // instead of Signatures so that a proxy can answer from a count without loading
                // the signature list.
                return !HasSignatures() && !IsWaiting &&
                       (ContentType == DocumentContentType.DeclarationXml
                        || ContentType == DocumentContentType.DeclarationTxt
                        || ContentType == DocumentContentType.Declaration2Ndfl
                        || ContentType == DocumentContentType.QueryXml
                        || ContentType == DocumentContentType.InfoRequest
                        || ContentType == DocumentContentType.StatementXml
                        || IsInventoryOfDocs
                           );
            }
        }

        /// <summary>
        /// Документ подписан
        /// </summary>
        public bool IsSigned
        {
            // Reading this loads the full signature list through InitSignatures, unlike IsDirty.
            get { return Signatures.Count() > 0; }
        }

        /// <summary>
        /// Документ с ошибкой в расшифровке
        /// </summary>
        public bool IsError { get; set; }

        /// <summary>
        /// Документ квитирован
        /// </summary>
        public bool IsReceived { get; set; }

        /// <summary>
        /// Документ загружен пользователем на отправку и только выгружен на сервер
        /// </summary>
        public bool IsWaiting { get; set; }

        /// <summary>
        /// Дата, когда был экспортирован документ на сервер
        /// </summary>
        public DateTime CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }

        /// <summary>
        /// Дата, когда документ дошел до Отдела обработки
        /// </summary>
        public Nullable<DateTime> TaxDepartmentConfirmDate
        {
            get { return _taxDepartmentConfirmDate; }
            set
            {
                // As with CheckState, the flag drops only on a real change. Null to a date, or a
                // date to null, counts as a change.
                if (_taxDepartmentConfirmDate != value)
                {
                    IsSynchronized = false;
                }
                _taxDepartmentConfirmDate = value;
            }
        }

        /// <summary>
        /// Дата квитанции о приеме на сервер
        /// </summary>
        public Nullable<DateTime> PostServerConfirmDate
        {
            get { return _postServerConfirmDate; }
            set
            {
                // The flag drops only on a real change of the nullable date.
                if (_postServerConfirmDate != value)
                {
                    IsSynchronized = false;
                }
                _postServerConfirmDate = value;
            }
        }

        /// <summary>
        /// Свойства "Состояние" (загружен на клиент, загружен на сервер, ошибка загрузки на сервер, ожидание подписи и т.д.)
        /// /// </summary>
        public DocumentAcceptState AcceptState
        {
            get { return _acceptState; }
            set
            {
                // The flag drops only when the state actually changes.
                if (_acceptState != value)
                {
                    IsSynchronized = false;
                }
                _acceptState = value;
            }
        }

        /// <summary>
        /// Только для версии без Token. Идентификатор соединения
        /// </summary>
        public Guid RelatedConnectionIdentifier
        {
            get { return _connectionIdentifier; }
            set { _connectionIdentifier = value; }
        }

        /// <summary>
        /// Вид документа
        /// </summary>
        public string Knd { get; set; }

        /// <summary>
        /// Форматная версия документа
        /// </summary>
        public decimal Version { get; set; }

        /// <summary>
        /// Связь этого документа с получателем
        /// </summary>
        public virtual ITaxRoute RelatedRoute { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Тип содержимого документа
        /// /// </summary>
        public DocumentContentType ContentType { get; set; }

        /// <summary>
        /// Тип документа при приеме или отправке реестров документов по ТКС
        /// /// </summary>
        public ContentType Order693ContentType { get; set; }

        /// <summary>
        /// Оригинальное наименование
        /// /// </summary>
        public string OriginalName { get; set; }

        /// <summary>
        /// Вернуть сущность с данными о предоставления документа
        /// </summary>
        public virtual ITax Tax
        {
            get { return taxes; }
            set { taxes = value; }
        }

        /// <summary>
        /// Создать сущность Tax
        /// </summary>
        /// <returns></returns>
        public ITaxBuilder CreateTax()
        {
            return new TaxBuilder(this);
        }

        /// <summary>
        /// Код отдела обработки
        /// </summary>
        public int TaxDepartmentCode { get; set; }

        /// <summary>
        /// Код отдела обработки для связанного
        /// </summary>
        public int RelayTaxDepartmentCode { get; set; }

        /// <summary>
        /// НО получающая документ(ИФНС или ТО)
        /// </summary>
        public int TaxCode
        {
            // Parses the route's code on every read. It throws if RelatedRoute is null or if its
            // TaxCode is not a plain integer string. For example, "7701" gives 7701.
            get { return int.Parse(RelatedRoute.TaxCode); }
        }
        /// <summary>
        /// Описание
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    // Ordinal string comparison, so a change in letter case also marks the
                    // document unsynchronized.
                    IsSynchronized = false;
                }
                _description = value;
            }
        }

        /// <summary>
        /// Тема
        /// </summary>
        public string Theme { get; set; }

        /// <summary>
        /// Синхронизирован с сервером
        /// </summary>
        public bool IsSynchronized { get; set; }

        /// <summary>
        /// Отвечен документ или нет
        /// </summary>
        public bool IsAnswered { get; set; }

        /// <summary>
        /// Признак внешней миграции документа
        /// /// </summary>
        public bool IsExternalMigrated { get; protected set; }

        /// <summary>
        /// Login пользователя
        /// /// </summary>
        public string UserLogin { get; set; }

        /// <summary>
        /// Сессия с сервером авторизации
        /// /// </summary>
        public string SessionIdentifier { get; set; }

        /// <summary>
        /// Признак того что документ является документом
        /// </summary>
        public bool IsDocument { get { return ContentType == DocumentContentType.Document; } }

        /// <summary>
        /// Признак того что документ является налоговым
        /// </summary>
        public bool IsTax
        {
            get
            {
                return ContentType == DocumentContentType.DeclarationTxt
                       || ContentType == DocumentContentType.DeclarationXml
                       || ContentType == DocumentContentType.Declaration2Ndfl;
            }
        }

        /// <summary>
        /// Признак того что документ является декларацией
        /// </summary>
        public bool IsDeclaration
        {
            get { return ContentType == DocumentContentType.DeclarationTxt || ContentType == DocumentContentType.DeclarationXml; }
        }

        /// <summary>
        /// Признак того что документ является письмом или распорядительным документом
        /// </summary>
        public bool IsLetterOrDistribution
        {
            get { return ContentType == DocumentContentType.Letter || IsDistribution; }
        }

        /// <summary>
        /// Признак того что документ является запросом
        /// </summary>
        public bool IsInfoRequest
        {
            get { return ContentType == DocumentContentType.InfoRequest; }
        }

        /// <summary>
        /// Является ли документ запросом в формате XML
        /// </summary>
        public bool IsXmlQuery
        {
            get { return ContentType == DocumentContentType.QueryXml || ContentType == DocumentContentType.QueryXmlV4; }
        }

        /// <summary>
        /// Признак того что документ требует ответ
        /// </summary>
        public bool IsRequiresUserAccept
        {
            get { return Direction == Direction.Incoming && ContentType == DocumentContentType.Document; }
        }

        /// <summary>
        /// Признак того что документ является жалобой
        /// </summary>
        public bool IsComplaint
        {
            get { return ContentType == DocumentContentType.Complaint; }
        }

        /// <summary>
        /// Признак того что документ является выпиской из ЕГРЮЛ
        /// </summary>
        public bool IsStatement
        {
            get { return ContentType == DocumentContentType.StatementXml; }
        }

        /// <summary>
        /// Признак того что документ является примечанием к запросу о движении денег с ФЛ при ЗНО
        /// </summary>
        public bool IsBankToGniNote
        {
            // IsTax is checked first, so OriginalName is read only for tax types. A null
            // OriginalName still throws for those types.
            get { return IsTax && OriginalName.StartsWith("VO_FVBG"); }
        }

        /// <summary>
        /// Признак того что документ является реестром документов
        /// </summary>
        public bool IsInventoryOfDocs
        {
            get
            {
                // OriginalName is read without a null check, so it must be set before this is
                // used, including indirectly through IsDirty. The "ON_DOCNPNO" prefix counts as an
                // inventory only when ContentType is not Document.
                return OriginalName.StartsWith("ON_OPDOCNO") ||
                       (OriginalName.StartsWith("ON_DOCNPNO") && !(ContentType == DocumentContentType.Document));
            }
        }

        /// <summary>
        /// Признак того что документ является информационным сообщением по требованию
        /// </summary>
        public bool IsInfSoob
        {
            get { return IsTax && OriginalName.StartsWith("DP_INFSOOB"); }
        }

        /// <summary>
        /// Признак того что документ является сообщением неформализованного формата
        /// </summary>
        public bool IsNonformal
        {
            get { return ContentType == DocumentContentType.NonformalTxt || ContentType == DocumentContentType.NonformalBinary; }
        }
        /// <summary>
        /// Признак того что документ является построчного формата
        /// </summary>
        public bool Is2Ndfl
        {
            get { return ContentType == DocumentContentType.Declaration2Ndfl; }
        }

        /// <summary>
        /// Дополнительные свойства для преобразования в атачмент
        /// </summary>
        public virtual IDictionary<AttachmentParam, object> AsAttachProperties
        {
            get { return _asAttachProperties; }
            set { _asAttachProperties = value; }
        }

        /// <summary>
        /// Признак того, что документ распорядительным
        /// </summary>
        public bool IsDistribution
        {
            get
            {
                return ContentType == DocumentContentType.Distribution ||
                       ContentType == DocumentContentType.GroupDistribution ||
                       ContentType == DocumentContentType.SosDistribution;
            }
        }

        /// <summary>
        /// Очистить содержимое документа
        /// /// </summary>
        public void ClearContent()
        {
            // Rewinds before truncating so that the next write starts at offset 0 of the now empty
            // stream.
            Content.Position = 0;
            Content.SetLength(0);
        }

        /// <summary>
        /// Добавить подпись
        /// /// </summary>
        /// <returns></returns>
        public ISignature AddSignature(Stream signedContent, string certificateThumbprint)
        {
            // Each signature gets a new identifier, so adding the same content twice gives two
            // distinct records.
            var signatures = new SignatureEntity { Identifier = Guid.NewGuid(), CertificateThumbprint = certificateThumbprint };

            // The signature keeps its own copy of the signed data. The caller's stream is not held
            // afterwards.
            signedContent.StreamCopyTo(signatures.Content);

            // Loads any stored signatures before appending. Without this a proxy's list would
            // still be null, and stored signatures would be lost from the list.
            InitSignatures();
            _signatures.Add(signatures);

            // Only the first signature sets the date. Later signatures keep the original
            // SignatureDate.
            if (!SignatureDate.HasValue)
            {
                SignatureDate = DateTime.Now;
            }

            return signatures;
        }

        /// <summary>
        /// Добавить вложение
        /// /// </summary>
        /// <returns></returns>
        public IAttachment AddAttachments(string name, AttachmentType type)
        {
            // The attachment shares this document's logger. Name and OriginalName both start as
            // the given name.
            var attach = new AttachmentEntity(_loggerFacade)
            {
                Identifier = Guid.NewGuid(),
                Name = name,
                OriginalName = name,
                Type = type,
                CreationDate = DateTime.Now,
            };

            // Uses the field directly, so _attachments must already be a list, either assigned or
            // loaded through the Attachments getter.
            _attachments.Add(attach);
            return attach;
        }

        /// <summary>
        /// Содержимое процуратуры (ленивая загрузка)
        /// /// </summary>
        public Stream ProcurationContent { get { return _procurationContentProxy.Stream; } }

        /// <summary>
        /// Признак наличия процуратуры
        /// </summary>
        public abstract bool HasProcuration { get; }

        /// <summary>
        /// Признак изменения процуратуры
        /// /// </summary>
        public virtual bool IsProcurationChanged { get { return _procurationContentProxy.IsContentLoaded; } }

        /// <summary>
        /// Очистить содержимое процуратуры
        /// /// </summary>
        public void ClearProcurationConetnt()
        {
            // Rewinds before truncating. Reading ProcurationContent here loads it, so
            // IsProcurationChanged becomes true.
            ProcurationContent.Position = 0;
            ProcurationContent.SetLength(0);
        }

        /// <summary>
        /// Журнал операций над документом
        /// /// </summary>
        public virtual IEnumerable<IHistoryRecord> HistoryRecords
        {
            get { return _historyRecords; }
            set { _historyRecords = value.ToList(); }
        }

        /// <summary>
        /// Добавить запись в журнал
        /// /// </summary>
        public void AddHistoryRecord(DocumentHistoryAction action, DateTime date, string details)
        {
            // Appends to the field without loading, so _historyRecords must already hold a list.
            _historyRecords.Add(new HistoryRecordEntity
            {
                Action = action,
                Date = date,
                Details = details,
                Identifier = Guid.NewGuid(),
            });
            // Each new record marks the document as needing sync, even when the other fields are
            // unchanged.
            IsSynchronized = false;
        }

        /// <summary>
        /// Данные для отчетности
        /// /// </summary>
        public virtual IEnumerable<IReportingData> ReportingDatas
        {
            get { return _reportingDatas; }
            set { _reportingDatas = value.ToList(); }
        }

        /// <summary>
        /// Очистить данные для отчетности
        /// /// </summary>
        public void ClearReportingDatas()
        {
            // Calling this on a list that was never set is a no-op, not an error.
            if (_reportingDatas != null)
            {
                _reportingDatas.Clear();
            }
        }

        /// <summary>
        /// Добавить данные для отчетности
        /// </summary>
        public void AddReportingData(short sourceID, string value, string groupIdentifier)
        {
            var reportingData = new ReportingDataEntity
            {
                SourceID = sourceID,
                Value = value,
                GroupIdentifier = groupIdentifier,
                Identifier = Guid.NewGuid(),
            };
            // Creates the list on first use. After that the field is non-null, so a derived lazy
            // getter that checks for null will not load the stored data any more.
            if (_reportingDatas == null)
            {
                _reportingDatas = new List<IReportingData>();
            }
            _reportingDatas.Add(reportingData);
        }        

        /// <summary>
        /// Признак того, что у сущности Tax есть изменения
        /// <returns>True - есть изменения, False - нет</returns>
        /// </summary>
        public virtual bool IsTaxChanged { get { return true; } }

        /// <summary>
        /// Признак того, что сущность Route была изменена
        /// <returns>True - документ был изменен, False - нет</returns>
        /// </summary>
        public virtual bool IsRelatedRouteChanged { get { return true; } }

        /// <summary>
        /// Признак того, что сущность Message была изменена
        /// <returns>True - документ был изменен, False - нет</returns>
        /// </summary>
        public virtual bool IsRelatedMessageChanged { get { return true; } }

        /// <summary>
        /// Признак того, что журнал операций документа была изменен
        /// <returns>True - документ был изменен, False - нет</returns>
        /// </summary>
        public virtual bool IsHistoryRecordsChanged { get { return true; } }

        /// <summary>
        /// Признак того, что данные для отчетности документа были изменены
        /// <returns>True - документ был изменен, False - нет</returns>
        /// </summary>
        public virtual bool IsReportingDatasChanged { get { return true; } }
        /// <summary>
        /// Признак того, что свойства для атача были изменены
        /// <returns>True - документ был изменен, False - нет</returns>
        /// </summary>
        public virtual bool IsAttachPropertiessChanged { get { return true; } }
        /// <summary>
        /// Признак того, что подписи были изменены
        /// <returns>True - была изменена, False - нет</returns>
        /// </summary>
        public virtual bool IsSignaturesChanged { get { return true; } }
        /// <summary>
        /// Признак того, что вложения были изменены
        /// <returns>True - была изменена, False - нет</returns>
        /// </summary>
        public virtual bool IsAttachmentsChanged { get { return true; } }
        #endregion
    }
}
