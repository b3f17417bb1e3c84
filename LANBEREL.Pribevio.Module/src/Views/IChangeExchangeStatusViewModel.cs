/*
 * Contract for a closable dialog choosing an exchange status, nullable so no choice can be made,
 * with comment text and mode flags.
 */
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
	public interface IChangeExchangeStatusViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        DocumentExchangeStatus? ChangedStatus { get; set; }
        string CommentText { get; set; }
        bool IsNewMode { get; set; }
        bool CanChangeToSpecification { get; set; }
    }

}
