/*
 * Presents a document's catalogued attachments as groups and lets the user add, edit or delete
 * whole groups, keeping the document's attachment list in step with the displayed groups. The
 * constructor builds the groups from attachments that share the same AttachmentCatalog value, then
 * snapshots the list so that closing without saving can restore it. Add and edit go through
 * IAttachmentsService with SetupAttachments as the refresh step, while delete rewrites the
 * document directly. Every change is followed by ConfigureCommands so the bound command set is
 * rebuilt. Setting CanCloseDialog to true publishes CloseAttachmentDialodEvent for the current
 * document.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Tax.Module.Views
{
    class AttachmentGroupsListViewModel : BaseAttachmentsListViewModel, IAttachmentGroupsListViewModel
    {
        protected readonly IAttachmentsService _attachmentsService;
        protected readonly ViewMode _viewMode;

        /// <summary>
        /// Snapshot taken once in the constructor: uncatalogued attachments first, then the members
        /// of each group in display order. HandleCloseCommand writes it back to the document.
        /// </summary>
        protected List<IAttachment> _attachmentsListBeforeEdit;
        protected bool _canCloseDialog;

        public AttachmentGroupsListViewModel(IDocument document, ITaxUoWService uowService, ITaxDalFacade dalFacade, IEventAggregator eventAggregator, IHostContentFactory hostFactory, IRegionManager regionManager, IFormSchemasFacade schemasFacade, IDocumentInfoFactory docInfoFactory, ILoggerFacade logger, ViewMode viewMode, IAttachmentsService attachmentsService, ITaxPrintFacade printFacade, IDocumentParamsCatalogFactory paramsFactory)
            : base(uowService, dalFacade, eventAggregator, hostFactory, regionManager, schemasFacade, docInfoFactory, logger, printFacade, paramsFactory)
        {
            _attachmentsService = attachmentsService;
            _viewMode = viewMode;
            // Assigned before SetupAttachments, which reads _document.Attachments to build the
            // groups.
            _document = document;

            SetupAttachments();
            // Must follow SetupAttachments, because the snapshot is built from the grouped list;
            // attachments without a catalog key are added to the snapshot separately.
            SetAttachmentStateBeforeEdit();
            ConfigureCommands();
        }

        public ObservableCollection<IAttachmentGroupsListAdapter> AttachmentGroupsList { get; } = new ObservableCollection<IAttachmentGroupsListAdapter>();

        #region State properties

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
                // Only a true value notifies listeners. The document is the payload, so listeners
                // can tell which dialog is meant.
                if (value) _eventAggregator.GetEvent<CloseAttachmentDialodEvent>().Publish(_document);
            }
        }

        #endregion

        #region Command handlers

        #region Configuration

        private void ConfigureCommands()
        {
            // Clearing drops every stored command before the three below are re-added.
            // InvalidateRequerySuggested then makes WPF query CanExecute again.
            Commands.Clear();
            Commands["CloseCommand"] = new DelegateCommand(HandleCloseCommand);
            Commands["AddAttachmentCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleAddAttachmentCommand, CanAddAttachment));
            Commands["SaveAndCloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleSaveAndCloseCommand, CanSaveAndClose));
            RaisePropertyChanged(() => Commands);
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }
        #endregion

        #region Other commannds
        private void HandleCloseCommand()
        {
            // Restores the constructor-time snapshot, undoing additions and deletions of whole
            // attachments made in this dialog, and closes without calling SyncAttachments.
            _document.Attachments = _attachmentsListBeforeEdit;
            CanCloseDialog = true;
        }

        private void HandleSaveAndCloseCommand()
        {
            // Saving passes the document with its current attachment list to the service; the
            // snapshot is not used on this path.
            _attachmentsService.SyncAttachments(_document);
            CanCloseDialog = true;
        }
        private bool CanSaveAndClose()
        {
            return _viewMode != ViewMode.ReadOnly;
        }

        private void HandleAddAttachmentCommand()
        {
            // The callback rebuilds the groups and commands so that attachments the service added
            // show up as groups.
            _attachmentsService.AddAttachments(_document, () => { SetupAttachments(); ConfigureCommands(); });
        }
        private bool CanAddAttachment()
        {
            // Adding needs a document, the service's consent and an editable view mode.
            return _document.IsNotNull() && _attachmentsService.CanAddAttachments(_document) && _viewMode != ViewMode.ReadOnly;
        }

        private void SetAttachmentStateBeforeEdit()
        {
            // The snapshot lists uncatalogued attachments first and then the groups, so it may
            // differ from the document's original order. For A(g1), B(none), C(g2), D(g1) it
            // becomes B, A, D, C.
            _attachmentsListBeforeEdit = _document.Attachments.Where(a => !a.CommonAttachData.ContainsKey(AttachmentParam.AttachmentCatalog)).ToList();
            foreach (var attach in AttachmentGroupsList)
            {
                _attachmentsListBeforeEdit.AddRange(attach.Attachments);
            }
        }

        private void SetupAttachments()
        {
            var newCollection = new List<IAttachmentGroupsListAdapter>();
            // GroupBy keys on the catalog value using its own Equals and keeps groups in order of
            // first appearance. A(g1), B(none), C(g2), D(g1) gives groups [A, D] and [C], and B is
            // left out of the display.
            foreach (var group in _document.Attachments
                .Where(a => a.CommonAttachData.ContainsKey(AttachmentParam.AttachmentCatalog))
                .GroupBy(e => e.CommonAttachData[AttachmentParam.AttachmentCatalog]))
            {
                var attachments = new List<IAttachment>();
                foreach (var att in group)
                    attachments.Add(att);
                // Each group has its own command collection, and both commands receive the adapter
                // as their parameter from the view.
                var commands = new CommandCollection
                {
                    ["DeleteAttachmentCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<IAttachmentGroupsListAdapter>(HandleDeleteAttachmentCommand, CanDeleteAttachment)),
                    ["EditAttachmentCommand"] = new DelegateCommand<IAttachmentGroupsListAdapter>(HandleEditAttachment),
                };
                // Groups from GroupBy are never empty, so index 0 exists. The group's title is the
                // ProvidingDocument value of its first member.
                newCollection.Add(new AttachmentGroupsListAdapter(attachments, attachments[0].CommonAttachData[AttachmentParam.ProvidingDocument].ToString(), commands));
            }
            // The existing collection is cleared and refilled rather than replaced, since the
            // property is read-only and bindings hold this instance.
            AttachmentGroupsList.Clear();
            AttachmentGroupsList.AddRange(newCollection);
        }

        private void HandleDeleteAttachmentCommand(IAttachmentGroupsListAdapter adapter)
        {
            // Removing the adapter is what deletes the group, because the document list below is
            // rebuilt from the groups that remain.
            AttachmentGroupsList.Remove(adapter);
            var attList = _document.Attachments.Where(a => !a.CommonAttachData.ContainsKey(AttachmentParam.AttachmentCatalog)).ToList();
            foreach (var attach in AttachmentGroupsList)
            {
                attList.AddRange(attach.Attachments);
            }
            // Rebuilt from the displayed groups plus the attachments without a catalog key, which
            // are kept in the document here.
            _document.Attachments = attList;
            ConfigureCommands();
        }
        private bool CanDeleteAttachment(IAttachmentGroupsListAdapter adapter)
        {
            return _viewMode != ViewMode.ReadOnly;
        }
        private void HandleEditAttachment(IAttachmentGroupsListAdapter adapter)
        {
            // The service receives the group's members and the view mode, with SetupAttachments as
            // the refresh callback. ConfigureCommands runs once this call returns.
            _attachmentsService.EditAttachmentGroup(_document, adapter.Attachments, SetupAttachments, _viewMode);
            ConfigureCommands();
        }

        #endregion
        #endregion
    }

    /// <summary>
    /// Immutable holder that pairs a group's attachments with its display name and its per-group
    /// commands.
    /// </summary>
    class AttachmentGroupsListAdapter : IAttachmentGroupsListAdapter
    {
        public AttachmentGroupsListAdapter(IEnumerable<IAttachment> attachments, string attachmentGroupName,
            ICommandCollection commands)
        {
            _attachments = attachments;
            _attachmentGroupName = attachmentGroupName;
            _commands = commands;
        }

        readonly IEnumerable<IAttachment> _attachments;
        readonly string _attachmentGroupName;
        readonly ICommandCollection _commands;

        public IEnumerable<IAttachment> Attachments
        {
            get { return _attachments; }
        }
        public string AttachmentGroupName
        {
            get
            {
                return _attachmentGroupName;
            }
        }
        public ICommandCollection Commands
        {
            get
            {
                return _commands;
            }
        }
    }
}
