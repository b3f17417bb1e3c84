/*
 * Internal contract for a dialog where the user marks an exchange status as accepted or not and
 * types a comment. Both values have setters, so the view can write them back.
 */
using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    internal interface IChangeExchangeStatusViewModel : IViewModel, INotifyPropertyChanged, IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Признак принять
        /// </summary>
        bool IsAcceptedStatus { get; set; }
        /// <summary>
        /// Текст комментария
        /// </summary>
        string CommentText { get; set; }
    }
}
