using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представляет интерфейс модели-представления, связанной с окном сообщений об ошибках
    /// </summary>
    public interface INotProcessedMessagesViewModel : IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Получает объект выполняющий запросы к пользотваелю
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Получает ошибки
        /// </summary>
        List<IMessageInfo> Messages { get; }

        /// <summary>
        /// Получает сообщения текущей страницы
        /// </summary>
        IEnumerable PageMessages { get; }

        /// <summary>
        /// Возвращает или устанавилвает занят ли модуль выбранными задачами
        /// </summary>
        bool IsBusy { get; }

        /// <summary>
        /// Возвращает или устанавливает количество документов на странице
        /// </summary>
        int ItemsPerPage { get; set; }

        /// <summary>
        /// Возвращает настройка навигации сообщения
        /// </summary>
        NavigationPathInfo NavigationPathInfo { get; }

        /// <summary>
        /// Конфигурирует представление
        /// </summary>
        void Configure(ModuleType? moduleType, string path, ICompany company, IEnumerable<string> connectionsIdentifiers);

        /// <summary>
        /// Tells whether the module column or link can be shown for these messages.
        /// </summary>
        bool CanShowModule { get; }
    }
}
