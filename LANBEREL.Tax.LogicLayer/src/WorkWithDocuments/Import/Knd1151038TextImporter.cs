/*
 * Converts the period read from a text declaration into a single period code. The period type
 * picks the rule. A monthly type returns the raw value unchanged, and a quarterly type maps the
 * old codes 01–04 to 21–24. The half-year, nine-month and year types return the fixed codes 31, 33
 * and 34 and ignore the period value. Any other type, or a quarter code outside 01–04, throws.
 */
using System;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Utility.Services;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    class Knd1151038TextImporter : TextTaxFileImporter
    {
        /// <summary>
        /// Period type values as read from the PeriodType parameter.
        /// </summary>
        private const string MONTH_PERIOD_TYPE = "1";
        private const string QUARTER_PERIOD_TYPE = "3";
        private const string HALFYEAR_PERIOD_TYPE = "6";
        private const string NINEMONTH_PERIOD_TYPE = "9";
        private const string YEAR_PERIOD_TYPE = "0";

        /// <summary>
        /// Quarter numbers as they appear in the Period parameter of quarterly declarations.
        /// </summary>
        private const string FIRST_QUARTER_OLD_PERIOD_CODE = "01";
        private const string SECOND_QUARTER_OLD_PERIOD_CODE = "02";
        private const string THIRD_QUARTER_OLD_PERIOD_CODE = "03";
        private const string FOUR_QUARTER_OLD_PERIOD_CODE = "04";

        /// <summary>
        /// Quarter codes returned for the old quarter numbers, in the same order.
        /// </summary>
        private const string FIRST_QUARTER_NEW_PERIOD_CODE = "21";
        private const string SECOND_QUARTER_NEW_PERIOD_CODE = "22";
        private const string THIRD_QUARTER_NEW_PERIOD_CODE = "23";
        private const string FOUR_QUARTER_NEW_PERIOD_CODE = "24";

        /// <summary>
        /// Fixed codes for the longer periods; the period value is not consulted for them.
        /// </summary>
        private const string HALFYEAR_NEW_PERIOD_CODE = "31";
        private const string NINEMONTH_NEW_PERIOD_CODE = "33";
        private const string YEAR_NEW_PERIOD_CODE = "34";


        public Knd1151038TextImporter(ITaxDalFacade dalFacade, ITaxUoWService uowService,
            ISearchParamEngineService searchService, IDocumentInfoFactory formFacade, IFileNameTransformsFactory fileNameTransforms, IWindowsIdentifyService windowsIdentifyService)
            : base(dalFacade, uowService, searchService, formFacade, fileNameTransforms, windowsIdentifyService)
        { }

        protected override string GetDeclarationPeriod()
        {
            var periodValue = (string)_searchService.GetParamValue(ImportedDocument.Content, TaxParamNames.Period);
            var periodType = (string)_searchService.GetParamValue(ImportedDocument.Content, TaxParamNames.PeriodType);

            // Matching is exact string comparison. A null or unknown type falls to the default
            // branch and throws.
            switch (periodType)
            {
                case MONTH_PERIOD_TYPE:
                    // Monthly values are returned as read, without any check.
                    return periodValue;
                case QUARTER_PERIOD_TYPE:
                    // For example, "02" becomes "22". A value without the leading zero, such as
                    // "2", hits the default branch and throws.
                    switch (periodValue)
                    {
                        case FIRST_QUARTER_OLD_PERIOD_CODE:
                            return FIRST_QUARTER_NEW_PERIOD_CODE;

                        case SECOND_QUARTER_OLD_PERIOD_CODE:
                            return SECOND_QUARTER_NEW_PERIOD_CODE;

                        case THIRD_QUARTER_OLD_PERIOD_CODE:
                            return THIRD_QUARTER_NEW_PERIOD_CODE;

                        case FOUR_QUARTER_OLD_PERIOD_CODE:
                            return FOUR_QUARTER_NEW_PERIOD_CODE;

                        default:
                            throw new Exception(string.Format("Некорректный номер квартала {0}", periodValue));
                    }
                case HALFYEAR_PERIOD_TYPE:
                    return HALFYEAR_NEW_PERIOD_CODE;

                case NINEMONTH_PERIOD_TYPE:
                    return NINEMONTH_NEW_PERIOD_CODE;

                case YEAR_PERIOD_TYPE:
                    return YEAR_NEW_PERIOD_CODE;

                default:
                    throw new Exception(string.Format("Неизвестный тип периода {0}", periodType));
            }
        }
    }
}
