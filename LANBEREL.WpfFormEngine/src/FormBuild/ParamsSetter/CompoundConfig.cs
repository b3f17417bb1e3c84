/*
 * Joins several requisite configurations into one. Each member concatenates the results of the
 * added configurations, in the order they were added.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Collections;

namespace LANBEREL.WpfFormEngine.FormBuild.ParamsSetter
{
    /// <summary>
    /// Конфигурация параметров, составленная из нескольких конфигураций; элементы отдаются в
    /// порядке добавления конфигураций.
    /// </summary>
    internal class CompoundConfig : IRequisiteConfig
    {
        /// <summary>
        /// Duplicates are kept, so a configuration added twice yields its items twice.
        /// </summary>
        private readonly List<IRequisiteConfig> _configs = new List<IRequisiteConfig>();

        public void Add(IRequisiteConfig config)
        {
            _configs.Add(config);
        }

        public IEnumerable<IRequisiteInfo> InfoItems
        {
            // The sequence is built lazily, so configurations added after it was obtained still
            // appear when it is enumerated.
            get { return _configs.SelectMany(c => c.InfoItems); }
        }

        public IEnumerable<IConfigurateRequisiteInfo> ConfigurateItems
        {
            get { return _configs.SelectMany(c => c.ConfigurateItems); }
        }

        public IEnumerable<IRequisiteInfo> GetInfoForCatalog(IParamsCatalog<object> catalog)
        {
            // The same catalog is passed to every configuration.
            return _configs.SelectMany(c => c.GetInfoForCatalog(catalog));
        }
    }
}
