using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Collections.Concrete;

namespace LANBEREL.Fsgs.Module
{
    public class FsgsModuleEnvironment : ParamsCatalog<ModuleEnvironmentParams>, IFsgsModuleEnvironment
    {
        public FsgsModuleEnvironment()
            : base() { }
    }
}
