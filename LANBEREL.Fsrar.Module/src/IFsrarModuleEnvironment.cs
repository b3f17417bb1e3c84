using LANBEREL.Utility.Collections;

namespace LANBEREL.Fsrar.Module
{
    ///<summary>
    /// Окружение модуля
    ///</summary>
    public interface IFsrarModuleEnvironment : IParamsCatalog<ModuleEnvironmentParams>
    {
    }
}
