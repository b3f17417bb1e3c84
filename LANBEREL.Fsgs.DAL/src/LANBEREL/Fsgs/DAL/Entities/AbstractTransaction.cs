using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Fsgs.DAL.Entities
{
    /// <summary>
    /// Base for exchange transactions. It holds the documents and two content streams, one for the
    /// MIME message and one for the zip archive. Each stream is reached through a proxy built from
    /// a fill action passed to the constructor.
    /// </summary>
    internal abstract class AbstractTransaction : BaseEntity, ITransaction
    {
        protected List<IDocument> _documents;
        protected readonly IContentProxy _mimeContentProxy;
        protected readonly IContentProxy _zipContentProxy;

        public AbstractTransaction(Action<Stream> fillMimeContentAction, Action<Stream> fillZipContentAction)
        {
            _documents = new List<IDocument>();
            _mimeContentProxy = new ContentProxy(fillMimeContentAction);
            _zipContentProxy = new ContentProxy(fillZipContentAction);
        }

        #region Реализация интерфейса ITransaction

        /// <summary>
        /// Получает или задает внешний ключ на сущность текущего обмена.
        /// </summary>
        public Guid RelatedExchangeidentifier { get; set; }

        /// <summary>
        /// Получает или задает тип транзакции.
        /// </summary>
        public TransactionType Type { get; set; }

        /// <summary>
        /// Получает или задает состояние транзакции.
        /// </summary>
        public TransactionStatus Status { get; set; }

        /// <summary>
        /// Получает или задает направление транзакции.
        /// </summary>
        public TransactionDirection Direction { get; set; }

        /// <summary>
        /// Получает или задает версию формата сообщения.
        /// </summary>
        public PackageVersion PackageVersion { get; set; }

        /// <summary>
        /// Получает или задает subject сообщения.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Получает или задает статус подписей верен (валиден) или нет.
        /// </summary>
        public bool IsSignaturesOk { get; set; }

        /// <summary>
        /// Получает или задает отправителя транзакции.
        /// </summary>
        public string FromEmail { get; set; }

        /// <summary>
        /// Получает или задает получателя транзакции.
        /// </summary>
        public string ToEmail { get; set; }

        /// <summary>
        /// Получает или задает регистрационный номер отправителя.
        /// </summary>
        public string FromRegNumber { get; set; }

        /// <summary>
        /// Получает или задает регистрационный номер получателя.
        /// </summary>
        public string ToRegNumber { get; set; }

        /// <summary>
        /// Получает или задает индентификатор письма в почтовой системе
        /// </summary>
        public long? RemoteTransferId { get; set; }

        /// <summary>
        ///  Получает или задает содержимое пакета.
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// Получает или задает дату создания транзакции.
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <inheritdoc />
        public DateTime? SendDate { get; set; }

        /// <inheritdoc />
        public DateTime? ReceiveDate { get; set; }

        /// <inheritdoc />
        public DateTime CreateDateLocal
        {
            get
            {
                // ToLocalTime treats a DateTime of Unspecified kind as UTC. A Local value is
                // returned unchanged.
                return CreateDate.ToLocalTime();
            }
        }

        /// <inheritdoc />
        public DateTime? SendDateLocal
        {
            get
            {
                // A missing send date stays null instead of being converted.
                return SendDate.HasValue ? (DateTime?)SendDate.Value.ToLocalTime() : null;
            }
        }

        /// <inheritdoc />
        public DateTime? ReceiveDateLocal
        {
            get
            {
                return ReceiveDate.HasValue ? (DateTime?)ReceiveDate.Value.ToLocalTime() : null;
            }
        }

        /// <inheritdoc />
        public bool Viewed
        {
            get
            {
                // Only the main document is read here. A transaction with no main document counts
                // as viewed.
                return MainDocument == null || MainDocument.Viewed;
            }
            set
            {
                // The setter marks every document, not just the main one, so it can change
                // documents the getter never reads.
                foreach (var document in Documents)
                {
                    document.Viewed = value;
                }
            }
        }

        /// <inheritdoc />
        public IDocument MainDocument
        {
            get
            {
                // Returns the first document in list order whose type is in this set, or null if
                // none matches. If several match, insertion order decides which one is main.
                return _documents.FirstOrDefault(d => d.Type == DocumentType.Letter ||
                    d.Type == DocumentType.Report ||
                    d.Type == DocumentType.AccountantReport ||
                    d.Type == DocumentType.Mailing
                    );
            }
        }

        /// <summary>
        /// Получает или задает имя архива транзакции.
        /// </summary>
        public string PackageName { get; set; }

        /// <summary>
        /// Получает или задает признак того, что информация по сообщению синхронизирована.
        /// </summary>
        public bool IsSynchronized { get; set; }

        /// <inheritdoc />
        public string Warning { get; set; }

        /// <inheritdoc />
        public void AddWarning(string extraWarning)
        {
            // An empty current warning is replaced outright, even by a null or empty value.
            if (string.IsNullOrEmpty(Warning))
            {
                Warning = extraWarning;
                return;
            }
            // Otherwise only non-empty text is appended, each on its own line: "A" plus "B" gives
            // "A" + NewLine + "B".
            if (!string.IsNullOrEmpty(extraWarning))
            {
                Warning += Environment.NewLine + extraWarning;
            }
        }

        /// <inheritdoc />
        public string TransactionTypeUI
        {
            get
            {
                return Type.FriendlyName();
            }
        }

        /// <inheritdoc />
        public string StatusUI
        {
            get
            {
                return Status.FriendlyName();
            }
        }

        #endregion

        #region Реализация интерфейса ITransaction

        /// <inheritdoc />
        public IEnumerable<IDocument> Documents
        {
            get
            {
                return _documents;
            }
            set
            {
                // The sequence is copied into a new list, so later changes to the source do not
                // reach this transaction. A null value throws.
                _documents = value.ToList();
            }
        }

        /// <inheritdoc />
        public void AddDocument(IDocument document)
        {
            _documents.Add(document);
        }

        /// <inheritdoc />
        public Stream MimeContent
        {
            get { return _mimeContentProxy.Stream; }
        }

        /// <inheritdoc />
        public virtual bool IsMimeContentChanged
        {
            // The proxy's loaded flag is taken as the changed flag. Derived classes may override
            // this.
            get { return _mimeContentProxy.IsContentLoaded; }
        }

        /// <inheritdoc />
        public void ClearMimeContent()
        {
            // The position is reset before truncating so the next write starts at zero. The same
            // stream object is kept.
            MimeContent.Position = 0;
            MimeContent.SetLength(0);
        }

        /// <inheritdoc />
        public Stream ZipContent
        {
            get { return _zipContentProxy.Stream; }
        }

        /// <inheritdoc />
        public virtual bool ISZipContentChanged
        {
            get { return _zipContentProxy.IsContentLoaded; }
        }

        /// <inheritdoc />
        public void ClearZipContent()
        {
            // Same reset as for the MIME content, applied to the archive stream.
            ZipContent.Position = 0;
            ZipContent.SetLength(0);
        }

        #endregion
    }
}
