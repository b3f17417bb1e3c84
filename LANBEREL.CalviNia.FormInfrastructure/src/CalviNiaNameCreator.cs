/*
 * Builds a workbook file name from a year and a period pulled from a parameter catalog; when
 * either value is missing the result is an empty string.
 */
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CalviNia.FormInfrastructure
{
    public class CalviNiaNameCreator : IFormNameCreator
    {
        public string CreateFormName(IParamsCatalog<FormNameCreateParams> paramsCatalog) {
            // The reporting year wins; the provider year is read only when the reporting lookup
            // gives null.
            object yearValue = paramsCatalog.GetParameter(FormNameCreateParams.ReportingYear) ?? paramsCatalog.GetParameter(FormNameCreateParams.ProviderYear);
            object periodValue = paramsCatalog.GetParameter(FormNameCreateParams.ReportingPeriod) ?? paramsCatalog.GetParameter(FormNameCreateParams.CharsPeriod);

            if (yearValue != null && periodValue != null) {
                string year = System.Convert.ToString(yearValue);
                string reportingPeriod = System.Convert.ToString(periodValue);
                // A one-character period gets a leading zero, so 3 becomes 03 while 12 stays 12.
                reportingPeriod = !reportingPeriod.IsNullEmpty() && reportingPeriod.Length == 1
                                      ? "0" + reportingPeriod
                                      : reportingPeriod;
                // Year 2018 with period 3 yields Form1_2018_03.xlsx.
                return string.Format("Form1_{0:0000}_{1}.xlsx", year, reportingPeriod);
            }
            return string.Empty;
        }

    }
}
