/*
 * Lists report parameters, each tied by StringValue to a text key; numbers 0 to 5 are fixed
 * explicitly, so reordering members keeps them.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.CalviNia.FormInfrastructure.Enums
{
    public enum CalviNiaReportParams
    {
        [StringValue("InnNP")]
        INN_NP = 0,
        [StringValue("KppNP")]
        KPP_NP = 1,
        [StringValue("FormCode")]
        FormCode = 2,
        [StringValue("FormVersion")]
        FormVersion = 3,
        [StringValue("ReportingYear")]
        ReportingYear = 4,
        [StringValue("ReportingPeriod")]
        ReportingPeriod = 5
    }
}
