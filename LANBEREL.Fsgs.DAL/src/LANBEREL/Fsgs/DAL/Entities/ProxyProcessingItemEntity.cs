/*
 * Queue item awaiting processing, whose content stream comes from BaseContentEntity through the
 * fill action passed at construction. The other properties only store the connection, the exchange
 * link, the status, the item type and the mail header fields. ClearContent empties the existing
 * stream in place rather than replacing it.
 */
using System;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Common;
using System.IO;

namespace LANBEREL.Fsgs.DAL.Entities
{
    internal class ProxyProcessingItemEntity : BaseContentEntity, IProcessingQueueItem
    {
        /// <summary>
        /// The fill action goes straight to the base class, which decides how and when it runs.
        /// </summary>
        public ProxyProcessingItemEntity(Action<Stream> fillContentAction) : base(fillContentAction)
        {

        }

        /// <inheritdoc />
        public IConnection Connection { get; set; }

        /// <inheritdoc />
        public Guid? DocumentExchangeIdentifier { get; set; }

        /// <inheritdoc />
        public ProcessingQueueItemStatus Status { get; set; }

        /// <inheritdoc />
        public ProcessingItemType ItemType { get; set; }

        /// <inheritdoc />
        public DateTime Date { get; set; }

        /// <inheritdoc />
        public string Subject { get; set; }

        /// <inheritdoc />
        public string From { get; set; }

        /// <inheritdoc />
        public string To { get; set; }

        /// <inheritdoc />
        public string Note { get; set; }

        /// <inheritdoc />
        public bool IsReaded { get; set; }

        /// <summary>
        /// Получает или задает индентификатор письма в почтовой системе
        /// </summary>
        public long? RemoteTransferId { get; set; }

        /// <summary>
        /// Очищает поток
        /// </summary>
        public void ClearContent()
        {
            // Resetting Position first means the next write starts at offset 0 after truncation.
            this.Content.Position = 0;
            // SetLength(0) drops all bytes but keeps the same stream object.
            this.Content.SetLength(0);
        }
    }
}
