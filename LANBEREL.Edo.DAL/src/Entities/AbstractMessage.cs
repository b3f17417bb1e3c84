/*
 * Base for message entities. It keeps header, addressing and status fields as explicit IMessage
 * members, and exposes MIME and zip payloads through two content proxies built from the
 * constructor's callbacks. Conversion to and from a Mime object is delegated to a strategy that
 * SetMimeStrategy must supply first; until then ToMime returns null and FromMime does nothing.
 */
using System;
using System.CodeDom;
using System.IO;
using TORDALOR.Net.MIME;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Entities
{
    internal abstract class AbstractMessage : BaseEntity, IMessage
    {
        /// <summary>
        /// Not readonly and not set by the constructor, so it stays null until SetMimeStrategy is
        /// called, and it can be replaced later.
        /// </summary>
        protected IMessageMimeStrategy _mimeStrategy;
        protected readonly IContentProxy _mimeContentProxy;
        protected readonly IContentProxy _zipContentProxy;

        public AbstractMessage(Action<Stream> fillMimeContentAction, Action<Stream> fillZipContentAction)
        {
            // Each payload gets its own proxy over its own callback. The IsContentLoaded flag of
            // each proxy is what the change properties below report.
            _mimeContentProxy = new ContentProxy(fillMimeContentAction);
            _zipContentProxy = new ContentProxy(fillZipContentAction);
        }

        #region IMessage Interface Implementation
        /// <summary>
        /// Every IMessage property is implemented explicitly, so it can only be read or written
        /// through an IMessage reference, not through AbstractMessage or its subclasses.
        /// </summary>
        IMessage IMessage.TopMessage
        {
            get;
            set;
        }

        MessageDirection IMessage.Direction
        {
            get;
            set;
        }

        String IMessage.Subject
        {
            get;
            set;
        }

        String IMessage.FromName
        {
            get;
            set;
        }

        String IMessage.FromMail
        {
            get;
            set;
        }

        String IMessage.XMessageID
        {
            get;
            set;
        }

        long? IMessage.RemoteMessageId
        {
            get;
            set;
        }

        String IMessage.ToName
        {
            get;
            set;
        }

        String IMessage.ToMail
        {
            get;
            set;
        }

        DateTime IMessage.CreateDate
        {
            get;
            set;
        }

        String IMessage.BodyText
        {
            get;
            set;
        }

        bool IMessage.IsParsed
        {
            get;
            set;
        }

        bool IMessage.IsCanceled
        {
            get;
            set;
        }

        bool IMessage.IsError
        {
            get;
            set;
        }

        bool IMessage.IsProcessed
        {
            get;
            set;
        }

        bool IMessage.IsViewed
        {
            get;
            set;
        }

        bool IMessage.IsHidden
        {
            get;
            set;
        }


        string IMessage.ContentDispositionFileName
        {
            get;
            set;
        }

        MessageSendingStatus IMessage.SendingStatus
        {
            get;
            set;
        }
        #endregion

        IConnection IMessage.Connection
        {
            get;
            set;
        }

        public Stream MimeContent
        {
            get
            {
                return _mimeContentProxy.Stream;
            }
        }

        /// <summary>
        /// Reports a change once the proxy reports its content as loaded. Subclasses may override
        /// this; MessageEntity always returns true.
        /// </summary>
        public virtual Boolean IsMimeContentChanged
        {
            get
            {
                return _mimeContentProxy.IsContentLoaded;
            }
        }

        public Stream ZipContent
        {
            get
            {
                return _zipContentProxy.Stream;
            }
        }

        public virtual Boolean IsZipContentChanged
        {
            get
            {
                return _zipContentProxy.IsContentLoaded;
            }
        }

        /// <summary>
        /// Empties the existing stream in place instead of replacing it: the position goes to zero
        /// and the length is cut to zero, so the same stream object stays in use.
        /// </summary>
        public void ClearMimeContent()
        {
            MimeContent.Position = 0;
            MimeContent.SetLength(0);
        }

        public void ClearZipContent()
        {
            ZipContent.Position = 0;
            ZipContent.SetLength(0);
        }

        public void SetMimeStrategy(IMessageMimeStrategy mimeStrategy)
        {
            _mimeStrategy = mimeStrategy;
        }

        /// <summary>
        /// Returns null when no strategy is set; otherwise the strategy builds the Mime from this
        /// message.
        /// </summary>
        Mime IMessage.ToMime()
        {
            if (_mimeStrategy.IsNull())
                return null;

            return _mimeStrategy.ToMime(this);
        }

        void IMessage.FromMime(Mime mime)
        {
            // Returns without any change when either the strategy or the mime is null; otherwise
            // the strategy writes the mime data into this message.
            if (_mimeStrategy.IsNull() || mime.IsNull())
                return;

            _mimeStrategy.FromMime(mime, this);
        }
    }
}
