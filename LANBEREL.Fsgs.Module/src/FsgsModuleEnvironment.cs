/*
 * Serves as the FSGS module environment, a parameter catalog keyed by ModuleEnvironmentParams that
 * adds nothing to its base catalog.
 */
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Fsgs.Module
{
    public class FsgsModuleEnvironment : ParamsCatalog<ModuleEnvironmentParams>, IFsgsModuleEnvironment
    {
        public FsgsModuleEnvironment()
            : base() { }
    }
}
