using LANBEREL.Utility.Collections;

namespace LANBEREL.Talrefen.Module
{
    ///<summary>
    /// Реализация окружения модуля
    ///</summary>
    public class TalrefenModuleEnvironment : ParamsCatalog<ModuleEnvironmentParams>, ITalrefenModuleEnvironment
    {
    }
}
