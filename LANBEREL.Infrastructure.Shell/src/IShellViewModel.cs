using System;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Shell
{
    /// <summary>
    /// Интерфейс ViewModel основной формы приложения
    /// </summary>
    public interface IShellViewModel : IViewModel, INavigationAware
    {
        /// <summary>
        /// Коллекция команд
        /// </summary>
        ICommandCollection Commands { get; }

        /// <summary>
        /// Наименование системы
        /// </summary>
        String Title { get; }

        /// <summary>
        /// Версия системы
        /// </summary>
        String Version { get; }

        /// <summary>
        /// Запрос на отображение формы диалога
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Запрос на закрытия формы
        /// </summary>
        UserDialogRequest CloseRequest { get; }

        /// <summary>
        /// Текущее состояние окна (скрыто или нет)
        /// </summary>
        WindowState CurrentWindowState { get; }

        /// <summary>
        /// Доступна ли форма. 
        /// Если lock - форма блокируется для редактирования, но можно просматривать. 
        /// </summary>
        Boolean IsEnabled { get; }

        /// <summary>
        /// Выход из приложения при закрытии 
        /// </summary>
        Boolean IsExitOnClose { get; }
    }
}
