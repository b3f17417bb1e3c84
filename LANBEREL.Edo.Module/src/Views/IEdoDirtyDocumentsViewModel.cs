using System.Collections;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Интерфейс Вьюмодели Сообщения с ошибкой в адресатно-отправительском блоке
    /// </summary>
    public interface IEdoDirtyDocumentsViewModel : IWithCommandsViewModel, INavigationAware
    {
        /// <summary>
        /// Получает запрос диалогового окна
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Получает коллекцию Писем с ошибкой в адресатно-отправительском блоке
        /// </summary>
        IEnumerable<IDirtyAdapter> Documents { get; }

        /// <summary>
        /// Получает или задает коллекцию писем на текущей странице для отображения в списке
        /// </summary>
        IEnumerable PageDocuments { get; set; }


        /// <summary>
        /// Получает признак, указывающий, занят ли текущий экземпляр ViewModel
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

    }
}
