namespace LANBEREL.Pribevio.DAL.Entities
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using LANBEREL.Pribevio.DAL.Enums;
    using LANBEREL.Pribevio.Repository.Enums;
    using LANBEREL.Repository.DAL.Entities;
    using LANBEREL.Resources.Pribevio;
    using LANBEREL.Utility;
    using LANBEREL.Utility.Common;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.DateTimeExtensions;
    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// Абстрактная транзакция
    /// </summary>
    public abstract class AbstractTransaction : BaseEntity, ITransaction
    {
        /// <summary>
        /// Mime-контент
        /// </summary>
        protected readonly IContentProxy _mimeContentProxy;

        /// <summary>
        /// Zip-содержимое
        /// </summary>
        protected readonly IContentProxy _zipContentProxy;

        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="AbstractTransaction"/>.
        /// </summary>
        /// <param name="fillMimeContentAction">
        /// Действие по заполнению Mime-контента
        /// </param>
        /// <param name="fillZipContentAction">
        /// Действие по заполнению Zip-содержимого
        /// </param>
        public AbstractTransaction(Action<Stream> fillMimeContentAction, Action<Stream> fillZipContentAction)
        {
            // The list is created before any documents are assigned, so AddDocument and
            // MainDocument work on a fresh transaction.
            _documents = new List<IDocument>();
            // Each content stream gets its own proxy and fill action. IsContentLoaded on each
            // proxy feeds IsMimeContentChanged and ISPackageContentChanged.
            _mimeContentProxy = new ContentProxy(fillMimeContentAction);
            _zipContentProxy = new ContentProxy(fillZipContentAction);
        }
        
        /// <summary>
        /// Узнает окончена ли транзакция для входящей транзакции
        /// </summary>
        public bool IsIngoingTranFinished
        {
            get 
            {
                // Only ReportConfirm and ReportNotConfirm count as finished. Every other type,
                // error types included, reads as unfinished.
                return Type == TransactionType.ReportConfirm || Type == TransactionType.ReportNotConfirm;
            }
        }

        /// <summary>
        /// Узнает подписана ли транзакция
        /// </summary>
        public bool IsIngoingTranSigned
        {
            get
            {
                // This is an exclusion list: every type except ErServerConfirm and ErrorMessage
                // counts as signed, including any value added to the enum later.
                return Type != TransactionType.ErServerConfirm && Type != TransactionType.ErrorMessage;
            }
        }

        /// <summary>
        /// Gets or sets флаг определяющий просмотрена ли транзакция или нет
        /// </summary>
        public bool Viewed
        {
            get
            {
                // When there is no non-confirmation document, the transaction reads as viewed.
                return MainDocument == null || MainDocument.Viewed;
            }
            set
            {
                // Without a main document the assigned value is discarded, and the getter keeps
                // returning true.
                if (MainDocument != null)
                {
                    MainDocument.Viewed = value;
                }
            }
        }

        /// <summary>
        /// Документ не являющийся подтверждением
        /// </summary>
        public IDocument MainDocument
        {
            get
            {
                // This is the first document that is not a server confirmation in insertion order. It is null when
                // the list is empty or holds only confirmations.
                return _documents.FirstOrDefault(d => d.Type != DocumentType.ErServerConfirmation);
            }
        }

        /// <summary>
        /// Gets or sets идентификатор обмена
        /// </summary>
        public System.Guid DocumentExchangeIdentifier { get; set; }

        /// <summary>
        /// Gets or sets тип транзакции
        /// </summary>
        public TransactionType Type { get; set; }

        /// <summary>
        /// Gets or sets емейл отправителя
        /// </summary>
        public string FromEmail { get; set; }

        /// <summary>
        /// Gets or sets емейл получателя
        /// </summary>
        public string ToEmail { get; set; }

        /// <summary>
        /// Gets or sets тема
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Gets or sets статус транзакции
        /// </summary>
        public TransactionStatus Status { get; set; }

        /// <summary>
        /// Gets or sets направление транзакции
        /// </summary>
        public TransactionDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets дата создания
        /// </summary>
        public System.DateTime CreateDate { get; set; }

        /// <summary>
        /// Gets or sets дата отправки
        /// </summary>
        public Nullable<System.DateTime> SendDate { get; set; }

        /// <summary>
        /// Gets or sets дата получения
        /// </summary>
        public Nullable<System.DateTime> ReceiveDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether цифровая подпись прошла проверку
        /// </summary>
        public bool IsSignaturesOk { get; set; }

        /// <summary>
        /// Gets or sets идентификатор привязки транзакции в обменном файле
        /// </summary>
        public long RemoteTransferId { get; set; }

        /// <summary>
        /// Gets or sets рег. номер филиала-отправителя
        /// </summary>
        public string FromRegNumber { get; set; }

        /// <summary>
        /// Gets or sets рег. номер филиала-получателя
        /// </summary>
        public string ToRegNumber { get; set; }

        /// <summary>
        /// Gets записанное название типа транзакции
        /// </summary>
        public string TransactionTypeUI
        {
            get
            {
                // The enum value is passed as an int together with its runtime enum type to look
                // up the display name.
                return FriendlyNameAttribute.EnumFriendlyName(Type.GetType(), Convert.ToInt32(Type));
            }
        }

        /// <summary>
        /// Gets записанный признак, определяющий прошла ли проверку подпись
        /// </summary>
        public string IsSignOkUI
        {
            get
            {
                if (!IsSignaturesOk)
                {
                    // There is no separate unknown state. Any value other than true shows the
                    // error text.
                    return Text.SignatureCheckResultError;
                }

                return Text.SignatureCheckResultValid;
            }
        }

        /// <summary>
        /// Gets записанный статус транзакции
        /// </summary>
        public string StatusUI
        {
            get
            {
                // Commited gets direction-specific text; every other status uses the enum's
                // friendly name.
                if (this.Status == TransactionStatus.Commited)
                {
                    // Any direction other than Out gets the incoming text.
                    return this.Direction == TransactionDirection.Out ? Text.Transaction_Comited_Out : Text.Transaction_Comited_In;
                }

                return FriendlyNameAttribute.EnumFriendlyName(Status.GetType(), Convert.ToInt32(Status));
            }
        }

        /// <summary>
        /// Gets местное время создания транзакции
        /// </summary>
        public string CreateDateLocal
        {
            get
            {
                return CreateDate.ToStringLocal();
            }
        }

        /// <summary>
        /// Gets местное время отправки транзакции
        /// </summary>
        public string SendDateLocal
        {
            get
            {
                if (!this.SendDate.HasValue)
                {
                    // A missing send date shows as an empty string rather than a default date.
                    return string.Empty;
                }

                return SendDate.Value.ToStringLocal();
            }
        }

        /// <summary>
        /// Gets местное время получения транзакции
        /// </summary>
        public string ReceiveDateLocal
        {
            get
            {
                if (!this.ReceiveDate.HasValue)
                {
                    // A missing receive date shows as an empty string.
                    return string.Empty;
                }

                return ReceiveDate.Value.ToStringLocal();
            }
        }

        #region IPribevioDocumentEntity реализация
        /// <summary>
        /// Gets or sets признак, определяющий была ли синхронизация
        /// </summary>
        public bool IsSynchronized { get; set; }
        #endregion

        /// <summary>
        /// Добавляет документ в транзакцию
        /// </summary>
        public void AddDocument(IDocument document)
        {
            // There is no null or duplicate check; the same document can be added twice and would
            // then appear twice in Documents.
            _documents.Add(document);
        }

        /// <summary>
        /// Документы транзакции
        /// </summary>
        protected List<IDocument> _documents;
        
        /// <summary>
        /// Gets or sets идентификаторы документов
        /// </summary>
        public IList<IDocument> Documents
        {
            get
            {
                // This returns the live list, so callers can add or remove documents without going
                // through AddDocument.
                return _documents;
            }

            set
            {
                // The value is copied into a new list, so later changes to the caller's collection
                // are not seen. A null value makes ToList throw ArgumentNullException.
                _documents = value.ToList();
            }
        }
        
        /// <summary>
        /// Gets mime-контент
        /// </summary>
        public System.IO.Stream MimeContent
        {
            get
            {
                return _mimeContentProxy.Stream;
            }
        }

        /// <summary>
        /// Gets a value indicating whether был ли загружен mime-контент
        /// </summary>
        public virtual bool IsMimeContentChanged
        {
            get
            {
                return _mimeContentProxy.IsContentLoaded;
            }
        }

        /// <summary>
        /// Очистка mime-контента
        /// </summary>
        public void ClearMimeContent()
        {
            // Rewinding comes first so the next write starts at offset 0 of the truncated stream.
            MimeContent.Position = 0;
            MimeContent.SetLength(0);
        }

        /// <summary>
        /// Gets zip-содержимое
        /// </summary>
        public System.IO.Stream PackageContent
        {
            get
            {
                return _zipContentProxy.Stream;
            }
        }

        /// <summary>
        /// Gets a value indicating whether был ли загружен zip-контент
        /// </summary>
        public virtual bool ISPackageContentChanged
        {
            get
            {
                return _zipContentProxy.IsContentLoaded;
            }
        }

        /// <summary>
        /// Gets or sets название файла обменном пакете
        /// </summary>
        public string PackageName { get; set; }

        /// <summary>
        /// Очистка zip-контента
        /// </summary>
        public void ClearPackageContent()
        {
            // Rewinding comes first so the next write starts at offset 0 of the truncated stream.
            PackageContent.Position = 0;
            PackageContent.SetLength(0);
        }
    }
}
