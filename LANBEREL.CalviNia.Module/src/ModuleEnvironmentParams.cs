/*
 * Keys for values kept in the module environment; ReportingCompany is 0.
 */
namespace LANBEREL.CalviNia.Module
{
    public enum ModuleEnvironmentParams
    {
        ReportingCompany = 0,
    }
}
