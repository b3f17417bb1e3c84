using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Контракт ViewModel для CommonSettingView.
    /// </summary>
    public interface ICommonSettingsViewModel : IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest
    {
        /// <summary>
        /// Асинхронно проверять почту.
        /// </summary>
        bool AutoCheckMail { get; set; }

        /// <summary>
        /// Интервал проверки почты.
        /// </summary>
        int AutoCheckMailInterval { get; set; }

        /// <summary>
        /// Автоматическая рассылка сообщений.
        /// </summary>
        bool AutoExchangeMail { get; set; }        

        /// <summary>
        /// Разрешить запуск множества копий приложения одновременно.
        /// </summary>
        bool RunningMultipleInstancesProgramm { get; set; }        

        /// <summary>
        /// использовать параллельные выполнение при запуске приложения.
        /// </summary>
        bool UseMultithreadingOnStartup { get; set; }        

        /// <summary>
        /// Закрывать диалоговое окно при успешном завершении протоколируемой операции.
        /// </summary>
        bool CloseProtocolOnSuccess { get; set; }
        
        /// <summary>
        /// перезаписывать резервную копию при создании новой.
        /// </summary>
        bool IsRewriteBackup { get; set; }        

        /// <summary>
        /// Создавать резервную копию при запуске.
        /// </summary>
        bool CreateBackupOnAppStart { get; set; }        

        /// <summary>
        /// Создавать резервную копию при выходе из программы.
        /// </summary>
        bool CreateBackupOnAppStop { get; set; }                            

        /// <summary>
        /// Импортировать автоматически.
        /// </summary>
        bool IsAutoImport { get; set; }

        /// <summary>
        /// Путь к папке с XML для ипморта.
        /// </summary>
        string PathToImportFolder { get; set; }

        /// <summary>
        /// Интервал автоматического импорта.
        /// </summary>
        int AutoImportInterval { get; set; }
        
        /// <summary>
        /// Показывать уведомления.
        /// </summary>
        bool IsShowNotifications { get; set; }

        /// <summary>
        /// Разрешить уведомления о новостях.
        /// </summary>
        bool AllowNotifyAboutNewMessages { get; set; }

        /// <summary>
        /// Период проверки доступной новости (в минутах).
        /// </summary>
        int PeriodCheckNewsInMinutes { get; set; }

        /// <summary>
        /// Путь к папке для бэкапов.
        /// </summary>
        string BackupPath { get; set; }

        /// <summary>
        /// Настройки бэкапов.
        /// </summary>
        IAutoUpdateSettings AutoBackup { get; }

        /// <summary>
        /// Размер лога в мегабайтах.
        /// </summary>
        int LogSizeInMb { get; }

        /// <summary>
        /// Не показывать диалог о перерасчете.
        /// </summary>
        bool DisableAutocalculationDialog { get; set; }

        /// <summary>
        /// Включить перерасчет.
        /// </summary>
        bool EnableAutocalculation { get; set; }

        /// <summary>
        /// Разрешить группировку разделов.
        /// </summary>
        bool EnableGroupSections { get; set; }

        /// <summary>
        /// Режим пересчета счетчиков группы деревьев.
        /// </summary>
        RecalcCountersMode RecalcCountersMode { get; set; }

        /// <summary>
        /// Интервал пересчетов в минутах.
        /// </summary>
        byte RecalcCountersIntervalMinutes { get; set; }

        /// <summary>
        /// Использовать файловое хранилище для вложений.
        /// </summary>
        bool UseFileStore { get; set; }

        /// <summary>
        /// Закрывать программу при нажатии на крестик основного окна.
        /// </summary>
        bool IsExitOnClose { get; set; }

        #region UserDialogs

        /// <summary>
        /// Диалог подсветки полей перерасчета.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Диалоговое окно оповещения об ошибке.
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Диалоговое окно подтверждения очистки логов.
        /// </summary>
        UserDialogRequest ConfirmCleanLogsDialog { get; }

        #endregion
    }
}
