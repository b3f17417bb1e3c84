/*
 * Document module kinds, each tagged with a StringValue name and an index.
 */
using LANBEREL.Utility.Reflection;


namespace LANBEREL.Edo.FormInfrastructure.Enums
{
    public enum DocumentModuleType : int
    {
        [StringValue("EDODocument", 0)]
        EDODocument = 0,
        
    }
}
