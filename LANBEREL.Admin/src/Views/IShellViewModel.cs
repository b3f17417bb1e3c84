using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Admin.Views
{
    /// <summary>
    /// Модель главного окна программы администрирования
    /// </summary>
    public interface IShellViewModel : IViewModel
    {
        /// <summary>
        /// Коллекция команд
        /// </summary>
        ICommandCollection Commands { get; }

        /// <summary>
        /// Доступно ли окно
        /// </summary>
        bool IsEnabled { get; }

        /// <summary>
        /// Сообщение о невозможности запуска
        /// </summary>
        UserDialogRequest NotRunRequest { get; }

        /// <summary>
        /// Запрос подтверждения выхода
        /// </summary>
        UserDialogRequest CloseRequest { get; }
    }
}
