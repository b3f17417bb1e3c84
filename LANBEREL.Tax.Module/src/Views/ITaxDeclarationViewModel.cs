using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Tax.Module.Enums;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает требования к модели просмотра отчетности.
    /// </summary>
    public interface ITaxDeclarationViewModel
        : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// возможность закрытия диалогового окна
        /// </summary>
        bool CanCloseDialog { get; }

        /// <summary>
        /// Возвращает или задает контейнер дополнительной информации по отчетности.
        /// </summary>
        ITaxDeclarationInfoAdapter InfoAdapter { get; set; }

        /// <summary>
        /// Количество ошибок ФЛК
        /// </summary>
        int TalmetraErCount { get; }

        /// <summary>
        /// Признак отображения результатов проверки
        /// </summary>
        bool ShowCheckResults { get; set; }

        /// <summary>
        /// Наименование раздела проверки
        /// </summary>
        CheckPartsNames RegName { get; }

        /// <summary>
        /// Можель просмотра диалога ФЛК-контроля.
        /// </summary>
        IViewModel TalmetraViewmodel { get; }

        /// <summary>
        /// Запрос для диалога о просмотре результата.
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Запрос для диалога о просмотре результата с ошибкой.
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Запрос для диалога об успешной компоновке.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Запрос для диалога экспорта черновика на карту памяти.
        /// </summary>
        UserDialogRequest ConfirmExportDialog { get; }

        /// <summary>
        /// Запрос для диалога экспорта черновика информационной системы.
        /// </summary>
        UserDialogRequest ConfirmSendDialog { get; }
    }
}
