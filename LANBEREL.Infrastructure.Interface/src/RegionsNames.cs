namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Names of Prism regions; views register and navigate by these exact strings, so changing a
    /// value requires changing every view that declares it.
    /// </summary>
    public class RegionsNames
    {
        // Регионы бокового меню слева и основное окно контента справа
        public const string REPORTING_PAGE_REGION = "inf:ReportingPageRegion";
        /// <summary>
        /// Values are not derived from the constant names and may differ in spelling and case, so
        /// copy the string as it stands.
        /// </summary>
        public const string COMPANIES_PAGE_REGION = "inf:CompaniespageRegion";
        public const string SERVICES_DESKTOP_REGION = "inf:ServiceDesctopRegion";
        public const string GENERAL_PAGE_REGION = "inf:GeneralPageRegion";
        public const string SETTINGS_PAGE_REGION = "inf:SettingsPageRegion";
        public const string EDO_PAGE_REGION = "inf:EdoPageRegion";
        public const string ANALISYS_PAGE_REGION = "inf:AnalisysPageRegion";
        public const string CONTRACTORS_PAGE_REGION = "inf:ContractorsCheckPageRegion";
        // Регион расширения панели вариантов представления отчетности
        public const string REPORTING_PAGE_EXPAND_PANEL_REGION = "inf:ReportingPageExpandPanelRegion";        
        /// <summary>
        /// Pages of the main window, each shown in its own region.
        /// </summary>
        public const string SERVICES_PAGE_REGION = "inf:ServicesPageRegion";
        // Регион вывода кнопок ЭЛН.
        public const string ELN_REGION = "inf:PribevioServiceRequestElnButtonsRegion";
        // Регион для главной страницы
        public const string MAIN_REGION = "inf:MainRegion";
        /// <summary>
        /// Main page region for mail.
        /// </summary>
        public const string MAIN_MAIL_REGION = "inf:MainMailRegion";
        // Регион для показа уведомлений
        public const string NOTIFY_REGION = "inf:NotifyRegion";
        // Регион "Замораживающий" контент, включая меню
        public const string FREEZE_REGION = "inf:FreezeRegion";
        // Регион SplashScreen для загрузки версии приложения
        public const string SPLASHSCREEN_CONTENT = "inf:SplashScreenContent";

        // Основной контент
        public const string LEFT_PANEL_REGION = "inf:LeftPanelRegion";
        /// <summary>
        /// Main layout: left panel, main panel and static, right, content and expand panels.
        /// </summary>
        public const string MAIN_PANEL_REGION = "inf:MainPanelRegion";
        public const string STATIC_CONTENT_PANEL_REGION = "inf:StaticContentPanelRegion";
        public const string STATIC_RIGHT_PANEL_REGION = "inf:StaticRightPanelRegion";
        public const string CONTENT_PANEL_REGION = "inf:ContentPanelRegion";
        public const string EXPAND_PANEL_REGION = "inf:ExpandPanelRegion";

        /// <summary>
        /// Region for notice content.
        /// </summary>
        public const string NOTICE_CONTENT_REGION = "inf:NoticeContentRegion";
        //Регион для основного контента на странице "Главное"
        public const string MAIN_PAGE_CUSTOM_REGION = "inf:MainPageCustomRegion";
        // Регион для Календаря в Desktop панели
        public const string CALENDAR_REGION = "inf:CalendarRegion";
        // Регион для статуса подключений.
        public const string CONNECTIONS_INFO_REGION = "inf:ConnectionsInfoRegion";
        // Регион для фильтра списка отчетов
        public const string DOCUMENTS_LIST_FILTER_REGION = "inf:DocumentsListFilterRegion";
        // Регион для фильтра списка отчетов для проверки входящих данных
        public const string DIRTY_DOCUMENTS_LIST_FILTER_REGION = "inf:DirtyDocumentsListFilterRegion";
        // Регион для кнопки "Проверка" в списке отчетов для проверки входящих данных
        public const string DIRTY_DOCUMENTS_LIST_CHECK_REGION = "inf:DirtyDocumentsListCheckRegion";    
    

        // Регион страницы создания отчетности
        public const string REPORTING_CREATION_REGION = "inf:ReportingCreationRegion";
        // Регион для страницы проверки в процессе создания отчетности
        public const string REPORTING_CONFIRM_REGION = "inf:ReportingConfirmRegion";
        // Регион страницы передачи отчетности
        public const string PASS_REPORTING_REGION = "inf:PassReportingRegion";
        /// <summary>
        /// Region for the current reporting on the reporting transfer page.
        /// </summary>
        public const string ACTUAL_REPORTING_REGION = "inf:ActualReportingRegion";
        // Регион страницы контактов контрагентов страницы передачи отчетности 
        public const string PASS_REPORTING_CONTRACTORS_REGION = "inf:PassReportingContractorsCheckRegion";
        // Регион вида списка подразделений ФСС
        public const string DEPARTMENT_TYPES_REGION = "inf:DepartmentTypesRegion";
        // Регион диалогов отправки поручения на исправление ошибок
        public const string SEND_CLARIFICATION_REGION = "inf:SendClarificationRegion";
        // Регион для просмотра деклараций на вкладке налоговой в разделе обмен с доп. параметрами
        public const string DECLARATION_VIEW_REGION = "inf:DeclarationViewRegion";
        // Регион детализации обмена
        public const string EXCHANGE_DETAILS_REGION = "inf:ExchangeDetailsRegion";
        // Регион визарда создания письма
        public const string LETTER_CREATION_REGION = "inf:LetterCreationRegion";
        // Регион выбора типа формируемого письма
        public const string LETTER_TYPES_REGION = "inf:LetterTypesRegion";
        // Регион создания запроса на проверку
        public const string VERIFICATION_REQUEST_CREATION_REGION = "inf:VerificationRequestCreationRegion";
        // Регион выбора типа подготавливаемой отчетности - для реквеста на проверку
        public const string VERIFICATION_REQUEST_REPORTING_TYPES_REGION = "inf:VerificationRequestReportingTypesRegion";
        // Регион шагов визарда регистрации в ЦРМ.
        public const string CRM_REG_WIZARD_STEPS_REGION = "inf:CrmRegWizardStepsRegion";
        // Регион визарда регистрации в ЦРМ.
        public const string CRM_REG_WIZARD_REGION = "inf:CrmRegWizardRegion";

        // Регион списка компаний на основной странице
        public const string COMPANIES_REGION = "inf:CompaniesRegion";
        // Регион на десктопе для страницы компаний
        public const string COMPANIES_DESKTOP_REGION = "inf:CompanyDesktopRegion";
        // Регион для фильтров и поиска на странице компаний
        public const string COMPANIES_FILTER_REGION = "inf:CompaniesFilterRegion";
        // Регион для окна параметров компании
        public const string COMPANIES_MAIN_FILTER_REGION = "inf:CompaniesMainFilterRegion";

        // Регион для страницы с параметрами НДС
        public const string COMPANIES_TAXPARAMS_NDS_REGION = "inf:CompaniesNDSRegion";
        // Регион для страницы с другими параметрами
        public const string COMPANIES_TAXPARAMS_OTHER_REGION = "inf:CompaniesOtherRegion";
        // Регион с налоговой системой
        public const string COMPANIES_TAXPARAMS_TAXATION_SYSTEM_REGION = "inf:CompaniesTaxationSystemRegion";

        /// <summary>
        /// Per-regulator reporting settings regions in the company card; each plugin fills its own.
        /// </summary>
        public const string COMPANIES_REPORTING_SETTINGS_TAX = "inf:CompaniesReportingSettingsTaxRegion";
        public const string COMPANIES_REPORTING_SETTINGS_PFR = "inf:CompaniesReportingSettingsPfrRegion";
        public const string COMPANIES_REPORTING_SETTINGS_PRIBEVIO = "inf:CompaniesReportingSettingsPribevioRegion";

        // Регион мастера выгрузки компаний.
        public const string COMPANY_EXTERNAL_MIGRATION_REGION = "inf:CompanyExternalMigrationRegion";

        // Плагины в диалоге свойств компании
        public const string COMPANY_EDIT_TAX_REGION = "inf:CompanyEditTaxRegion";
        /// <summary>
        /// Each plugin adds its own tab to the company properties dialog through one of these
        /// regions.
        /// </summary>
        public const string COMPANY_EDIT_PRIBEVIO_REGION = "inf:CompanyEditPribevioRegion";
        public const string COMPANY_EDIT_CALVINIA_REGION = "inf:CompanyEditCalviNiaRegion";
        public const string COMPANY_EDIT_TALREFEN_REGION = "inf:CompanyEditTalrefenRegion";
        public const string COMPANY_EDIT_PFR_REGION = "inf:CompanyEditPfrRegion";
        public const string COMPANY_EDIT_FSGS_REGION = "inf:CompanyEditFsgsRegion";
        public const string COMPANY_EDIT_EDO_REGION = "inf:CompanyEditEdoRegion";
        public const string COMPANY_EDIT_FSRAR_REGION = "inf:CompanyEditFsrarRegion";

        // Плагины в таблице статуса обмена компаний.
        public const string COMPANY_EXCHANGE_TAX_REGION = "inf:CompanyExchangeTaxRegion";
        /// <summary>
        /// One column per regulator in the company exchange status table.
        /// </summary>
        public const string COMPANY_EXCHANGE_PRIBEVIO_REGION = "inf:CompanyExchangePribevioRegion";
        public const string COMPANY_EXCHANGE_PFR_REGION = "inf:CompanyExchangePfrRegion";
        public const string COMPANY_EXCHANGE_FSGS_REGION = "inf:CompanyExchangeFsgsRegion";
        public const string COMPANY_EXCHANGE_EDO_REGION = "inf:CompanyExchangeEdoRegion";
        // Плагины в таблице статуса синхронизации компаний.
        public const string COMPANY_SYNC_TAX_REGION = "inf:CompanySyncTaxRegion";
        /// <summary>
        /// One column per regulator in the company sync status table; the sync settings views
        /// appear here.
        /// </summary>
        public const string COMPANY_SYNC_PRIBEVIO_REGION = "inf:CompanySyncPribevioRegion";
        public const string COMPANY_SYNC_PFR_REGION = "inf:CompanySyncPfrRegion";
        public const string COMPANY_SYNC_FSGS_REGION = "inf:CompanySyncFsgsRegion";
        public const string COMPANY_SYNC_EDO_REGION = "inf:CompanySyncEdoRegion";

        // Регион для страницы "Настройки" - бокового меню слева и основное окно контента справа
        public const string SETTINGS_NAVIGATION_REGION = "inf:SettingsNavigationRegion";
        /// <summary>
        /// Content half of the settings page, paired with the navigation region above.
        /// </summary>
        public const string SETTINGS_CONTENT_REGION = "inf:SettingsContentRegion";
        // Регион для страницы плагинов в Settings
        public const string MODULES_SETTINGS_REGION = "inf:ModulesSettingsRegion";
        // Регион для страницы UpdateCenter в Settings
        public const string UPDATE_CENTER_REGION = "inf:UpdateCenterRegion";
        // Регион НК настроек
        public const string UI_SETTINGS_REGION = "inf:UISettings";
        //Регион менеджера списка
        public const string REPORTING_MANAGEMENT_REGION = "inf:REPORTING_MANAGEMENT_REGION";
        // Регион для структуры: обмен и подключение на странице отчетности
        public const string REPORTING_CONNECTIONS_NAVIGATION_REGION = "inf:ReportingConnectionsNavigationRegion";
        // Регион для основного контента через который и происходит переключение между структурой
        // и контентом отчетности
        public const string REPORTING_CONTENT_PANEL_REGION = "inf:ReportingContentPanelRegion";

        // Регионы под модуль по орг-структуре
        public const string ORG_WORKERSPART_REGION = "org:OrgWorkersPartRegion";
        /// <summary>
        /// Uses the "org:" prefix instead of "inf:", unlike the other regions here, so names stay
        /// unique across modules.
        /// </summary>
        public const string ORG_DIVISIONSPART_REGION = "org:OrgDivisionsPartRegion";

        // Регион для вывода списка проверок из выгрузки Дельты
        public const string IMPORT_CHECKS_REGION = "inf:ImportChecksRegion";
        // Регион для формирования запросов на выгрузку из Дельты
        public const string LIST_CHECKS_REGION = "inf:ListChecksRegion";

        // Регион для вывода боковой панели навигации
        public const string NAVIGATION_TREE_REGION = "inf:NavigationTreeRegion";
        // Регион для редактирования данных контрагента из ЕГРЮЛ
        public const string EDIT_CONTRACTOR_EGRUL_REGION = "inf:EditContractorEgrulRegion";
        // Регион для редактирования данных контрагента с данными ЕГРЮЛ ПБОЮЛ
        public const string EDIT_CONTRACTOR_ACCOUNT_BALANCE_REGION = "inf:EditContractorAccountBalanceRegion";
    }
}
