using System;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;

namespace LANBEREL.Infrastructure.Interface.Modules
{
    /// <summary>
    /// Base of the program's modules. A module that may not run is skipped; otherwise it
    /// registers its parts (InnerInitialize) and reports its state to its load info in the module
    /// catalog (a <see cref="ModuleCatalogWithLoadInfo"/>), by default on a thread of its own. AfterLoad
    /// runs once every module has loaded, through the load info's AfterLoadAction. A module
    /// without load info has nobody following it: it runs on the caller's thread, and AfterLoad
    /// right after InnerInitialize.
    /// </summary>
    public abstract partial class BusinessModule : IModule
    {
        protected readonly IUnityContainer _container;

        private IModuleLoadInfo _loadInfo;

        protected BusinessModule(IUnityContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Whether the module may run (licence, settings...).
        /// </summary>
        protected abstract bool CanRunModule();

        /// <summary>
        /// Registers the module's parts in the container.
        /// </summary>
        protected abstract void InnerInitialize();

        /// <summary>
        /// Work that needs the other modules loaded (views in shared regions, subscriptions).
        /// </summary>
        protected virtual void AfterLoad()
        {
        }

        /// <summary>
        /// Shows the step of the module's loading in its load info, if it has one.
        /// </summary>
        protected void ReportProgress(string progress)
        {
            if (_loadInfo != null)
            {
                _loadInfo.ReportProgress(progress);
            }
        }

        /// <summary>
        /// Whether InnerInitialize runs on a thread of its own instead of the caller's.
        /// </summary>
        protected virtual bool UseSeparateThread
        {
            get { return true; }
        }

        public void Initialize()
        {
            var catalog = _container.IsRegistered(typeof(IModuleCatalog), null)
                ? _container.Resolve<IModuleCatalog>() as ModuleCatalogWithLoadInfo
                : null;
            var loadInfo = _loadInfo = catalog != null ? catalog.GetLoadInfo(GetType().Name) : null;

            if (!CanRunModule())
            {
                if (loadInfo != null)
                {
                    loadInfo.State = ModuleState.Disabled;
                }
                return;
            }

            Action initialize = () =>
            {
                try
                {
                    InnerInitialize();
                    if (loadInfo == null)
                    {
                        AfterLoad();
                        return;
                    }
                    loadInfo.AfterLoadAction = AfterLoad;
                    loadInfo.State = ModuleState.Complete;
                }
                catch (Exception ex)
                {
                    if (loadInfo == null)
                    {
                        throw;
                    }
                    loadInfo.Exception = ex;
                    loadInfo.State = ModuleState.Error;
                }
            };

            if (loadInfo != null)
            {
                loadInfo.State = ModuleState.Loading;
            }

            if (UseSeparateThread && loadInfo != null)
            {
                Task.Factory.StartNew(initialize, TaskCreationOptions.LongRunning);
            }
            else
            {
                initialize();
            }
        }
    }
}
