using LANBEREL.Tax.Module.Constants;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Tax.Module
{
    ///<summary>
    /// Окружение модуля
    ///</summary>
    public interface ITaxModuleEnvironment : IParamsCatalog<ModuleEnvironmentParams>
    {
    }
}
