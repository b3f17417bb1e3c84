/*
 * Defines the string keys that settings are known by, as public constants grouped by #region and
 * by nested static classes. Most keys start with "inf:", the UISettings keys start with "UI:", and
 * three calculation keys start with "engine:". Two keys can therefore share the text after the
 * prefix and still be different keys. Other code refers to a setting through these constants
 * rather than retyping the text, so each key is spelled in one place. Because the members are
 * const, their values are copied into every assembly compiled against them, and a changed key
 * reaches those callers only after they are rebuilt.
 */
using System;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Holds only constants and nested static classes. The protected constructor at the end of the
    /// class blocks direct creation from outside but still allows derivation.
    /// </summary>
    public class SettingsNames
    {
        #region Сервер обновлений
        /// <summary>
        /// Each constant holds only a key name. The type and range of the value stored under it are
        /// not fixed here and follow from whatever code reads it. This host key pairs with
        /// UpdateServerPort.
        /// </summary>
        public const string UpdateServerHost = "inf:UpdateServerHost";

        public const string UpdateServerPort = "inf:UpdateServerPort";

        /// <summary>
        /// The alternative host and port are keys of their own, not a suffix added to
        /// UpdateServerHost or UpdateServerPort, so each of the four entries is read and written on
        /// its own.
        /// </summary>
        public const string UpdateServerAlternativeHost = "inf:UpdateServerAlternativeHost";

        public const string UpdateServerAlternativePort = "inf:UpdateServerAlternativePort";

        public const string UpdatesMode = "inf:UpdatesMode";

        /// <summary>
        /// Neither the constant name nor the key text states a time unit, unlike
        /// RecalcCountersIntervalMinutes or WCF_Ping_Interval_Seconds further down.
        /// </summary>
        public const string CheckUpdatesInterval = "inf:CheckUpdatesInterval";

        /// <summary>
        /// Подтверждать уведомление о необходимости запустить Центр обновлений сразу после открытия соответствующей вкладки.
        /// </summary>
        public const string ConfirmNotificationUpdateCenterOpened = "inf:ConfirmNotificationUpdateCenterOpened";

        /// <summary>
        /// This key is separate from ConfirmNotificationUpdateCenterOpened above, so the two are
        /// read and written independently.
        /// </summary>
        public const string AutoCloseUpdateCenter = "inf:AutoCloseUpdateCenter";

        /// <summary>
        /// Обновлять бланки деклараций при каждом запросе
        /// </summary>
        public const string UpdateTaxFormsOnRequest = "inf:UpdateTaxFormsOnRequest";

        /// <summary>
        /// This is not the same key as UseAutoUpdateConnectionsSettings in the scheduled-update
        /// group further down. The two texts differ only by the Use prefix, so swapping the
        /// constants reads a different entry.
        /// </summary>
        public const string AutoUpdateConnectionsSettings = "inf:AutoUpdateConnectionsSettings";

        public const string AutoUpdateOnStartup = "inf:AutoUpdateOnStartup";
        #endregion
        
        #region Автоматический обмен почтой

        /// <summary>
        /// Three separate keys make up the mail group: this one, the interval key, and
        /// AutoExchangeMail.
        /// </summary>
        public const string AutoCheckMail = "inf:AutoCheckMail";

        /// <summary>
        /// The unit appears only in the constant name. The key text is "inf:AutoCheckMailInterval"
        /// with no _Seconds suffix, so a search by key text will not show the unit.
        /// </summary>
        public const string AutoCheckMailInterval_Seconds = "inf:AutoCheckMailInterval";

        public const string AutoExchangeMail = "inf:AutoExchangeMail";

        #endregion

        #region Почтовый сервер
        /// <summary>
        /// Only the alternative host and port of the mail server have keys in this class; no main
        /// host or port key for it is declared here.
        /// </summary>
        public const string PostServerAlternativeHost = "inf:PostServerAlternativeHost";

        /// <summary>
        /// The key text contains "Wcf" ("inf:PostServerWcfAlternativePort") although the constant
        /// name does not, so the stored key cannot be inferred from the name.
        /// </summary>
        public const string PostServerAlternativePort = "inf:PostServerWcfAlternativePort";

        #endregion

        #region Импорт документов
        /// <summary>
        /// This key sits in one region with PathToImportFolder and AutoImportInterval. The interval
        /// key's text carries no unit, so the milliseconds unit appears only in its summary.
        /// </summary>
        public const string IsAutoImport = "inf:IsAutoImport";

        public const string PathToImportFolder = "inf:PathToImportFolder";

        /// <summary>
        /// Интервал автоматического импорта в миллисекундах
        /// </summary>
        public const string AutoImportInterval = "inf:AutoImportInterval";

        #endregion

        #region Запуск дополнительных копий программы
        /// <summary>
        /// The key keeps the same "Programm" spelling as the constant name. The text must match
        /// letter for letter, so renaming only one of the two changes which entry is used.
        /// </summary>
        public const string RunningMultipleInstancesProgramm = "inf:RunningMultipleInstancesProgramm";

        #endregion

        #region Загрузка данных об организациях при старте.
        /// <summary>
        /// This is the only key in its region; the region title has no effect on the key text.
        /// </summary>
        public const string UseMultithreadingOnStartup = "inf:UseMultithreadingOnStartup";
        #endregion

        public const string CloseProtocolOnSuccess = "inf:CloseProtocolOnSuccess";
        /// <summary>
        /// CriticalVersion, IsObsoleteProductVersion and LastNotifiedVersion (further down) are
        /// three separate keys with no shared segment in their text.
        /// </summary>
        public const string CriticalVersion = "inf:CriticalVersion";

        public const string IsObsoleteProductVersion = "inf:IsObsoleteProductVersion";

        #region Опрос счетчиков

        /// <summary>
        /// This key is separate from IsShowNotifications on the next line; the two are stored and
        /// read under different texts.
        /// </summary>
        public const string AllowNotifyAboutNewMessages = "inf:AllowNotifyAboutNewMessages";
        public const string IsShowNotifications = "inf:IsShowNotifications";

        public const string EnableCameralChecks = "inf:EnableCameralChecks";


        #endregion

        #region Пересчет счетчиков
        /// <summary>
        /// Pairs with RecalcCountersIntervalMinutes, whose key text carries its unit, unlike
        /// several other interval keys in this class.
        /// </summary>
        public const string RecalcCountersMode = "inf:RecalcCountersMode";

        public const string RecalcCountersIntervalMinutes = "inf:RecalcCountersIntervalMinutes";

        #endregion

        #region Запуск дополнительных копий программы

        /// <summary>
        /// This region repeats the title of the earlier region holding
        /// RunningMultipleInstancesProgramm. #region only controls folding in the editor, so
        /// neither the title nor the split affects the keys.
        /// </summary>
        public const string IsExitOnClose = "inf:IsExitOnClose";

        public const string IsCERepMode = "inf:IsCERepMode";
       
        #endregion

        #region Сгруппированные настройки

        /// <summary>
        /// Keys in this region are grouped only by #region. Unlike ThemeSettings and UISettings,
        /// they are reached directly as SettingsNames members.
        /// </summary>
        public const string UseFileStore = "inf:UseFileStore";

        public const string DbRootDir = "inf:DbRootDir";

        /// <summary>
        /// DbRootDir and DatabaseDirrectoryPath are two separate keys. The double "rr" appears in
        /// both the constant name and the key text, so both must be kept in step when either is
        /// touched.
        /// </summary>
        public const string DatabaseDirrectoryPath = "inf:DatabaseDirrectoryPath";

        public const string IgnoreMigration = "inf:IgnoreMigration";

        /// <summary>
        /// BackupPath lives in this region, while the backup timing keys are in the backup region
        /// further down.
        /// </summary>
        public const string BackupPath = "inf:BackupPath";

        public const string KladrDirectoryPath = "inf:KladrDirectoryPath";

        /// <summary>
        ///проверять ли сертификат коорпорации на возможность подписывать
        /// </summary>
        public const string CheckCertificateCanSign = "inf:CheckCertificateCanSign";

        public const string ContactPerson = "inf:ContactPerson";
        public const string ContactPhoneNumber = "inf:ContactPhoneNumber";

        #endregion

        #region Параметры прокси-сервера

        /// <summary>
        /// The proxy group has separate keys for usage, host, port, login and password. The
        /// password constant is named ProxyServerPassword, but its key text ends in
        /// "ProxyServerPass".
        /// </summary>
        public const string ProxyUsage = "inf:ProxyUsage";

        public const string ProxyServerHost = "inf:ProxyServerHost";

        public const string ProxyServerPort = "inf:ProxyServerPort";

        public const string ProxyServerLogin = "inf:ProxyServerLogin";

        /// <summary>
        /// Пароль от прокси-сервера
        /// </summary>
        public const string ProxyServerPassword = "inf:ProxyServerPass";

        #endregion

        /// <summary>
        /// Declared outside any region. The literal is moved to the next line only for layout, and
        /// the key is the single text "inf:AuthenticateBeforeSendBySmtp".
        /// </summary>
        public const string AuthenticateBeforeSendBySmtp =
            "inf:AuthenticateBeforeSendBySmtp";

        #region Сервер СОС
        /// <summary>
        /// Адрес сервера СОС
        /// </summary>
        public const string SosServerHost = "inf:SosServerHost";

        /// <summary>
        /// Порт сервера СОС
        /// </summary>
        public const string SosServerPort = "inf:SosServerPort";

        /// <summary>
        /// Thumbprint сертификата сервера СОС
        /// </summary>
        public const string SosServerThumbprint = "inf:SosServerThumbprint";

        /// <summary>
        /// Альтернативный адрес сервера СОС
        /// </summary>
        public const string SosServerAlternativeHost = "inf:SosServerAlternativeHost";

        /// <summary>
        /// Альтернативный порт сервера СОС
        /// </summary>
        public const string SosServerAlternativePort = "inf:SosServerAlternativePort";

        #endregion

        #region Сервер АИС ФСГС

        /// <summary>
        /// This is the only key in its region, with no host or port key beside it.
        /// </summary>
        public const string FinancialReportingServiceWebDir = "inf:FinancialReportingServiceWebDir";

        #endregion

        #region Сервер контрагентов
        /// <summary>
        /// Адрес сервера контрагентов
        /// </summary>
        public const string ContractorsServerHost = "inf:ContractorsServerHost";

        /// <summary>
        /// Порт сервера контрагентов
        /// </summary>
        public const string ContractorsServerPort = "inf:ContractorsServerPort";
        #endregion

        #region Сетевые уведомления

        /// <summary>
        /// The unit is spelled in both the constant name and the key text.
        /// </summary>
        public const string NotificationWorkDelaySeconds = "inf:NotificationWorkDelaySeconds";

        public const string DaysLeftDoEventCalendar = "inf:DaysLeftDoEventCalendar";

        #endregion

        #region Миграция

        public const string MigrationMaxTransactionsPerExchangeCount = "inf:MigrationMaxTransactionsPerExchangeCount";

        /// <summary>
        /// The sync server and the external migration server each get a host key and a port key.
        /// ExternalMigrationIsActive and MigrationMaxTransactionsPerExchangeCount are further keys
        /// in the same region.
        /// </summary>
        public const string SyncServerHost = "inf:SyncServerHost";

        public const string SyncServerPort = "inf:SyncServerPort";

        public const string ExternalMigrationServerHost = "inf:ExternalMigrationServerHost";

        public const string ExternalMigrationServerPort = "inf:ExternalMigrationServerPort";

        public const string ExternalMigrationIsActive = "inf:ExternalMigrationIsActive";

        #endregion

        #region Интервал опроса WCF сервиса

        /// <summary>
        /// Время ожидания ответа от WCF сервиса при пинге, в секундах
        /// </summary>
        public const string WCF_Ping_Timeout_Seconds = "inf:WCFPingTimeoutSeconds";

        /// <summary>
        /// Интервал пинга WCF сервиса, в секундах
        /// </summary>
        public const string WCF_Ping_Interval_Seconds = "inf:WCFPingIntervalSeconds";

        #endregion

        #region Резервное сохранение данных
        /// <summary>
        /// IsRewriteBackup, CreateBackupOnAppStop and CreateBackupOnAppStart are independent keys;
        /// nothing in this class ties one to another.
        /// </summary>
        public const string IsRewriteBackup = "inf:IsRewriteBackup";

        public const string CreateBackupOnAppStop = "inf:CreateBackupOnAppStop";

        public const string CreateBackupOnAppStart = "inf:CreateBackupOnAppStart";

        /// <summary>
        /// The underscores exist only in the constant names of this group. The key texts, such as
        /// "inf:UsePeriodicalBackup", have none.
        /// </summary>
        public const string Use_Periodical_Backup = "inf:UsePeriodicalBackup";

        public const string Backup_Period_Type = "inf:BackupPeriodType";

        /// <summary>
        /// This key and the hour and minute keys after it start with "int:", while the other backup
        /// keys start with "inf:". Code that builds or filters keys by prefix has to treat these
        /// three with "int:".
        /// </summary>
        public const string Backup_Plan_Days = "int:BackupPlanDays";

        public const string Backup_Plan_Hour = "int:BackupPlanHour";

        public const string Backup_Plan_Minute = "int:BackupPlanMinute";

        #endregion

        #region Автоматическое обновление справочников
        /// <summary>
        /// This region and the three after it each define four keys for one scheduled update: a Use
        /// switch, an hour, a minute and a days key. The word order differs between keys, as in
        /// UpdateDictionariesHour versus DictionariesUpdateDays.
        /// </summary>
        public const string UseAutoUpdateDictionaries = "inf:UseAutoUpdateDictionaries";

        public const string UpdateDictionariesHour = "inf:UpdateDictionariesHour";

        public const string UpdateDictionariesMinute = "inf:UpdateDictionariesMinute";

        public const string DictionariesUpdateDays = "inf:DictionariesUpdateDays";
        #endregion

        #region Автоматическое обновление бланков деклараций
        /// <summary>
        /// Same four-key layout, here for tax templates. These keys are separate from
        /// UpdateTaxFormsOnRequest in the update server region.
        /// </summary>
        public const string UseAutoUpdateTaxTemplates = "inf:UseAutoUpdateTaxTemplates";

        public const string UpdateTaxTemplatesHour = "inf:UpdateTaxTemplatesHour";

        public const string UpdateTaxTemplatesMinute = "inf:UpdateTaxTemplatesMinute";

        public const string TaxTemplatesUpdateDays = "inf:TaxTemplatesUpdateDays";

        #endregion

        #region Автоматическое обновление форм ФСГС
        /// <summary>
        /// Same four-key layout again, for Fsgs forms, with the days key again written noun first.
        /// </summary>
        public const string UseAutoUpdateFsgsForms = "inf:UseAutoUpdateFsgsForms";

        public const string UpdateFsgsFormsHour = "inf:UpdateFsgsFormsHour";

        public const string UpdateFsgsFormsMinute = "inf:UpdateFsgsFormsMinute";

        public const string FsgsFormsUpdateDays = "inf:FsgsFormsUpdateDays";
        #endregion

        #region Автоматическое обновление настроек подключения

        /// <summary>
        /// Same four-key layout for connection settings.
        /// </summary>
        public const string UseAutoUpdateConnectionsSettings = "inf:UseAutoUpdateConnectionsSettings";

        public const string UpdateConnectionsSettingsHour = "inf:UpdateConnectionsSettingsHour";

        public const string UpdateConnectionsSettingsMinute = "inf:UpdateConnectionsSettingsMinute";

        public const string ConnectionsSettingsUpdateDays = "inf:ConnectionsSettingsUpdateDays";

        #endregion

        #region Новости

        /// <summary>
        /// The unit is spelled in both the constant name and the key text, as in
        /// RecalcCountersIntervalMinutes.
        /// </summary>
        public const string PeriodCheckNewsInMinutes = "inf:PeriodCheckNewsInMinutes";

        public const string LastNewsDate = "inf:LastNewsDate";

        #endregion
        /// <summary>
        /// Хэш информации об истечении срока действия сертификата
        /// </summary>
        public const string CertExpireInfoHash = "inf:CertExpireInfoHash";

        /// <summary>
        /// дата напоминания об истечении срока действия ключей ЭП
        /// </summary>
        public const string LastReminderDateUpdateCsp = "inf:LastReminderDateUpdateCsp";

        /// <summary>
        /// кол-во оплаченных пакетов для автоматической печати
        /// </summary>
        public const string PaidPackagesCount = "inf:PaidPackagesCount";

        #region Компоновка окна

        /// <summary>
        /// Window layout keys. As with the rest of the class, they name settings only, and the
        /// meaning of each value is set by the code that reads it.
        /// </summary>
        public const string TreeViewMode = "inf:TreeViewMode";

        public const string ReportingTreeSortMode = "inf:ReportingTreeSortMode";

        public const string DisableFilterFolding = "inf:DisableFilterFolding";

        public const string DisableAnimation = "inf:DisableAnimation";

        #endregion

        /// <summary>
        /// The calculation keys use the "engine:" prefix and start their text in lowercase. Their
        /// key text also differs from the constant name: DisableAutocalculationDialog is
        /// "engine:disableDialog" and GroupSection is "engine:groupSections".
        /// </summary>
        public const string DisableAutocalculationDialog = "engine:disableDialog";

        public const string CalcModule = "engine:calcModule";

        /// <summary>
        /// Группировка разделов в дереве разделов
        /// </summary>
        public const string GroupSection = "engine:groupSections";

        /// <summary>
        /// Идентификатор организации по сертификату ЭГРЮЛ
        /// </summary>
        public const string CompanyForEgrulCertIdentifier = "inf:CompanyForEgrulCertIdentifier";

        /// <summary>
        /// Текст ошибки при запуске приложения, null если ошибки не было
        /// </summary>
        public const string RunErrorText = "inf:RunErrorText";

        /// <summary>
        /// Версия программы, о которой оповестили последний раз
        /// </summary>
        public const string LastNotifiedVersion = "inf:LastNotifiedVersion";

        public const string UpdateCertMessage = "inf:UpdateCertMessage";

        /// <summary>
        /// DateTime last open MTS Website
        /// </summary>
        public const string MTS = "MTS";

        public const string CanOpenDocumentsWithoutContent = "inf:CanOpenDocumentsWithoutContent";

        /// <summary>
        /// Protected rather than private, so a derived class can be declared while a plain new
        /// SettingsNames() from outside does not compile. There is no state to initialize.
        /// </summary>
        protected SettingsNames()
        {
        }

        /// <summary>
        /// Theme keys are reached as SettingsNames.ThemeSettings.X. Most key texts repeat that
        /// class path after "inf:", as in "inf:ThemeSettings.ButtonsSettings.Foreground", but
        /// ThemeType and the RightPanelSettings keys do not.
        /// </summary>
        public static class ThemeSettings
        {
            /// <summary>
            /// ThemeType's key has no "ThemeSettings." segment, unlike every other constant in this
            /// class.
            /// </summary>
            public const string ThemeType = "inf:ThemeType";
            public const string LeftBlockBackgroundColor = "inf:ThemeSettings.LeftBlockBackgroundColor";
            public const string CentralBlockBackgroundColor = "inf:ThemeSettings.CentralBlockBackgroundColor";
            public const string ModalWindowBackgroundColor = "inf:ThemeSettings.ModalWindowBackgroundColor";
            /// <summary>
            /// Each Start/End pair, here and in the button, menu and top-panel constants, is two
            /// separate keys, so each half is set on its own.
            /// </summary>
            public const string MainTitleBackgroundStartColor = "inf:ThemeSettings.MainTitleBackgroundStartColor";
            public const string MainTitleBackgroundEndColor = "inf:ThemeSettings.MainTitleBackgroundEndColor";
            public const string ModalTitleBackgroundStartColor = "inf:ThemeSettings.ModalTitleBackgroundStartColor";
            public const string ModalTitleBackgroundEndColor = "inf:ThemeSettings.ModalTitleBackgroundEndColor";
            public const string ActiveIconColor = "inf:ThemeSettings.ActiveIconColor";
            public const string InactiveIconColor = "inf:ThemeSettings.InactiveIconColor";
            public const string SelectedPageNumberForeground = "inf:ThemeSettings.SelectedPageNumberForeground";
            public const string SelectedPageNumberBackground = "inf:ThemeSettings.SelectedPageNumberBackground";

            /// <summary>
            /// Has the same five members as MainTabsThemeSettings further down, under its own path,
            /// so the two tab styles never share a key.
            /// </summary>
            public static class AdditionalTabsThemeSettings
            {
                public const string FontFamily = "inf:ThemeSettings.AdditionalTabsThemeSettings.FontFamily";
                public const string FontSize = "inf:ThemeSettings.AdditionalTabsThemeSettings.FontSize";
                public const string TextColor = "inf:ThemeSettings.AdditionalTabsThemeSettings.TextColor";
                public const string ActiveTextColor = "inf:ThemeSettings.AdditionalTabsThemeSettings.ActiveTextColor";
                public const string Background = "inf:ThemeSettings.AdditionalTabsThemeSettings.Background";
            }

            /// <summary>
            /// The Disabled start and end keys mirror the normal start and end pair, under
            /// different texts.
            /// </summary>
            public static class ButtonsSettings
            {
                public const string StartBackgroundColor = "inf:ThemeSettings.ButtonsSettings.StartBackgroundColor";
                public const string EndBackgroundColor = "inf:ThemeSettings.ButtonsSettings.EndBackgroundColor";
                public const string Foreground = "inf:ThemeSettings.ButtonsSettings.Foreground";
                public const string DisabledStartBackgroundColor = "inf:ThemeSettings.ButtonsSettings.DisabledStartBackgroundColor";
                public const string DisabledEndBackgroundColor = "inf:ThemeSettings.ButtonsSettings.DisabledEndBackgroundColor";
            }

            public static class CalendarSettings
            {
                public const string EventsBackground = "inf:ThemeSettings.CalendarSettings.EventsBackground";
                public const string Foreground = "inf:ThemeSettings.CalendarSettings.Foreground";
                public const string GridColor = "inf:ThemeSettings.CalendarSettings.GridColor";
                public const string PopupBackground = "inf:ThemeSettings.CalendarSettings.PopupBackground";
            }

            public static class CertBoxSettings
            {
                public const string Background = "inf:ThemeSettings.CertBoxSettings.Background";
                public const string Foreground = "inf:ThemeSettings.CertBoxSettings.Foreground";
                public const string IconColor = "inf:ThemeSettings.CertBoxSettings.IconColor";
            }

            /// <summary>
            /// Three nested classes each declare FontFamily, FontSize and TextColor. Because each
            /// key text includes the nested class name, the three triples never collide.
            /// </summary>
            public static class FieldsThemeSettings
            {
                public static class FieldsCaption
                {
                    public const string FontFamily = "inf:ThemeSettings.FieldsThemeSettings.FieldsCaption.FontFamily";
                    public const string FontSize = "inf:ThemeSettings.FieldsThemeSettings.FieldsCaption.FontSize";
                    public const string TextColor = "inf:ThemeSettings.FieldsThemeSettings.FieldsCaption.TextColor";
                }

                public static class FieldsText
                {
                    public const string FontFamily = "inf:ThemeSettings.FieldsThemeSettings.FieldsText.FontFamily";
                    public const string FontSize = "inf:ThemeSettings.FieldsThemeSettings.FieldsText.FontSize";
                    public const string TextColor = "inf:ThemeSettings.FieldsThemeSettings.FieldsText.TextColor";
                }

                public static class Watermark
                {
                    public const string FontFamily = "inf:ThemeSettings.FieldsThemeSettings.Watermark.FontFamily";
                    public const string FontSize = "inf:ThemeSettings.FieldsThemeSettings.Watermark.FontSize";
                    public const string TextColor = "inf:ThemeSettings.FieldsThemeSettings.Watermark.TextColor";
                }
            }

            /// <summary>
            /// Here the panel and element are joined by an underscore inside one path segment, as
            /// in "FormsSettings.LeftPanel_Background", rather than by further nested classes.
            /// </summary>
            public static class FormsSettings
            {
                public const string CentralPanelBackground = "inf:ThemeSettings.FormsSettings.CentralPanelBackground";
                public const string LeftPanel_Background = "inf:ThemeSettings.FormsSettings.LeftPanel_Background";
                public const string LeftPanel_ButtonsBackground = "inf:ThemeSettings.FormsSettings.LeftPanel_ButtonsBackground";
                public const string LeftPanel_ButtonsDisabledBackground = "inf:ThemeSettings.FormsSettings.LeftPanel_ButtonsDisabledBackground";
                public const string LeftPanel_ButtonsForeground = "inf:ThemeSettings.FormsSettings.LeftPanel_ButtonsForeground";
                public const string TopPanel_Background = "inf:ThemeSettings.FormsSettings.TopPanel_Background";
                public const string TopPanel_ButtonStartBackground = "inf:ThemeSettings.FormsSettings.TopPanel_ButtonStartBackground";
                public const string TopPanel_ButtonEndBackground = "inf:ThemeSettings.FormsSettings.TopPanel_ButtonEndBackground";
                public const string TopPanel_ButtonForeground = "inf:ThemeSettings.FormsSettings.TopPanel_ButtonForeground";
                public const string TopPanel_ButtonDisabledStartBackgroundColor = "inf:ThemeSettings.FormsSettings.TopPanel_ButtonDisabledStartBackgroundColor";
                public const string TopPanel_ButtonDisabledEndBackgroundColor = "inf:ThemeSettings.FormsSettings.TopPanel_ButtonDisabledEndBackgroundColor";
                public const string LinkColor = "inf:ThemeSettings.FormsSettings.LinkColor";
                public const string DisabledLinkColor = "inf:ThemeSettings.FormsSettings.DisabledLinkColor";
                public const string NameForeground = "inf:ThemeSettings.FormsSettings.NameForeground";
                public const string DateForeground = "inf:ThemeSettings.FormsSettings.DateForeground";
                public const string IconColor = "inf:ThemeSettings.FormsSettings.IconColor";
                public const string ModalBackground = "inf:ThemeSettings.FormsSettings.ModalBackground";
                public const string ModalTitleBackground = "inf:ThemeSettings.FormsSettings.ModalTitleBackground";
            }

            /// <summary>
            /// Adds SubHeadersForeground to the usual font family, size and text color keys.
            /// </summary>
            public static class HeadersThemeSettings
            {
                public const string FontFamily = "inf:ThemeSettings.HeadersThemeSettings.FontFamily";
                public const string FontSize = "inf:ThemeSettings.HeadersThemeSettings.FontSize";
                public const string TextColor = "inf:ThemeSettings.HeadersThemeSettings.TextColor";
                public const string SubHeadersForeground = "inf:ThemeSettings.HeadersThemeSettings.SubHeadersForeground";
            }

            public static class LeftMenuButtonsThemeSettings
            {
                public const string FontFamily = "inf:ThemeSettings.LeftMenuButtonsThemeSettings.FontFamily";
                public const string FontSize = "inf:ThemeSettings.LeftMenuButtonsThemeSettings.FontSize";
                public const string TextColor = "inf:ThemeSettings.LeftMenuButtonsThemeSettings.TextColor";
                public const string StartBackgroundColor = "inf:ThemeSettings.LeftMenuButtonsThemeSettings.StartBackgroundColor";
                public const string EndBackgroundColor = "inf:ThemeSettings.LeftMenuButtonsThemeSettings.EndBackgroundColor";
                public const string IconColor = "inf:ThemeSettings.LeftMenuButtonsThemeSettings.IconColor";
            }

            public static class LeftSubMenuButtonsThemeSettings
            {
                public const string FontFamily = "inf:ThemeSettings.LeftSubMenuButtonsThemeSettings.FontFamily";
                public const string FontSize = "inf:ThemeSettings.LeftSubMenuButtonsThemeSettings.FontSize";
                public const string TextColor = "inf:ThemeSettings.LeftSubMenuButtonsThemeSettings.TextColor";
            }

            /// <summary>
            /// DisabledLinkColor here and DisabledLinkColor in FormsSettings are two keys with
            /// different paths.
            /// </summary>
            public static class LinksThemeSettings
            {
                public const string FontFamily = "inf:ThemeSettings.LinksThemeSettings.FontFamily";
                public const string FontSize = "inf:ThemeSettings.LinksThemeSettings.FontSize";
                public const string TextColor = "inf:ThemeSettings.LinksThemeSettings.TextColor";
                public const string DisabledLinkColor = "inf:ThemeSettings.LinksThemeSettings.DisabledLinkColor";
            }

            public static class MainTabsThemeSettings
            {
                public const string FontFamily = "inf:ThemeSettings.MainTabsThemeSettings.FontFamily";
                public const string FontSize = "inf:ThemeSettings.MainTabsThemeSettings.FontSize";
                public const string TextColor = "inf:ThemeSettings.MainTabsThemeSettings.TextColor";
                public const string ActiveTextColor = "inf:ThemeSettings.MainTabsThemeSettings.ActiveTextColor";
                public const string Background = "inf:ThemeSettings.MainTabsThemeSettings.Background";
            }

            public static class PopupSettings
            {
                public const string Background = "inf:ThemeSettings.PopupSettings.Background";
                public const string Foreground = "inf:ThemeSettings.PopupSettings.Foreground";
                public const string SelectedBackground = "inf:ThemeSettings.PopupSettings.SelectedBackground";
                public const string SelectedForeground = "inf:ThemeSettings.PopupSettings.SelectedForeground";
            }

            /// <summary>
            /// These keys do not follow the class path. Six sit directly under "inf:ThemeSettings."
            /// with "RightBlock" or "RightPanel" in their names, and Foreground and ItemsForeground
            /// use a "RightPanel." segment. Take the key text from these constants, not from the
            /// class name.
            /// </summary>
            public static class RightPanelSettings
            {
                public const string BackgroundColor = "inf:ThemeSettings.RightBlockBackgroundColor";
                public const string ItemsBackgroundColor = "inf:ThemeSettings.RightPanelItemsBackgroundColor";
                public const string TriangleSelectedIconColor = "inf:ThemeSettings.RightPanelTriangleSelectedIconColor";
                public const string TriangleBackgroundColor = "inf:ThemeSettings.RightPanelTriangleBackgroundColor";
                public const string TriangleIconColor = "inf:ThemeSettings.RightPanelTriangleIconColor";
                public const string TriangleSelectedBackgroundColor = "inf:ThemeSettings.RightPanelTriangleSelectedBackgroundColor";
                public const string Foreground = "inf:ThemeSettings.RightPanel.Foreground";
                public const string ItemsForeground = "inf:ThemeSettings.RightPanel.ItemsForeground";
            }

            public static class SplashThemeSettings
            {
                public const string Background = "inf:ThemeSettings.SplashThemeSettings.Background";
                public const string BorderColor = "inf:ThemeSettings.SplashThemeSettings.BorderColor";
                public const string PicturesColor = "inf:ThemeSettings.SplashThemeSettings.PicturesColor";
                public const string InactivePicturesColor = "inf:ThemeSettings.SplashThemeSettings.InactivePicturesColor";
                public const string TextForeground = "inf:ThemeSettings.SplashThemeSettings.TextForeground";
            }

            /// <summary>
            /// Holds constants directly and also a nested Caption class. The Caption keys add a
            /// "Caption." segment, so Caption.FontFamily and FontFamily are different keys.
            /// </summary>
            public static class TableThemeSettings
            {
                public const string FontFamily = "inf:ThemeSettings.TableThemeSettings.FontFamily";
                public const string FontSize = "inf:ThemeSettings.TableThemeSettings.FontSize";
                public const string TextColor = "inf:ThemeSettings.TableThemeSettings.TextColor";
                public const string BackgroundColor = "inf:ThemeSettings.TableThemeSettings.BackgroundColor";
                public const string SelectedTextColor = "inf:ThemeSettings.TableThemeSettings.SelectedTextColor";
                public const string SelectedBackground = "inf:ThemeSettings.TableThemeSettings.SelectedBackground";
                public const string NotViewedDocTextColor = "inf:ThemeSettings.TableThemeSettings.NotViewedDocTextColor";
                public const string ViewedDocTextColor = "inf:ThemeSettings.TableThemeSettings.ViewedDocTextColor";
                public const string ActiveIconColor = "inf:ThemeSettings.TableThemeSettings.ActiveIconColor";
                public const string InactiveIconColor = "inf:ThemeSettings.TableThemeSettings.InactiveIconColor";
                public const string LinkColor = "inf:ThemeSettings.TableThemeSettings.LinkColor";
                public static class Caption
                {
                    public const string FontFamily = "inf:ThemeSettings.TableThemeSettings.Caption.FontFamily";
                    public const string FontSize = "inf:ThemeSettings.TableThemeSettings.Caption.FontSize";
                    public const string TextColor = "inf:ThemeSettings.TableThemeSettings.Caption.TextColor";
                    public const string BackgroundColor = "inf:ThemeSettings.TableThemeSettings.Caption.BackgroundColor";
                }
            }

            /// <summary>
            /// Two keys sit directly in this class, and four nested classes add their own segment
            /// to each key text.
            /// </summary>
            public static class TreesThemeSettings
            {
                public const string TreeNodeBackground = "inf:ThemeSettings.TreesThemeSettings.TreeNodeBackground";
                public const string TreeMenuButtonColor = "inf:ThemeSettings.TreesThemeSettings.TreeMenuButtonColor";

                public static class DirtyTreeNodeHeader
                {
                    public const string FontFamily = "inf:ThemeSettings.TreesThemeSettings.DirtyTreeNodeHeader.FontFamily";
                    public const string FontSize = "inf:ThemeSettings.TreesThemeSettings.DirtyTreeNodeHeader.FontSize";
                    public const string TextColor = "inf:ThemeSettings.TreesThemeSettings.DirtyTreeNodeHeader.TextColor";
                }

                public static class ModuleTreeHeader
                {
                    public const string FontFamily = "inf:ThemeSettings.TreesThemeSettings.ModuleTreeHeader.FontFamily";
                    public const string FontSize = "inf:ThemeSettings.TreesThemeSettings.ModuleTreeHeader.FontSize";
                    public const string TextColor = "inf:ThemeSettings.TreesThemeSettings.ModuleTreeHeader.TextColor";
                }

                public static class TreeCaption
                {
                    public const string FontFamily = "inf:ThemeSettings.TreesThemeSettings.TreeCaption.FontFamily";
                    public const string FontSize = "inf:ThemeSettings.TreesThemeSettings.TreeCaption.FontSize";
                    public const string TextColor = "inf:ThemeSettings.TreesThemeSettings.TreeCaption.TextColor";
                    public const string BackgroundColor = "inf:ThemeSettings.TreesThemeSettings.TreeCaption.BackgroundColor";
                }

                public static class TreeNode
                {
                    public const string FontFamily = "inf:ThemeSettings.TreesThemeSettings.TreeNode.FontFamily";
                    public const string FontSize = "inf:ThemeSettings.TreesThemeSettings.TreeNode.FontSize";
                    public const string TextColor = "inf:ThemeSettings.TreesThemeSettings.TreeNode.TextColor";
                }
            }

            public static class WarningSettings
            {
                public const string Foreground = "inf:ThemeSettings.WarningSettings.Foreground";
                public const string Background = "inf:ThemeSettings.WarningSettings.Background";
            }
        }

        /// <summary>
        /// Ключи для таблицы UI
        /// </summary>
        public static class UISettings
        {
            /// <summary>
            /// Each page class builds its keys as "UI:" plus the page class name and the member
            /// name, as in "UI:AnalysisPage.IsShowPage". Most pages declare IsShowPage,
            /// IsShowCounters and IsShowTransactions.
            /// </summary>
            public static class AnalysisPage
            {
                public const string IsShowPage = "UI:AnalysisPage.IsShowPage";
                public const string IsShowCounters = "UI:AnalysisPage.IsShowCounters";
                public const string IsShowTransactions = "UI:AnalysisPage.IsShowTransactions";
            }
            public static class CompaniesPage
            {
                public const string IsShowPage = "UI:CompaniesPage.IsShowPage";
                public const string IsShowCounters = "UI:CompaniesPage.IsShowCounters";
                public const string IsShowTransactions = "UI:CompaniesPage.IsShowTransactions";
                public const string IsShowName = "UI:CompaniesPage.IsShowName";
                public const string IsShowSigner = "UI:CompaniesPage.IsShowSigner";
                public const string IsShowInn = "UI:CompaniesPage.IsShowInn";
                public const string IsShowGroup = "UI:CompaniesPage.IsShowGroup";
                public const string IsShowComment = "UI:CompaniesPage.IsShowComment";
            }
            public static class ContractorsPage
            {
                public const string IsShowPage = "UI:ContractorsPage.IsShowPage";
                public const string IsShowCounters = "UI:ContractorsPage.IsShowCounters";
                public const string IsShowTransactions = "UI:ContractorsPage.IsShowTransactions";
                public const string IsShowContractorName = "UI:ContractorsPage.IsShowContractorName";
                public const string IsShowContractorInn = "UI:ContractorsPage.IsShowContractorInn";
                public const string IsShowContractorGroupName = "UI:ContractorsPage.IsShowContractorGroupName";
            }
            public static class DocumentsPage
            {
                public const string IsShowPage = "UI:DocumentsPage.IsShowPage";
                public const string IsShowCounters = "UI:DocumentsPage.IsShowCounters";
                public const string IsShowTransactions = "UI:DocumentsPage.IsShowTransactions";
                public const string IsShowDocumentsList = "UI:DocumentsPage.IsShowDocumentsList";
                public const string IsShowCompanyInList = "UI:DocumentsPage.IsShowCompanyInList";
                public const string IsShowNameInList = "UI:DocumentsPage.IsShowNameInList";
                public const string IsShowDateInList = "UI:DocumentsPage.IsShowDateInList";
                public const string IsShowStateInList = "UI:DocumentsPage.IsShowStateInList";
                public const string IsShowContractorInList = "UI:DocumentsPage.IsShowContractorInList";
            }
            /// <summary>
            /// MainPage has no IsShowPage key, and neither does SettingsPage. CompaniesSortMode is
            /// the only UISettings member whose name does not start with IsShow.
            /// </summary>
            public static class MainPage
            {
                public const string IsShowCounters = "UI:MainPage.IsShowCounters";
                public const string IsShowTransactions = "UI:MainPage.IsShowTransactions";
                public const string IsShowActualReporting = "UI:MainPage.IsShowActualReporting";
                public const string IsShowCompanies = "UI:MainPage.IsShowCompanies";
                public const string IsShowCalendar = "UI:MainPage.IsShowCalendar";
                public const string CompaniesSortMode = "UI:MainPage.CompaniesSortMode";
            }
            public static class ReportingPage
            {
                public const string IsShowPage = "UI:ReportingPage.IsShowPage";
                public const string IsShowCounters = "UI:ReportingPage.IsShowCounters";
                public const string IsShowTransactions = "UI:ReportingPage.IsShowTransactions";
                public const string IsShowDocumentsList = "UI:ReportingPage.IsShowDocumentsList";
            }
            public static class ServicesPage
            {
                public const string IsShowPage = "UI:ServicesPage.IsShowPage";
                public const string IsShowCounters = "UI:ServicesPage.IsShowCounters";
                public const string IsShowTransactions = "UI:ServicesPage.IsShowTransactions";
            }
            /// <summary>
            /// Only the counters and transactions keys are declared for this page.
            /// </summary>
            public static class SettingsPage
            {
                public const string IsShowCounters = "UI:SettingsPage.IsShowCounters";
                public const string IsShowTransactions = "UI:SettingsPage.IsShowTransactions";
            }
        }
    }
}
