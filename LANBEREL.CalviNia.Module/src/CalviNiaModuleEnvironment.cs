/*
 * Inherits all of its behaviour from ParamsCatalog over ModuleEnvironmentParams and adds nothing
 * of its own.
 */
namespace LANBEREL.CalviNia.Module
{
    using LANBEREL.Utility.Collections;

    public class CalviNiaModuleEnvironment : ParamsCatalog<ModuleEnvironmentParams>, ICalviNiaModuleEnvironment
    {
    }
}
