/*
 * View model for choosing a letter type. Its single command resets the letter creation region to
 * the letter parameters view, and it accepts every navigation request.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
	public class PFRLetterTypeViewModel : WithCommandsViewModel, IPFRLetterTypeViewModel
	{
		private IRegionManager _regionManager;

		public PFRLetterTypeViewModel(IRegionManager regionManager)
		{
			_regionManager = regionManager;

			ConfigureCommands();
		}

		/// <summary>
		/// Returning true asks Prism to keep this instance in its region when it is deactivated, so
		/// the same object is reused on later visits.
		/// </summary>
		public bool KeepAlive { get { return true; } }

		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
			continuationCallback(true);
		}

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
		}


		private void ConfigureCommands()
		{
			_commands["SetLetterTypeCommand"] = new DelegateCommand(HandleSetReportTypeCommand);
		}

		private void HandleSetReportTypeCommand()
		{
			// Clearing first removes whatever view the region currently holds before the
			// parameters view is requested.
			_regionManager.ClearRegion("inf:LetterCreationRegion");
			_regionManager.RequestNavigate("inf:LetterCreationRegion", Constants.ViewNames.PfrLetterParamsView);
		}
	}
}
