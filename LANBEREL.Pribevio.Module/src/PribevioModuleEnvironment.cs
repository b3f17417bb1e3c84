/*
 * Module environment as a parameter catalog keyed by ModuleEnvironmentParams; everything it does
 * is inherited from ParamsCatalog.
 */
using LANBEREL.Utility.Collections;
using LANBEREL.Pribevio.Module.Constants;

namespace LANBEREL.Pribevio.Module
{
    public class PribevioModuleEnvironment : ParamsCatalog<ModuleEnvironmentParams>, IPribevioModuleEnvironment
    {
    }
}
