using System.Collections.Generic;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает требования к модели просмотра файлов вложений
    /// </summary>
    public interface IInventoryAttachmentsListViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Получить коллекцию вложений
        /// </summary>
        IEnumerable<IAttachmentAdapter> AttachmentsList { get; }

        /// <summary>
        /// Dialog request shown while a long operation runs on the attachment list.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        // Request определяет запрос для диалога о просмотре результата.
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Request used to report errors about the attachments to the user.
        /// </summary>
        UserDialogRequest ErrorDialog { get; }
    }
}
