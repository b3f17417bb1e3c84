using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
	/// <summary>
	/// View model of the attachments list dialog. IsOnlyView disables editing.
	/// </summary>
	public interface IAttachmentsListViewModel
	  :
	  IViewModel,
	  INotifyPropertyChanged,
	  INotifyCanCloseChanged,
	  IWithCommandsViewModel
	{
		IEnumerable<IAttachmentAdapter> AttachmentsList { get; }

		bool IsOnlyView { get; }

        /// <summary>
        /// Признак возможности создания описи (отображения соответствующей кнопки)
        /// </summary>
        bool CanCreateInventory { get; }

        /// <summary>
        /// Диалог обмена данными между окнами.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Confirmation dialog request used by the list.
        /// </summary>
        UserDialogRequest ConfirmDialog {get;}
	}
}
