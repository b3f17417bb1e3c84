using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Fsgs.Module
{
    ///<summary>
    /// Окружение модуля
    ///</summary>
    public interface IFsgsModuleEnvironment : IParamsCatalog<ModuleEnvironmentParams>
    {
    }
}
