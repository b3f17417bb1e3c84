/*
 * Exposes SetLetterTypeCommand through the _commands table; running it empties
 * inf:LetterCreationRegion and navigates that region to FsgsLetterParamsView. Navigation requests
 * to this view are always confirmed, and KeepAlive always returns true.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// First step of letter creation: choosing a type moves the letter region on to the parameters
    /// screen.
    /// </summary>
    public class FsgsLetterTypeViewModel : WithCommandsViewModel, IFsgsLetterTypeViewModel
    {
        private readonly IRegionManager _regionManager;

        public FsgsLetterTypeViewModel(IRegionManager regionManager)
        {
            _regionManager = regionManager;

            _commands["SetLetterTypeCommand"] = new DelegateCommand(HandleSetLetterTypeCommand);
        }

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

        /// <summary>
        /// Clearing comes before the navigation request for the same region. The command takes no
        /// argument, so this handler passes no letter type on.
        /// </summary>
        private void HandleSetLetterTypeCommand()
        {
            _regionManager.ClearRegion("inf:LetterCreationRegion");
            _regionManager.RequestNavigate("inf:LetterCreationRegion", ViewNames.FsgsLetterParamsView);
        }
    }
}
