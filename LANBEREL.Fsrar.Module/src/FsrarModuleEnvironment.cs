/*
 * Inherits everything from ParamsCatalog over ModuleEnvironmentParams and adds no members.
 */
using LANBEREL.Utility.Collections;

namespace LANBEREL.Fsrar.Module
{
    public class FsrarModuleEnvironment : ParamsCatalog<ModuleEnvironmentParams>, IFsrarModuleEnvironment
    {
    }
}
