/*
 * Closable view model holding a nullable DocumentAcceptState, so it can hold no state. It also
 * carries comment text and flags for new mode and for changing to specification.
 */
using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.Module.Views
{
	public interface IChangeExchangeStatusViewModel
	  :
	  IViewModel,
	  INotifyPropertyChanged,
	  INotifyCanCloseChanged,
	  IWithCommandsViewModel
	{
		DocumentAcceptState? ChangedStatus { get; set; }
		string CommentText { get; set; }
        bool IsNewMode { get; set; }
        bool CanChangeToSpecification { get; set; }
	}
}
