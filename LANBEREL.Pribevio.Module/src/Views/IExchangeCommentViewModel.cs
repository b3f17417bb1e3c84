/*
 * Closable dialog contract with editable comment text; IsNewMode is read-only here, unlike the
 * status dialog.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    public interface IExchangeCommentViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        string CommentText { get; set; }
        bool IsNewMode { get; }
    }
}
