/*
 * View model for a dialog that attaches files of chosen attachment types to a document. Configure
 * must run first: it stores the document, a continuation action and the allowed types, then
 * rebuilds the command set with one pick command per allowed type plus a close command. A pick
 * command gets a file through the file-opening function and checks its extension against the
 * permitted content types. It then either copies the file into a new attachment and runs the
 * continuation, or raises ConfirmDialog. CanCloseDialog is the signal that the dialog should
 * close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Tax.Module.Views
{
	using TORDALOR.Utility.Misc;

	internal class Knd042AttachmentsViewModel : WithCommandsViewModel, IKnd042AttachmentsViewModel
	{

		private IContentTypeService _contentTypeService;

		private bool _canCloseDialog;

		private IDocument _document;

		private Action _continuation;

		/// <summary>
		/// Returns the opened stream and full path of the chosen file, or null when the user
		/// cancels.
		/// </summary>
		private Func<ContentType[], Tuple<Stream, string>> _openFileFunction;

		private List<AttachmentType> _attachmentTypes;

		[InjectionConstructor]
		public Knd042AttachmentsViewModel(IContentTypeService contentTypeService)
		{
			this._contentTypeService = contentTypeService;
			this.ConfirmDialog = new UserDialogRequest();
			// The stream from OpenFile stays open after the dialog itself is disposed;
			// ChoiseFileWithType is responsible for disposing it.
			this._openFileFunction = delegate(ContentType[] types)
			{
				using (OpenFileDialog openFileDialog = new OpenFileDialog())
				{
					openFileDialog.Filter = this._contentTypeService.GetFilterFromContentTypes(types);
					if (openFileDialog.ShowDialog() != DialogResult.OK)
					{
						return null;
					}
					return new Tuple<Stream, string>(openFileDialog.OpenFile(), openFileDialog.FileName);
				}
			};
		}

		/// <summary>
		/// Replaces the dialog-based default, so callers can supply a stream and path without
		/// showing any UI.
		/// </summary>
		public Knd042AttachmentsViewModel(IContentTypeService contentTypeService, Func<ContentType[], Tuple<Stream, string>> openFileFunction) : this(contentTypeService)
		{
			this._openFileFunction = openFileFunction;
		}

		public UserDialogRequest ConfirmDialog { get; private set; }

		public bool KeepAlive
		{
			get
			{
				return false;
			}
		}

		public bool CanCloseDialog
		{
			get
			{
				return this._canCloseDialog;
			}
			set
			{
				this._canCloseDialog = value;
				this.RaisePropertyChanged<bool>(() => this.CanCloseDialog);
			}
		}

		/// <summary>
		/// Depends on _attachmentTypes, so it is only valid after Configure has set it. Clearing
		/// first means a repeated Configure drops commands for types no longer allowed. The
		/// property-changed notification makes bound views re-read Commands.
		/// </summary>
		private void ConfigureCommands()
		{
			this._commands.Clear();
			if (this._attachmentTypes.Contains(AttachmentType.NOTES_TO_RAWS_IN_ZENDATRA))
			{
				this._commands["ChoiseNotesToRaws"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(new Action(this.HandleChoiseNoteToRawsCommand), new Func<bool>(this.CanHandleChoiseNoteToRawsCommand)));
			}
			if (this._attachmentTypes.Contains(AttachmentType.OTCH_DV_SR_USTDEYAT))
			{
				this._commands["ChoiseOtchDvSrUstDeyat"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(new Action(this.HandleChoiseOtchDvSrUstDeyatCommand), new Func<bool>(this.CanHandleChoiseOtchDvSrUstDeyatCommand)));
			}
			if (this._attachmentTypes.Contains(AttachmentType.OTCH_POT_DEN_SR))
			{
				this._commands["ChoiseOtchPotDenSr"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(new Action(this.HandleChoiseOtchPotDenSrCommand), new Func<bool>(this.CanHandleChoiseOtchPotDenSrCommand)));
			}
			if (this._attachmentTypes.Contains(AttachmentType.OTCH_ISM_KAP))
			{
				this._commands["ChoiseOtchIsmKap"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(new Action(this.HandleChoiseOtchIsmKapCommand), new Func<bool>(this.CanHandleChoiseOtchIsmKapCommand)));
			}
			if (this._attachmentTypes.Contains(AttachmentType.PRIMECH_STR))
			{
				this._commands["ChoisePrimechStr"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(new Action(this.HandleChoisePrimechStrCommand), new Func<bool>(this.CanHandleChoisePrimechStrCommand)));
			}
			// The close command is added for every configuration, even one with no allowed
			// attachment types.
			this._commands["CloseCommand"] = new DelegateCommand(new Action(this.HandleCloseCommand));
			this.RaisePropertyChanged<ICommandCollection>(() => this.Commands);
		}

		private void HandleChoiseNoteToRawsCommand()
		{
			this.ChoiseFileWithType(AttachmentType.NOTES_TO_RAWS_IN_ZENDATRA, new ContentType[]
			{
				ContentType.Html,
				ContentType.Jpeg,
				ContentType.Pdf,
				ContentType.Png,
				ContentType.Tiff,
				ContentType.Xml
			});
		}

		/// <summary>
		/// Enabled only while a document is set and it has no attachment of this type yet. Once a
		/// file of this type is added, the command disables itself, so the dialog adds at most one
		/// per type.
		/// </summary>
		private bool CanHandleChoiseNoteToRawsCommand()
		{
			return this._document.IsNotNull<IDocument>() && !this._document.Attachments.Any<IAttachment>((IAttachment a) => a.Type == AttachmentType.NOTES_TO_RAWS_IN_ZENDATRA);
		}

		private void HandleChoiseOtchDvSrUstDeyatCommand()
		{
			this.ChoiseFileWithType(AttachmentType.OTCH_DV_SR_USTDEYAT, new ContentType[]
			{
				ContentType.Html,
				ContentType.Jpeg,
				ContentType.Pdf,
				ContentType.Png,
				ContentType.Tiff,
				ContentType.Xml
			});
		}

		private bool CanHandleChoiseOtchDvSrUstDeyatCommand()
		{
			return this._document.IsNotNull<IDocument>() && !this._document.Attachments.Any<IAttachment>((IAttachment a) => a.Type == AttachmentType.OTCH_DV_SR_USTDEYAT);
		}

		private void HandleChoiseOtchPotDenSrCommand()
		{
			this.ChoiseFileWithType(AttachmentType.OTCH_POT_DEN_SR, new ContentType[]
			{
				ContentType.Html,
				ContentType.Jpeg,
				ContentType.Pdf,
				ContentType.Png,
				ContentType.Tiff,
				ContentType.Xml
			});
		}

		private bool CanHandleChoiseOtchPotDenSrCommand()
		{
			return this._document.IsNotNull<IDocument>() && !this._document.Attachments.Any<IAttachment>((IAttachment a) => a.Type == AttachmentType.OTCH_POT_DEN_SR);
		}

		private void HandleChoiseOtchIsmKapCommand()
		{
			this.ChoiseFileWithType(AttachmentType.OTCH_ISM_KAP, new ContentType[]
			{
				ContentType.Html,
				ContentType.Jpeg,
				ContentType.Pdf,
				ContentType.Png,
				ContentType.Tiff,
				ContentType.Xml
			});
		}

		private bool CanHandleChoiseOtchIsmKapCommand()
		{
			return this._document.IsNotNull<IDocument>() && !this._document.Attachments.Any<IAttachment>((IAttachment a) => a.Type == AttachmentType.OTCH_ISM_KAP);
		}

		private void HandleChoisePrimechStrCommand()
		{
			this.ChoiseFileWithType(AttachmentType.PRIMECH_STR, new ContentType[]
			{
				ContentType.Html,
				ContentType.Jpeg,
				ContentType.Pdf,
				ContentType.Png,
				ContentType.Tiff,
				ContentType.Xml
			});
		}

		private bool CanHandleChoisePrimechStrCommand()
		{
			return this._document.IsNotNull<IDocument>() && !this._document.Attachments.Any<IAttachment>((IAttachment a) => a.Type == AttachmentType.PRIMECH_STR);
		}

		private void HandleCloseCommand()
		{
			this.CanCloseDialog = true;
		}

		/// <summary>
		/// Copies the types into a fresh list, so later changes to the caller's sequence do not
		/// affect the commands. A duplicate type is harmless because ConfigureCommands only tests
		/// membership. A null sequence makes AddRange throw.
		/// </summary>
		public void Configure(IDocument document, Action continueAction, IEnumerable<AttachmentType> attachmentTypes)
		{
			this._document = document;
			this._continuation = continueAction;
			this._attachmentTypes = new List<AttachmentType>();
			this._attachmentTypes.AddRange(attachmentTypes);
			this.ConfigureCommands();
		}

		/// <summary>
		/// A cancelled dialog returns before anything is opened, so there is no stream to dispose.
		/// </summary>
		private void ChoiseFileWithType(AttachmentType attachType, params ContentType[] types)
		{
			Tuple<Stream, string> tuple = this._openFileFunction(types);
			if (tuple.IsNull<Tuple<Stream, string>>())
			{
				return;
			}
			// For a file such as "report.pdf", GetExtension yields ".pdf". The file is accepted
			// only if the service maps that extension to one of the permitted types; otherwise no
			// attachment is created and the confirmation request is raised.
			if (types.Contains(this._contentTypeService.ContentTypeByExtension(Path.GetExtension(tuple.Second))))
			{
				this.AddAttachment(tuple, attachType);
			}
			else
			{
				this.ConfirmDialog.Raise();
			}
			// Disposes the stream on both paths. In the accepted path AddAttachment has already
			// disposed it, and disposing a Stream twice is allowed.
			tuple.First.Dispose();
		}

		private void AddAttachment(Tuple<Stream, string> fileInfo, AttachmentType attachType)
		{
			// The attachment is named by the file name alone, without its directory.
			IAttachment attachment = this._document.AddAttachments(Path.GetFileName(fileInfo.Second), attachType);
			attachment.ContentType = this._contentTypeService.ContentTypeByExtension(Path.GetExtension(fileInfo.Second));
			using (Stream first = fileInfo.First)
			{
				// Rewinding requires a seekable stream. A FileStream from OpenFile is seekable,
				// but a supplied open function returning a non-seekable stream would make this
				// throw NotSupportedException. The content is then copied in 4096-byte blocks.
				first.Position = 0L;
				first.StreamCopyTo(attachment.Content, 4096, null, null);
				// The continuation runs only after the content has been copied, and only when one
				// was passed to Configure.
				this._continuation.IfNotNullExecute(delegate(Action x)
				{
					x();
				});
			}
			// A single successful attachment closes the dialog; a rejected file leaves it open.
			this.CanCloseDialog = true;
		}
	}
}
