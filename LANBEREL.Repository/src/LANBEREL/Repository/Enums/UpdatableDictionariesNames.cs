/*
 * String constants holding XML file names for two updatable dictionaries.
 */
namespace LANBEREL.Repository.Enums
{
    public abstract class UpdatableDictionariesNames
    {
        public const string SonoCodes = "SONO.xml";
        public const string ReportingPeriods = "DocPeriod.xml";
    }
}
