/*
 * Processing-queue entry whose content comes through the fill action given to BaseContentEntity.
 * Its routing, status and note fields are plain properties, and ClearContent is its only
 * behaviour.
 */
using System;
using System.IO;

using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Pfr.DAL.Entities
{
    internal class ProxyProcessingQueueItemEntity : BaseContentEntity, IProcessingQueueItem
    {
        public ProxyProcessingQueueItemEntity(Action<Stream> fillContentAction) : base(fillContentAction){}

        #region IProcessingQueueItem Members

        public string ExchangeID { get; set; }

        public Guid RelatedConnectionIdentifier { get; set; }


        public string ExchangeId { get; set; }

        public ProcessingStatus Status { get; set; }

        public string From { get; set; }

        public string To { get; set; }

        public DateTime Date { get; set; }

        public string Note { get; set; }

        public string TopNote { get; set; }

        public bool IsNew { get; set; }

        /// <summary>
        /// Nullable, so an entry can exist without a remote transfer id.
        /// </summary>
        public long? RemoteTransferID { get; set; }

        #endregion

        #region IProcessingQueueItem Members

        public string Subject { get; set; }

        #endregion

        #region BaseContentEntity impl

        /// <summary>
        /// Rewinds and truncates Content to zero length, as AbstractDocument does, leaving an empty
        /// stream for new data.
        /// </summary>
        public void ClearContent()
        {
            Content.Position = 0;
            Content.SetLength(0);
        }
        #endregion
    }
}
