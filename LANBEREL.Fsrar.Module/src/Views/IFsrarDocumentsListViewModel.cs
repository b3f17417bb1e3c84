using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Интерфейс представления списка документов
    /// </summary>
    internal interface IFsrarDocumentsListViewModel : IDelayBusyViewModel, IRegionMemberLifetime
    {
        /// <summary>
        /// Документы
        /// </summary>
        ObservableCollection<IDocumentAdapter> Documents { get; }

        /// <summary>
        /// Действия для отображения диалога сообщения об ошибке
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Информационный диалог
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Диалог подтверждения
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }

        /// <summary>
        /// Диалог выбора режима
        /// </summary>
        UserDialogRequest SelectionModeDialog { get; }

        /// <summary>
        /// Действия для отображения диалога
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Текущая страница
        /// </summary>
        int CurrentPageNumber { get; set; }

        /// <summary>
        /// Общее количество элементов
        /// </summary>
        int TotalItemsCount { get; set; }

        /// <summary>
        /// Количество элементов на странице
        /// </summary>
        int ItemsPerPage { get; set; }

        /// <summary>
        /// Информация для навигации по дереву
        /// </summary>
        NavigationPathInfo NavigationPathInfo { get; }

        /// <summary>
        /// Признак выбора всех на текущей странице
        /// </summary>
        bool IsAllDocsCurrentPageSelected{ get; }

        /// <summary>
        /// Черновики
        /// </summary>
        bool IsDirtyMode { get; }
    }
}
