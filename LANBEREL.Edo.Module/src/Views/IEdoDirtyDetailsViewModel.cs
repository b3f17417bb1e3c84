using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public interface IEdoDirtyDetailsViewModel : IWithCommandsViewModel
    {
        /// <summary>
        /// Sets the document whose details this view shows. Call it before using the send and
        /// cancel commands.
        /// </summary>
        void SetDocument(IDocument document);

        /// <summary>
        /// Получает запрос диалогового окна
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Получает запрос подтверждения отправки
        /// </summary>
        UserDialogRequest ConfirmSendDialog{get;}

        /// <summary>
        /// Получает Сведения о результатах операции отправки письма
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Получает Сведения об ошибке при отправке письма
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Подтверждение отмены отправки
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }
    }
}
