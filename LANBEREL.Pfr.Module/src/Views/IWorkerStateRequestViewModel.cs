/*
 * Contract for a closable view model that edits a request body with attachments and raises dialog,
 * error and close confirmation requests.
 */
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IWorkerStateRequestViewModel : IWithCommandsViewModel, IRegionMemberLifetime, 
        INotifyCanCloseChanged
    {
        #region Public

        string BodyText { get; set; }

        /// <summary>
        /// Read-only; tells the view whether BodyText and Attachments may be changed.
        /// </summary>
        bool CanEdit { get; }

        /// <summary>
        /// An ObservableCollection, so additions and removals reach the bound view.
        /// </summary>
        ObservableCollection<IDocumentInfo> Attachments { get; }

        #endregion

        #region External

        CanCloseUserDialogRequestt DialogRequest { get; }

        UserDialogRequest ErrorDialog { get; }

        UserDialogRequest ConfirmCloseDialog { get; }

        #endregion
    }
}
