using LANBEREL.Utility.Collections;
using LANBEREL.Pribevio.Module.Constants;

namespace LANBEREL.Pribevio.Module
{
    ///<summary>
    /// Окружение модуля
    ///</summary>
    public interface IPribevioModuleEnvironment : IParamsCatalog<ModuleEnvironmentParams>
    {
    }
}
