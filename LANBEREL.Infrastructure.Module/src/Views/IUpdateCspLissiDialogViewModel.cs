using System;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Модель представления окна информирующего об обновлении криптопровайдера.
    /// </summary>
    public interface IUpdateCspLissiDialogViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Инициализирует окно передаю ему действия используемые при выполнении команд.
        /// </summary>
        void Initialize(Action cancelAction);
    }
}
