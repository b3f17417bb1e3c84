/*
 * Holds the fully qualified name strings used as keys for registered views, and extends
 * CommonViewNames so its static members can also be reached through this class name. Most values
 * sit under the Infrastructure.Module.Views namespace, but the settings pages of several other
 * modules keep their own module namespaces. Each entry is a static readonly string rather than a
 * const, so assemblies that use it read the value at run time instead of embedding their own copy.
 * The values are literal text rather than type references, so renaming or moving a view class
 * leaves them unchanged and they must be edited by hand.
 */
using LANBEREL.Repository.Constants;

namespace LANBEREL.Infrastructure.Module.Constants
{
    /// <summary>
    /// Имена зарегистрированных представлений.
    /// </summary>
    public class ViewNames: CommonViewNames
    {
        /// <summary>
        /// Like most entries, this value is the Infrastructure.Module.Views namespace followed by
        /// exactly the field's own name, which is the pattern to follow when adding a view.
        /// </summary>
        public static readonly string MainView = "LANBEREL.Infrastructure.Module.Views.MainView";
        public static readonly string StaticContentView = "LANBEREL.Infrastructure.Module.Views.StaticContentView";
        public static readonly string CenterRegionsView = "LANBEREL.Infrastructure.Module.Views.CenterRegionsView";
        public static readonly string MainRightView = "LANBEREL.Infrastructure.Module.Views.MainRightView";        
        /// <summary>
        /// From here through SummarySentDocumentsListView every value uses the flat Views namespace
        /// with no sub-namespace segment, unlike the wizard entries further down.
        /// </summary>
        public static readonly string PassReportingView = "LANBEREL.Infrastructure.Module.Views.PassReportingView";
        public static readonly string CalendarView = "LANBEREL.Infrastructure.Module.Views.CalendarView";
        public static readonly string CompaniesView = "LANBEREL.Infrastructure.Module.Views.CompaniesView";
        public static readonly string ActualReportingView = "LANBEREL.Infrastructure.Module.Views.ActualReportingView";
        public static readonly string AttentionView = "LANBEREL.Infrastructure.Module.Views.AttentionView";
        public static readonly string RecentEventsView = "LANBEREL.Infrastructure.Module.Views.RecentEventsView";
        /// <summary>
        /// Filter view for document lists; the dirty-documents list has its own distinct filter
        /// name on the next line rather than sharing this one.
        /// </summary>
        public static readonly string ListDocumentsFilterView = "LANBEREL.Infrastructure.Module.Views.ListDocumentsFilterView";
        public static readonly string DirtyDocumentsListFilterView = "LANBEREL.Infrastructure.Module.Views.DirtyDocumentsListFilterView";
        public static readonly string MainCompanyView = "LANBEREL.Infrastructure.Module.Views.MainCompanyView";
        public static readonly string EditCompanyView = "LANBEREL.Infrastructure.Module.Views.EditCompanyView";
        public static readonly string ErrorView = "LANBEREL.Infrastructure.Module.Views.ErrorView";
        public static readonly string SettingsView = "LANBEREL.Infrastructure.Module.Views.SettingsView";
        public static readonly string StartReportingCreationView = "LANBEREL.Infrastructure.Module.Views.StartReportingCreationView";
        public static readonly string StartLetterCreationView = "LANBEREL.Infrastructure.Module.Views.StartLetterCreationView";
        public static readonly string ImportReportView = "LANBEREL.Infrastructure.Module.Views.ImportReportView";
        public static readonly string SendClarificationView = "LANBEREL.Infrastructure.Module.Views.SendClarificationView";
        public static readonly string CompaniesListView = "LANBEREL.Infrastructure.Module.Views.CompaniesListView";
        public static readonly string CompaniesFilterView = "LANBEREL.Infrastructure.Module.Views.CompaniesFilterView";
        public static readonly string CompanyCreationTypeView = "LANBEREL.Infrastructure.Module.Views.CompanyCreationTypeView";
        public static readonly string ImportResultsView = "LANBEREL.Infrastructure.Module.Views.ImportResultsView";
        public static readonly string SessionReportsView = "LANBEREL.Infrastructure.Module.Views.SessionReportsView";
        public static readonly string SummarySentDocumentsListView = "LANBEREL.Infrastructure.Module.Views.SummarySentDocumentsListView";

        public static readonly string SettingsNavigationView = "LANBEREL.Infrastructure.Module.Views.SettingsNavigationView";

