/*
 * Creates attachment views for a document in a given view mode. These are a plain attachments
 * list, inventory, ImpossPresent, SimpleBuhReorg and grouped list views. The inventory and
 * ImpossPresent views also take a saveMainDocumentAction delegate that returns an IDocument.
 */
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using System;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Tax.Module.Views
{
	public interface IAttachmentsDialogFactory
	{
        AttachmentsListView Create(IDocument document,
			ViewMode viewMode);

        IView<IInventoryAttachmentsListViewModel> CreateInventoryAttachmentsListView(
            IDocument document, ViewMode viewMode, Func<IDocument> saveMainDocumentAction);

        IView<IImpossPresentAttachmentsViewModel> CreateImpossPresentAttachmentsViewModel(
            IDocument document, ViewMode viewMode, Func<IDocument> saveMainDocumentAction);

        IView<ISimpleBuhReorgAttachmentsViewModel> CreateSimpleBuhReorgAttachmentsViewModel(
            IDocument document, ViewMode viewMode);

        IView<IAttachmentGroupsListViewModel> CreateAttachmentGroupsListView(
            IDocument document, ViewMode viewMode);
	}
}
