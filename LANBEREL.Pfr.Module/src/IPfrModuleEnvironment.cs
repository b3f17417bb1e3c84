using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Pfr.Module
{
    /// <summary>
    /// Настройки модуля ПФР.
    /// </summary>
    public interface IPfrModuleEnvironment : IParamsCatalog<ModuleEnvironmentParams>
    {
    }
}
