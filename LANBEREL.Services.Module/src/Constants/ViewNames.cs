/*
 * Holds namespace-qualified type-name strings for the services module's views, added on top of
 * those inherited from CommonViewNames. Every value follows the pattern
 * "LANBEREL.Services.Module.Views." plus the field name. A renamed or moved view class needs a
 * matching change here, or the string no longer matches it.
 */
using LANBEREL.Repository.Constants;

namespace LANBEREL.Services.Module.Constants
{
    public class ViewNames : CommonViewNames
    {

        /// <summary>
        /// Egrul search entry views: SearchView for organisations and SearchIPView as the IP
        /// variant; each has its own filter and results view below.
        /// </summary>
        public static readonly string SearchView = "LANBEREL.Services.Module.Views.SearchView";
        public static readonly string SearchIPView = "LANBEREL.Services.Module.Views.SearchIPView";
        public static readonly string OrderedStatementsView = "LANBEREL.Services.Module.Views.OrderedStatementsView";
        public static readonly string PassReportingView = "LANBEREL.Services.Module.Views.PassReportingView";
        /// <summary>
        /// Filter and results views come in pairs, one pair for SearchView and one for
        /// SearchIPView.
        /// </summary>
        public static readonly string SearchFilterView = "LANBEREL.Services.Module.Views.SearchFilterView";
        public static readonly string SearchIPFilterView = "LANBEREL.Services.Module.Views.SearchIPFilterView";
        public static readonly string SearchResultsView = "LANBEREL.Services.Module.Views.SearchResultsView";
        public static readonly string SearchIPResultsView = "LANBEREL.Services.Module.Views.SearchIPResultsView";
        public static readonly string ContractorsCheckSettingsView = "LANBEREL.Services.Module.Views.ContractorsCheckSettingsView";
        /// <summary>
        /// Ordered-statements screen and its filter, alongside OrderedStatementsView above.
        /// </summary>
        public static readonly string MainOrderedStatementsView = "LANBEREL.Services.Module.Views.MainOrderedStatementsView";
        public static readonly string OrderedStatementsFilterView = "LANBEREL.Services.Module.Views.OrderedStatementsFilterView";
        /// <summary>
        /// Financial reporting search and its filter.
        /// </summary>
        public static readonly string FinancialReportingSearchView = "LANBEREL.Services.Module.Views.FinancialReportingSearchView";
        public static readonly string FinancialReportingSearchFilterView = "LANBEREL.Services.Module.Views.FinancialReportingSearchFilterView";
        /// <summary>
        /// Unlike the surrounding fields, these four are static but not readonly, so any code with
        /// access can reassign them at run time.
        /// </summary>
        public static string FinancialReportingListView = "LANBEREL.Services.Module.Views.FinancialReportingListView";
        public static string FinancialReportingListCollectionView = "LANBEREL.Services.Module.Views.FinancialReportingListCollectionView";
        public static string FinancialReportingListFilterView = "LANBEREL.Services.Module.Views.FinancialReportingListFilterView";
        public static string GetStatementWithSignView = "LANBEREL.Services.Module.Views.GetStatementWithSignView";
        /// <summary>
        /// Other services sections: contractor checks, private cabinets, and the request and
        /// received INN screens with their filter.
        /// </summary>
        public static readonly string ContractorsCheckResourcesView = "LANBEREL.Services.Module.Views.ContractorsCheckResourcesView";
        public static readonly string PrivateCabinetsView = "LANBEREL.Services.Module.Views.PrivateCabinetsView";
        public static readonly string RequestINNView = "LANBEREL.Services.Module.Views.RequestINNView";
        public static readonly string ReceivedINNView = "LANBEREL.Services.Module.Views.ReceivedINNView";
        public static readonly string ReceivedInnFilterView = "LANBEREL.Services.Module.Views.ReceivedInnFilterView";

        /// <summary>
        /// Views used as dialogs or parameter panels: certificate choice for Egrul, contractor
        /// Egrul and financial parameters, and financial request parameters.
        /// </summary>
        public static readonly string ChooseCertForEgrulView = "LANBEREL.Services.Module.Views.ChooseCertForEgrulView";
        public static readonly string ContractorEgrulParametersView = "LANBEREL.Services.Module.Views.ContractorEgrulParametersView";
        public static readonly string ContractorFinParametersView = "LANBEREL.Services.Module.Views.ContractorFinParametersView";
        public static readonly string FinRequestParametersView = "LANBEREL.Services.Module.Views.FinRequestParametersView";
    }
}
