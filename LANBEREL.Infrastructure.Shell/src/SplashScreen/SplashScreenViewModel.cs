/*
 * Supplies the splash window's data: its own region manager and a title built from the product
 * name and version.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Shell.SplashScreen
{
    public class SplashScreenViewModel : BaseViewModel, ISplashScreenViewModel
    {
        private IVariableResources _variableResources;

        public SplashScreenViewModel(IVariableResources variableResources, IRegionManager regionManager)
        {
            _variableResources = variableResources;

            RegionManager = regionManager;
        }

        #region ISplashScreenViewModel implementation
		
		public IRegionManager RegionManager { get; private set; }

		public string Title
		{
		    // Built on each read and joined with one space; for name "App" and version "2.1" the
		    // title is "App 2.1".
		    get { return string.Format("{0} {1}", _variableResources.ProductName, _variableResources.ProductVersion); }
		}
		
		#endregion ISplashScreenViewModel implementation
    }
}