        public static readonly string CommonSettingsView = "LANBEREL.Infrastructure.Module.Views.CommonSettingsView";
        public static readonly string ProgrammInfoView = "LANBEREL.Infrastructure.Module.Views.ProgrammInfoView";
        /// <summary>
        /// UpdateCenterView, UpdateCenterUpdatesView and UpdateCenterSettingsView share one name
        /// prefix, so searching for it finds the whole update-center group.
        /// </summary>
        public static readonly string UpdateCenterView = "LANBEREL.Infrastructure.Module.Views.UpdateCenterView";
        public static readonly string UpdateCenterUpdatesView = "LANBEREL.Infrastructure.Module.Views.UpdateCenterUpdatesView";
        public static readonly string UpdateCenterSettingsView = "LANBEREL.Infrastructure.Module.Views.UpdateCenterSettingsView";
        public static readonly string NetSettingsView = "LANBEREL.Infrastructure.Module.Views.NetSettingsView";

        /// <summary>
        /// Modules settings page; the entries right after it name settings views in other modules.
        /// </summary>
        public static readonly string ModulesSettingsView = "LANBEREL.Infrastructure.Module.Views.ModulesSettingsView";

        /// <summary>
        /// These settings view names point into the Pribevio, Fsgs, Pfr, Tax, Fsrar, Services and
        /// Edo module namespaces rather than this module's Views namespace, so the strings must
        /// follow any namespace change in those modules' view classes.
        /// </summary>
        public static readonly string PribevioSettingsView = "LANBEREL.Pribevio.Module.Views.PribevioSettingsView";        
        public static readonly string FsgsSettingsView = "LANBEREL.Fsgs.Module.Views.FsgsSettingsView";
        public static readonly string PfrSettingsView = "LANBEREL.Pfr.Module.Views.PfrSettingsView";
        public static readonly string TaxSettingsView = "LANBEREL.Tax.Module.Views.TaxSettingsView";
        public static readonly string FsrarSettingsView = "LANBEREL.Fsrar.Module.Views.FsrarSettingsView";
        public static readonly string ContractorsCheckSettingsView = "LANBEREL.Services.Module.Views.ContractorsCheckSettingsView";
        public static readonly string EdoSettingsView = "LANBEREL.Edo.Module.Views.EdoSettingsView";
        /// <summary>
        /// Back in this module's own Views namespace; KeyCarrierView through
        /// VerificationRequestView all use the flat namespace path.
        /// </summary>
        public static readonly string KeyCarrierView = "LANBEREL.Infrastructure.Module.Views.KeyCarrierView";
        public static readonly string MainHeaderActionsView = "LANBEREL.Infrastructure.Module.Views.MainHeaderActionsView";
        public static readonly string UpdaterProccesDialogView = "LANBEREL.Infrastructure.Module.Views.UpdaterProccesDialogView";
        public static readonly string TaxationSystemView = "LANBEREL.Infrastructure.Module.Views.TaxationSystemView";
        public static readonly string NDSView = "LANBEREL.Infrastructure.Module.Views.NDSView";
        public static readonly string OtherTaxesView = "LANBEREL.Infrastructure.Module.Views.OtherTaxesView";
        public static readonly string VerificationRequestView = "LANBEREL.Infrastructure.Module.Views.VerificationRequestView";

        /// <summary>
        /// CompanyReportingSettingsView, CompanyTypeView and RequestMigrationView form a small
        /// group of company-related names, all under the flat Views namespace.
        /// </summary>
        public static readonly string CompanyReportingSettingsView = "LANBEREL.Infrastructure.Module.Views.CompanyReportingSettingsView";
        public static readonly string CompanyTypeView = "LANBEREL.Infrastructure.Module.Views.CompanyTypeView";
        public static readonly string RequestMigrationView = "LANBEREL.Infrastructure.Module.Views.RequestMigrationView";

        public static readonly string ChangesListView = "LANBEREL.Infrastructure.Module.Views.ChangesListView";
        public static readonly string MainPagesView = "LANBEREL.Infrastructure.Module.Views.MainPagesView";

        /// <summary>
        /// Sync settings and per-company sync view names are paired here; both are flat entries in
        /// this module's Views namespace.
        /// </summary>
        public static readonly string SyncSettingsView = "LANBEREL.Infrastructure.Module.Views.SyncSettingsView";
        public static readonly string CompanySyncView = "LANBEREL.Infrastructure.Module.Views.CompanySyncView";

        /// <summary>
        /// These two external migration names are separate strings from MigrationSettingsView
        /// further down, which is its own entry.
        /// </summary>
        public static readonly string CompanyExternalMigrationView = "LANBEREL.Infrastructure.Module.Views.CompanyExternalMigrationView";
        public static readonly string ExternalMigrationSettingsView = "LANBEREL.Infrastructure.Module.Views.ExternalMigrationSettingsView";

        public static readonly string SupportView = "LANBEREL.Infrastructure.Module.Views.SupportView";
        public static readonly string LetterToSupportAttachmentsView = "LANBEREL.Infrastructure.Module.Views.LetterToSupportAttachmentsView";

