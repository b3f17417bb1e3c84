using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for the paged exchanges list. The IsShow flags toggle column visibility.
    /// CanShowCompany decides whether the Company column toggle is available.
    /// </summary>
    public interface IEdoExchangesListViewModel : IWithCommandsViewModel, INavigationAware
    {
        /// <summary>
        /// Получает запрос диалогового окна
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Получает признак, указывающий, занят ли VM
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Получает или задает номер текущей страницы
        /// </summary>
        int CurrentPageNumber { get; set; }

        /// <summary>
        /// Получает или задает общее количество элементов
        /// </summary>
        int TotalItemsCount { get; set; }

        /// <summary>
        /// Получает или задает количество элементов на странице
        /// </summary>
        int ItemsPerPage { get; set; }

        /// <summary>
        /// Получает информацию о навигационной цепочке для отображения в представлении
        /// </summary>
        NavigationPathInfo NavigationPathInfo { get; }

        /// <summary>
        /// Определяет является ли активным выбор колонки Компания
        /// </summary>
        bool CanShowCompany { get; }

        /// <summary>
        /// Определяет показывать ли колонку Компания
        /// </summary>
        bool IsShowCompany { get; set; }

        /// <summary>
        /// Определяет показывать ли колонку Контрагент
        /// </summary>
        bool IsShowContractor { get; set; }

        /// <summary>
        /// Определяет показывать ли колонку Имя
        /// </summary>
        bool IsShowName { get; set; }

        /// <summary>
        /// Определяет показывать ли колонку Дата
        /// </summary>
        bool IsShowDate { get; set; }

        /// <summary>
        /// Определяет показывать ли колонку Состояние 
        /// </summary>
        bool IsShowState { get; set; }

        /// <summary>
        /// Получает и задает свойство, определяющее показывать ли колонку с настройками 
        /// </summary>
        bool IsShowSettings { get; set; }
    }
}
