using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Modularity;

namespace LANBEREL.Infrastructure.Interface.Modules
{
    /// <summary>
    /// Module catalog that keeps, for every module, a load info under a display name; a module
    /// finds its load info by its type name, the name the catalog gives it.
    /// </summary>
    public class ModuleCatalogWithLoadInfo : ModuleCatalog
    {
        private readonly Dictionary<string, IModuleLoadInfo> _loadInfos = new Dictionary<string, IModuleLoadInfo>();
        private readonly List<IModuleLoadInfo> _allLoadInfos = new List<IModuleLoadInfo>();

        /// <summary>
        /// Load infos of all modules, in the order they were added.
        /// </summary>
        public IEnumerable<IModuleLoadInfo> AllLoadInfos
        {
            get { return _allLoadInfos; }
        }

        /// <summary>
        /// Adds the module of type <paramref name="moduleType"/> shown as <paramref name="name"/>.
        /// </summary>
        public ModuleCatalogWithLoadInfo AddModule(Type moduleType, string name)
        {
            return AddModule(moduleType, name, new string[0]);
        }

        /// <summary>
        /// Adds the module of type <paramref name="moduleType"/> shown as <paramref name="name"/>;
        /// <paramref name="dependsOn"/> names other modules by their type names.
        /// </summary>
        public ModuleCatalogWithLoadInfo AddModule(Type moduleType, string name, string[] dependsOn)
        {
            AddModule(moduleType, dependsOn);
            var loadInfo = new ModuleLoadInfo(name);
            // Only a business module reports its own state; a plain module is done once initialized.
            if (!typeof(BusinessModule).IsAssignableFrom(moduleType))
                loadInfo.State = ModuleState.Complete;
            _loadInfos[moduleType.Name] = loadInfo;
            _allLoadInfos.Add(loadInfo);
            return this;
        }

        /// <summary>
        /// The load info of the module named <paramref name="moduleName"/> (its type name), or
        /// null when the module was added without one.
        /// </summary>
        public IModuleLoadInfo GetLoadInfo(string moduleName)
        {
            IModuleLoadInfo loadInfo;
            return _loadInfos.TryGetValue(moduleName, out loadInfo) ? loadInfo : null;
        }
    }
}
