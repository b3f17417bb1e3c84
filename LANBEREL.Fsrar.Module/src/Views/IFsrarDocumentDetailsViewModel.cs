using System;
using System.ComponentModel;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Модель представления детальной информации о документе ФСРАР
    /// </summary>
    public interface IFsrarDocumentDetailsViewModel: IWithCommandsViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Действия для отображения диалога
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Действия для отображения диалога информации об отправке документа
        /// </summary>
        UserDialogRequest ConfirmSendDialog { get; }

        /// <summary>
        /// Информационный диалог
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Ошибка - диалог
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Диалог подтверждения
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }

        /// <summary>
        /// Устанавливает данные документа
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="navigateChecksViewAction">Навигация к представлению с результатами проверки документа</param>
        void SetDocument(IDocument document, Action<object> navigateChecksViewAction);
    }
}
