/*
 * Contract for a closable Prism region view model for writing mail, with an edit flag and a close
 * confirmation dialog.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IWriteMailViewModel : IViewModel, IRegionMemberLifetime, 
        IConfirmNavigationRequest, INavigationAware, INotifyCanCloseChanged
    {
        #region props

        bool CanEdit { get; }

        #endregion

        #region Внешние контроллы

        /// <summary>
        /// Raised to let the user confirm closing.
        /// </summary>
        UserDialogRequest ConfirmCloseDialog { get; }

        #endregion
    }
}
