using LANBEREL.Utility.Collections;

namespace LANBEREL.CalviNia.Module
{
    ///<summary>
    /// Окружение модуля
    ///</summary>
    public interface ICalviNiaModuleEnvironment : IParamsCatalog<ModuleEnvironmentParams>
    {
    }
}
