using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for composing or viewing a letter with attachments to a contractor over a selected
    /// connection. IsViewMode disables editing. TotalCost, CountSchFact and CountAttach summarise
    /// the attachments. The attachment list is paged through CurrentPageNumber and ItemsPerPage.
    /// </summary>
    public interface ISendMessageViewModel : IWithCommandsViewModel, INotifyPropertyChanged, INavigationAware
    {
        /// <summary>
        /// Получает коллекзию приложений
        /// </summary>
        ObservableCollection<IAttachmentAdapter> Attachments { get; }

        /// <summary>
        /// Получает множество подключений
        /// </summary>
        IEnumerable<IConnection> Connections { get; }

        /// <summary>
        /// Получает и задает выбранное подключение
        /// </summary>
        IConnection SelectedConnection { get; set; }

        /// <summary>
        /// Получает выбранного контрагента
        /// </summary>
        IContractingParty SelectedContractingParty { get; }

        /// <summary>
        /// Получает выбранного контрагента (Обертка).
        /// </summary>
        ContractorAdapter SelectedContractingPartyAdapter { get; }

        /// <summary>
        /// Получает или задает письмо
        /// </summary>
        string LetterBody { get; set; }
        
        /// <summary>
        /// Получает или задает тему письма
        /// </summary>
        string LetterTheme { get; set; }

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
        /// Получает запрос пользователя
        /// </summary>
        CanCloseUserDialogRequestt UserRequest { get; }

        /// <summary>
        /// Получает диалоговое окно
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Получает диалоговое окно ошибки
        /// </summary>
        UserDialogRequest ErrorWithUrlDialog { get; }

        /// <summary>
        /// Получает запрос диалогового окна
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Получает запрос диалогового окна
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }

        /// <summary>
        /// Получает запрос диалогового окна
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Получает запрос диалогового окна аннулирования
        /// </summary>
        UserDialogRequest CancellationDialog { get; }

        /// <summary>
        /// VM в режиме просмотра.
        /// </summary>
        bool IsViewMode { get; }

        /// <summary>
        /// Получает общую стоимость сторону приложения
        /// </summary>
        double TotalCost { get; }

        /// <summary>
        /// Получает количество счетов-фактур
        /// </summary>
        int CountSchFact { get; }

        /// <summary>
        /// Получает количество ДОП документов
        /// </summary>
        int CountAttach { get; }

        /// <summary>
        /// Признак включающий подпись, тему и тексе документа
        /// </summary>
        bool CanThemeAndText{ get;}

        /// <summary>
        /// разрешение на редактирование полей продавец
        /// </summary>
        bool CanManualFixSellerDoc{get;}
    }
}