        /// <summary>
        /// From here through ChooseCspView the values sit in the
        /// Views.Companies.CrmRegWizardWithContract sub-namespace, so the flat Views pattern used
        /// elsewhere does not apply to them.
        /// </summary>
        public static readonly string StepsWizardView = "LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract.StepsWizardView";
        /// <summary>
        /// The CrmRegWizardWithContract_ prefix exists only in the field names; the string values
        /// end in the bare class names, such as StepsView or GreetingsStepView.
        /// </summary>
        public static readonly string CrmRegWizardWithContract_StepsView = "LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract.StepsView";
        public static readonly string CrmRegWizardWithContract_GreetingsStepView = "LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract.GreetingsStepView";
        public static readonly string CrmRegWizardWithContract_ContractStepView = "LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract.ContractStepView";
        public static readonly string CrmRegWizardWithContract_CreateCertificatesStepView = "LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract.CreateCertificatesStepView";
        public static readonly string CrmRegWizardWithContract_SendRequestsStepView = "LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract.SendRequestsStepView";
        public static readonly string CrmRegWizardWithContract_PrintStepView = "LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract.PrintStepView";
        public static readonly string CrmRegWizardWithContract_SetupStepView = "LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract.SetupStepView";
        /// <summary>
        /// MainCrmRegWizardView and ChooseCspView have no field prefix yet share the wizard
        /// sub-namespace, so the field name alone does not show where the view lives.
        /// </summary>
        public static readonly string MainCrmRegWizardView = "LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract.MainCrmRegWizardView";
        public static readonly string ChooseCspView = "LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract.ChooseCspView";

        /// <summary>
        /// The remaining entries return to the flat Views namespace, except SmsConfirmView, which
        /// also uses the wizard sub-namespace.
        /// </summary>
        public static readonly string MainReportingPageView = "LANBEREL.Infrastructure.Module.Views.MainReportingPageView";

        public static readonly string CompaniesMainFilterView = "LANBEREL.Infrastructure.Module.Views.CompaniesMainFilterView";

        public static readonly string ImportChooseCompanyView = "LANBEREL.Infrastructure.Module.Views.ImportChooseCompanyView";

        public static readonly string NavigationTreeSettingsView = "LANBEREL.Infrastructure.Module.Views.NavigationTreeSettingsView";

        public static readonly string MigrationSettingsView = "LANBEREL.Infrastructure.Module.Views.MigrationSettingsView";

        /// <summary>
        /// UpdateCspLissiDialogView, RereleaseCertDialogView, UpdateCryptoProDialogView and the two
        /// request dialog names all end in DialogView and are listed one per block.
        /// </summary>
        public static readonly string UpdateCspLissiDialogView = "LANBEREL.Infrastructure.Module.Views.UpdateCspLissiDialogView";

        public static readonly string RereleaseCertDialogView = "LANBEREL.Infrastructure.Module.Views.RereleaseCertDialogView";

        public static readonly string UpdateCryptoProDialogView = "LANBEREL.Infrastructure.Module.Views.UpdateCryptoProDialogView";

        /// <summary>
        /// The Rcsp request dialog and the CryptoPro request dialog have separate names, distinct
        /// from the plain CryptoPro dialog name above.
        /// </summary>
        public static readonly string UpdateRcspRequestDialogView = "LANBEREL.Infrastructure.Module.Views.UpdateRcspRequestDialogView";

        public static readonly string UpdateCryptoProRequestDialogView = "LANBEREL.Infrastructure.Module.Views.UpdateCryptoProRequestDialogView";

        /// <summary>
        /// UI settings is followed by the UI structure and theme settings names, grouped together
        /// as settings pages in the flat namespace.
        /// </summary>
        public static readonly string UISettingsView = "LANBEREL.Infrastructure.Module.Views.UISettingsView";

        public static readonly string UIStructureSettingsView = "LANBEREL.Infrastructure.Module.Views.UIStructureSettingsView";
        public static readonly string ThemeSettingsView = "LANBEREL.Infrastructure.Module.Views.ThemeSettingsView";

        public static readonly string SmsConfirmView = "LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract";

        /// <summary>
        /// News view name; the entries after it close the list and use the same flat Views pattern
        /// as MainView.
        /// </summary>
        public static readonly string NewsView = "LANBEREL.Infrastructure.Module.Views.NewsView";

        public static readonly string CompanyImportParamsView = "LANBEREL.Infrastructure.Module.Views.CompanyImportParamsView";

        /// <summary>
        /// Last entry; adding a view means appending a new static readonly field in the same style.
        /// </summary>
        public static readonly string ChoosePackageContentView = "LANBEREL.Infrastructure.Module.Views.ChoosePackageContentView";
    }
}
