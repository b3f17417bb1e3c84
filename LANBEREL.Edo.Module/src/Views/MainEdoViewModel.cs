/*
 * Declares an empty view model for the main view that asks its region to keep it alive.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
	public class MainEdoViewModel : WithCommandsViewModel, IMainEdoViewModel, IRegionMemberLifetime
	{
		public MainEdoViewModel()
		{
		}
		public bool KeepAlive
		{
			get { return true; }
		}
	}
}
