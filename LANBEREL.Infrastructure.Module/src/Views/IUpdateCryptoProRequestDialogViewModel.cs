using System;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Модель предоставления уведомления при обновлении криптопровайдера.
    /// </summary>
    public interface IUpdateCryptoProRequestDialogViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Инициализирует окно передаю ему действия используемые при выполнении команд.
        /// </summary>
        void Initialize(Action cancelAction);
    }
}
