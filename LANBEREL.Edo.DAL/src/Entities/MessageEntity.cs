/*
 * In-memory message whose two content callbacks are no-ops. The MIME and zip payloads are always
 * reported as changed, whether or not the proxies loaded anything.
 */
namespace LANBEREL.Edo.DAL.Entities
{
    internal class MessageEntity : AbstractMessage
    {
        public MessageEntity()
            : base(fillMimeContentAction: (stream) => { }, fillZipContentAction: (stream) => { })
        {
        }

        public override bool IsMimeContentChanged
        {
            get
            {
                return true;
            }
        }

        public override bool IsZipContentChanged
        {
            get
            {
                return true;
            }
        }
    }
}
