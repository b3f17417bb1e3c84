using System;
using System.Windows;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает требования к модели просмотра деталей черновика документа.
    /// </summary>
    public interface ITaxDirtyDetailsViewModel : IWithCommandsViewModel
    {
        /// <summary>
        /// Устанавливает черновик для просмотра деталей.
        /// </summary>
        /// <param name="document">Документ.</param>
        /// <param name="navigateChecksViewAction">Действие перехода на представление результатов проверки.</param>
        void SetDocument(IDocument document, Action<object> navigateChecksViewAction);

        /// <summary>
        /// Запрос для диалога об успешной компоновке.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Запрос для диалога экспорта черновика.
        /// </summary>
        UserDialogRequest ConfirmSendDialog { get; }

        /// <summary>
        /// Запрос для диалога о просмотре результата.
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Запрос для диалога о просмотре результата с ошибкой.
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Запрос для диалога об удалении черновика.
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }

        /// <summary>
        /// Request that asks a yes or no question. Unlike ConfirmDialog, it is not tied to deleting
        /// the draft.
        /// </summary>
        UserDialogRequest ConfirmYesNoDialog { get; }
    }
}
