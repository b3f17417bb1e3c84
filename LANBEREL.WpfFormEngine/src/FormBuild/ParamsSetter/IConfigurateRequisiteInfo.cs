using LANBEREL.Utility.Collections;

namespace LANBEREL.WpfFormEngine.FormBuild.ParamsSetter
{
    /// <summary>
    /// Обозначает реквизит, в котором
    /// можно произвести настройку.
    /// </summary>
    internal interface IConfigurateRequisiteInfo:IBaseRequisiteInfo
    {
        /// <summary>
        /// Configures the requisite from the catalog and returns the value setter.
        /// </summary>
        ISetValue Configurate(IParamsCatalog<object> catalog);
    }
}
