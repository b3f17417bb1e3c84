using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Адаптер для показа прикрепленных вложений по точке входа
    /// </summary>
    public class AttachmentViewAdapter : BaseDocumentAdapter
    {

        /// <summary>
        /// Создание адаптера
        /// </summary>
        /// <param name="attach">Вложение</param>
        public AttachmentViewAdapter(IAttachment attach):base(attach)
        {
          // The attachment is kept twice: as AdaptedItem through the base class and as a typed
          // property for attachment-only members.
          AdaptedAttachment=attach;   
        }

        /// <summary>
        /// Вложение
        /// </summary>
        public IAttachment AdaptedAttachment { get; private set; }

        /// <summary>
        /// Содержит значение, указывающее, что вложение требует подпись.
        /// </summary>
        public bool IsSignRequiered
        {
            get
            {
                // A signature is reported as required only for the Filled status. All other
                // statuses give false.
                return AdaptedAttachment.AttachmentStatus == AttachmentStatus.Filled;
            }
        }
        /// <summary>
        /// Возвращает комментарий
        /// </summary>
        public string Comment
        {
            get
            {
                return AdaptedAttachment.Comment;
            }
        }
    }
}
