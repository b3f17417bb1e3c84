using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Pfr.Module
{
    /// <summary>
    /// Класс, содержащий настройки модуля.
    /// </summary>
    public class PfrModuleEnvironment : ParamsCatalog<ModuleEnvironmentParams>, IPfrModuleEnvironment
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public PfrModuleEnvironment()
        {
        }
    }
}
