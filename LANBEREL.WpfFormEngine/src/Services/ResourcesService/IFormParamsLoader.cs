using LANBEREL.WpfFormEngine.FormBuild.ParamsSetter;

namespace LANBEREL.WpfFormEngine.Services.ResourcesService
{
    /// <summary>
    /// Загружает конфиг для параметров формы.
    /// </summary>
    internal interface IFormParamsLoader
    {
        /// <summary>
        /// Загружает конфиг для параметров формы.
        /// </summary>
        IRequisiteConfig LoadConfiguration();
    }
}
