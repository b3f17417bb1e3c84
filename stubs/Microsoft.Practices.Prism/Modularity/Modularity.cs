// Replacement for Prism 4 (Microsoft.Practices.Prism.Modularity), which no registry here serves:
// the modules of the application, their catalog, and their initialization in the order of their
// dependencies.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    /// <summary>
    /// Declares a module's name and whether it is loaded only on demand.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }

        public bool OnDemand { get; set; }
    }

    public class ModuleInfo
    {
        public ModuleInfo()
        {
            DependsOn = new Collection<string>();
        }

        public ModuleInfo(string name, string type, params string[] dependsOn)
            : this()
        {
            ModuleName = name;
            ModuleType = type;
            foreach (var dependency in dependsOn ?? new string[0])
            {
                DependsOn.Add(dependency);
            }
        }

        public string ModuleName { get; set; }

        /// <summary>
        /// Assembly-qualified name of the module's type.
        /// </summary>
        public string ModuleType { get; set; }

        /// <summary>
        /// Names of the modules to initialize before this one.
        /// </summary>
        public Collection<string> DependsOn { get; set; }
    }

    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }

        void AddModule(ModuleInfo moduleInfo);
    }

    public class ModuleCatalog : IModuleCatalog
    {
        private readonly List<ModuleInfo> _modules = new List<ModuleInfo>();

        public IEnumerable<ModuleInfo> Modules
        {
            get { return _modules; }
        }

        public virtual void AddModule(ModuleInfo moduleInfo)
        {
            _modules.Add(moduleInfo);
        }

        /// <summary>
        /// Adds the module of type <paramref name="moduleType"/>, named by the type's name;
        /// <paramref name="dependsOn"/> names other modules the same way.
        /// </summary>
        public ModuleCatalog AddModule(Type moduleType, params string[] dependsOn)
        {
            AddModule(new ModuleInfo(moduleType.Name, moduleType.AssemblyQualifiedName, dependsOn));
            return this;
        }
    }

    public interface IModuleInitializer
    {
        void Initialize(ModuleInfo moduleInfo);
    }

    /// <summary>
    /// Makes the module through the service locator, so that its constructor gets its
    /// dependencies, and initializes it; a failure is logged and thrown on.
    /// </summary>
    public class ModuleInitializer : IModuleInitializer
    {
        private readonly IServiceLocator _serviceLocator;
        private readonly ILoggerFacade _loggerFacade;

        public ModuleInitializer(IServiceLocator serviceLocator, ILoggerFacade loggerFacade)
        {
            _serviceLocator = serviceLocator;
            _loggerFacade = loggerFacade;
        }

        public void Initialize(ModuleInfo moduleInfo)
        {
            try
            {
                var module = (IModule)_serviceLocator.GetInstance(Type.GetType(moduleInfo.ModuleType, true));
                module.Initialize();
            }
            catch (Exception ex)
            {
                _loggerFacade.Log("Module " + moduleInfo.ModuleName + " failed to initialize: " + ex, Category.Exception, Priority.High);
                throw;
            }
        }
    }

    public interface IModuleManager
    {
        void Run();
    }

    /// <summary>
    /// Initializes every module of the catalog once all the modules it depends on are; in the
    /// catalog's order otherwise.
    /// </summary>
    public class ModuleManager : IModuleManager
    {
        private readonly IModuleInitializer _moduleInitializer;
        private readonly IModuleCatalog _moduleCatalog;
        private readonly ILoggerFacade _loggerFacade;

        public ModuleManager(IModuleInitializer moduleInitializer, IModuleCatalog moduleCatalog, ILoggerFacade loggerFacade)
        {
            _moduleInitializer = moduleInitializer;
            _moduleCatalog = moduleCatalog;
            _loggerFacade = loggerFacade;
        }

        public void Run()
        {
            var pending = _moduleCatalog.Modules.ToList();
            var initialized = new HashSet<string>();
            while (pending.Count > 0)
            {
                var next = pending.FirstOrDefault(m => m.DependsOn.All(initialized.Contains));
                if (next == null)
                {
                    throw new InvalidOperationException("Modules " + string.Join(", ", pending.Select(m => m.ModuleName))
                        + " depend on modules that are missing or that depend on them.");
                }

                _loggerFacade.Log("Initializing module " + next.ModuleName, Category.Debug, Priority.Low);
                _moduleInitializer.Initialize(next);
                initialized.Add(next.ModuleName);
                pending.Remove(next);
            }
        }
    }
}
