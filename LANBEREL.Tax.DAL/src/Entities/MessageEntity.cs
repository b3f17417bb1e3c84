/*
 * Message whose content and archive fill actions do nothing and whose streams always count as
 * changed.
 */
namespace LANBEREL.Tax.DAL.Entities
{
    public class MessageEntity : AbstractMessage
    {
        public MessageEntity() : base(a => {}, a=> {})
        {
        }

        public override bool IsContentChanged => true;
        public override bool IsArchiveContentChanged => true;
    }
}
