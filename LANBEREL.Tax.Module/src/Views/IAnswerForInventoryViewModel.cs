/*
 * View model with change notification and commands that exposes the inventory answer data as
 * read-only.
 */
using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.Module.Views
{
	public interface IAnswerForInventoryViewModel :
		IViewModel, INotifyPropertyChanged, IWithCommandsViewModel
	{
        IDataAnswerForInventory Data { get; }
	}
}
