using LANBEREL.Utility.Collections;

namespace LANBEREL.Talrefen.Module
{
    ///<summary>
    /// Окружение модуля
    ///</summary>
    public interface ITalrefenModuleEnvironment : IParamsCatalog<ModuleEnvironmentParams>
    {
    }
}
