/*
 * Holds the region name strings that views are navigated into; each value starts with "an:", and
 * the main-page handler uses the content panel and companies values to place its views.
 */
namespace FinancialAnalysis.Module.Constants
{
    public static class FinancialAnalisysRegionsNames
    {
        /// <summary>
        /// Region lookup matches these strings exactly, so changing a value breaks navigation
        /// unless the region is registered under the new text too.
        /// </summary>
        public const string ANALISYS_CONTENT_PANEL_REGION = "an:ContentPanelRegion";
        public const string ANALISYS_COMPANIES_REGION = "an:CompaniesRegion";
        public const string ANALISYS_COMPANIES_TREE_REGION = "an:CompaniesTreeRegion";
        public const string ANALISYS_WIZARD_REGION = "an:WizardRegion";
        public const string ANALISYS_RESULT_REGION = "an:AnalisysResultRegion";
        public const string EXTENDED_REPORT_REGION = "an:ExtendedReportRegion";
        public const string TAX_ANALISYS_PART_REGION = "an:TaxAnalisysPartRegion";
        public const string ANALISYS_TAX_WIZART_REGION = "an:TaxWizardRegion";
        public const string TRANSITION_USN_WIZARD_STEP_REGION = "an:TransitionToUSNStepRegion";
        public const string APPLYING_ENVD_WIZARD_STEP_REGION = "an:ApplyingENVDStepRegion";
        public const string RISK_ANALISYS_PART_REGION = "an:RiskAnalisysPartRegion";
        public const string RISK_ANALISYS_PRIBEVIO_PRF_WIZARD_STEP_REGION = "an:RiskAnalisysPribevioPrfWizardStepRegion";
    }
}
