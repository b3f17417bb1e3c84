/*
 * Adds this module's document filter region name to the shared region names.
 */
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.CalviNia.Module.Constants
{
    public class CalviNiaRegionsNames : RegionsNames
    {
        public const string CALVINIA_DOCUMENTS_FILTER_REGION = "calvinia:DocumentFilterRegion";
    }
}
