using System;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{

    /// <summary>
    /// Описывает требования к модели просмотра диалога выбора того, от чьего имени будет обмен с НО.
    /// </summary>
    public interface IPredostMotivMnenChooseViewModel
        : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Устанавливает продолжение для выбора.
        /// </summary>
        /// <param name="document">Документ, с которым работаем.</param>
        /// <param name="continuation">Продолжение операции.</param>
        void SetContinuationAndDocument(IDocument document, Action continuation);

        /// <summary>
        /// Устанавливает метод показа информации о том, от чего мы хотим продолжить.
        /// </summary>
        /// <param name="showAction">Действие отображения.</param>
        void SetShowModalAction(Action<string> showAction);
    }
}
