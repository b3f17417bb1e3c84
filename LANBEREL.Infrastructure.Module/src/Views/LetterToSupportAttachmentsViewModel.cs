/*
 * Keeps the list of files to attach to a support letter. Add picks files through an open-file
 * dialog, and Remove drops one. Save passes the list to AttachmentsListSaveFunction, while Close
 * skips that call; both mark the dialog closable. Errors from adding are reported through
 * ErrorDialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Список файлов, прикладываемых к письму в поддержку. Изменения отдаются вызывающему только
	/// по сохранению. Файл, уже стоящий в списке, второй раз не добавляется.
	/// </summary>
	public class LetterToSupportAttachmentsViewModel : WithCommandsViewModel, ILetterToSupportAttachmentsViewModel
	{
		private ObservableCollection<FileInfo> _attachmentsList = new ObservableCollection<FileInfo>();
		private bool _canCloseDialog;

		public LetterToSupportAttachmentsViewModel()
		{
			ErrorDialog = new UserDialogRequest();
			InfoDialog = new UserDialogRequest();

			Commands["AddCommand"] = new DelegateCommand(HandleAdd);
			Commands["RemoveCommand"] = new DelegateCommand<FileInfo>(file =>
			{
				// A null parameter is ignored.
				if (file != null)
				{
					AttachmentsList.Remove(file);
				}
			});
			Commands["SaveCommand"] = new DelegateCommand(() =>
			{
				if (AttachmentsListSaveFunction != null)
				{
					// The callback receives the live collection itself, not a copy.
					AttachmentsListSaveFunction(AttachmentsList);
				}
				CanCloseDialog = true;
			});
			Commands["CloseCommand"] = new DelegateCommand(() => CanCloseDialog = true);
		}

		public ObservableCollection<FileInfo> AttachmentsList
		{
			get { return _attachmentsList; }
			set
			{
				// Null is replaced with an empty collection, so the commands never meet a null
				// list.
				_attachmentsList = value ?? new ObservableCollection<FileInfo>();
				RaisePropertyChanged(() => AttachmentsList);
			}
		}

		public Action<IEnumerable<FileInfo>> AttachmentsListSaveFunction { get; set; }

		public UserDialogRequest ErrorDialog { get; private set; }

		public UserDialogRequest InfoDialog { get; private set; }

		public bool CanCloseDialog
		{
			get { return _canCloseDialog; }
			private set
			{
				_canCloseDialog = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		private void HandleAdd()
		{
			var dialog = new Microsoft.Win32.OpenFileDialog { Multiselect = true };
			// ShowDialog returns a nullable bool; anything but true, including a cancelled dialog,
			// adds nothing.
			if (dialog.ShowDialog() != true)
			{
				return;
			}
			foreach (var fileName in dialog.FileNames)
			{
				// Full paths are compared case-insensitively. The list grows inside this loop, so
				// each file is also checked against files added earlier in the same pick.
				if (AttachmentsList.Any(file => string.Equals(file.FullName, fileName, StringComparison.OrdinalIgnoreCase)))
				{
					ErrorDialog.Raise(string.Format(Text.ErrLetterToSupport_AttachmentAlredyAdded, Path.GetFileName(fileName)));
					continue;
				}
				// FileInfo can throw for a bad path; the message is shown and the remaining files
				// are still processed.
				try
				{
					AttachmentsList.Add(new FileInfo(fileName));
				}
				catch (Exception ex)
				{
					ErrorDialog.Raise(ex.Message);
				}
			}
		}
	}
}
