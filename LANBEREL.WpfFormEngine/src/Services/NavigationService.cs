/*
 * Holds one process-wide NavigationService carrying the Prism region manager, the event aggregator
 * and a host content factory. Instance stays null until Registrate runs.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Services;

namespace LANBEREL.WpfFormEngine.Services
{
    class NavigationService
    {
        public IHostContentFactory DialogFactory { get; private set; }
        public IRegionManager RegionManager { get; private set; }
        public IEventAggregator EventAggrigator { get; set; }

        private NavigationService(IRegionManager regionManager, IHostContentFactory hostManager,  IEventAggregator eventAggrigator)
        {
            RegionManager = regionManager;
            DialogFactory = hostManager;
            EventAggrigator = eventAggrigator;
        }

        /// <summary>
        /// The constructor is private, so this is the only way to create the instance; a second
        /// call throws instead of replacing the registered one.
        /// </summary>
        public static void Registrate(IRegionManager regionManager, IHostContentFactory hostManager, IEventAggregator eventAggrigator)
        {
            if (Instance != null)
            {
                throw new System.Exception("DialogHostFactory уже зарегестрирован");
            }
            Instance = new NavigationService(regionManager, hostManager, eventAggrigator);
        }

        public static NavigationService Instance { get; private set; }
    }
}
