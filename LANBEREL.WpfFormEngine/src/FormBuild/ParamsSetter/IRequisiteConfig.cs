using System.Collections.Generic;
using LANBEREL.Utility.Collections;

namespace LANBEREL.WpfFormEngine.FormBuild.ParamsSetter
{
    /// <summary>
    /// Обозначает конфигурацию для
    /// реквизитов.
    /// </summary>
    internal interface IRequisiteConfig
    {
        /// <summary>
        /// Массив всех информация по реквизитам.
        /// </summary>
        IEnumerable<IRequisiteInfo> InfoItems { get; }
        /// <summary>
        /// Requisites that need configuration before values are set.
        /// </summary>
        IEnumerable<IConfigurateRequisiteInfo> ConfigurateItems { get; }


        /// <summary>
        /// Returns the requisite info that applies to the given catalog.
        /// </summary>
        IEnumerable<IRequisiteInfo> GetInfoForCatalog(IParamsCatalog<object> catalog); 


    }
}
