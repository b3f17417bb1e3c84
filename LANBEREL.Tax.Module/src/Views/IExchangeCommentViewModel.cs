/*
 * Closable view model holding editable comment text and a read-only IsNewMode flag.
 */
using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
  public interface IExchangeCommentViewModel
    : IViewModel,
      INotifyPropertyChanged,
      INotifyCanCloseChanged,
      IWithCommandsViewModel
  {
    string CommentText { get; set; }

    bool IsNewMode { get; }
  }
}
