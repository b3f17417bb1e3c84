/*
 * Contract for a closable view model that edits a comment text, with a read-only IsNewMode flag
 * that only the implementation can change.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsExchangeCommentViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        string CommentText { get; set; }
        bool IsNewMode { get; }
    }
}
