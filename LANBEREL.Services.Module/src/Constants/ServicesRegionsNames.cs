using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Services.Module.Constants
{
    /// <summary>
    /// Region name values must match those used in the XAML region declarations; a mismatch leaves
    /// the view unplaced.
    /// </summary>
    public class ServicesRegionsNames : RegionsNames
    {
        /// <summary>
        /// Region for the filter panel of the organisation statement search.
        /// </summary>
        public const string SERVICES_SEARCH_FILTER_REGION = "services:SearchFilterRegion";
        // Регион для панели фильтров запроса на получение выписки ЕГРЮЛ/ЕГРИП по ИП.
        public const string SERVICES_SEARCH_IP_FILTER_REGION = "services:SearchIPFilterRegion";
        /// <summary>
        /// Region where search results are shown; views are navigated into it by name.
        /// </summary>
        public const string SERVICES_SEARCH_RESULT_REGION = "services:SearchResultRegion";

        //регион фильтра статистики заказаннах выписок (правый список)
        public const string SERVICES_ORDERED_STATEMENTS_FILTER = "services:OrderedStatementsFilterRegion";
        //список статистики заказаннах выписок (правый список)
        public const string SERVICES_ORDERED_STATEMENTS_LIST = "services:OrderedStatementsListRegion";
        /// <summary>
        /// Регион для панели фильтров поиска/запроса бухгалтерской отчетности.
        /// </summary>
        public const string SERVICES_FINANCIAL_SEARCH_FILTER_REGION = "services:FinancialSearchFilterRegion";
        /// <summary>
        /// Регион для содержимого страницы поиска/запроса бухгалтерской отчетности.
        /// </summary>
        public const string SERVICES_FINANCIAL_SEARCH_RESULT_REGION = "services:FinancialSearchResultRegion";
        /// <summary>
        /// Регион для панели фильтра списка принятой бухгалтерской отчетности.
        /// </summary>
        public const string SERVICES_FINANCIAL_REPORTING_LIST_FILTER = "services:FinancialListFilterRegion";
        /// <summary>
        /// Регион для содержимого страницы списка принятой бухгалтерской отчетности.
        /// </summary>
        public const string SERVICES_FINANCIAL_REPORTING_LIST = "services:FinancialListRegion";

        /// <summary>
        ///  Регион фильтров запроса перечня принятых ИНН из ФНС
        /// </summary>
        public const string SERVICES_RECEIVED_INN_LIST_FILTER = "services:ReceivedInnFilterRegion";
    }
}
