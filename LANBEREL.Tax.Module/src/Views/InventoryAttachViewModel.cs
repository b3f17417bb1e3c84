/*
 * Drives the inventory attachment dialog, which listens for SetDocumentForAttachmentsEvent only
 * while its view is navigated to. The event handler fills the attachment list, the attachment type
 * and the view mode from the event. The requisite fields start as empty UI containers that the
 * view binds to, and nothing in this class reads them back. Closing the dialog, through the close
 * command or by setting CanCloseDialog, drops the subscription. Leaving the view disposes every
 * attachment adapter. The region never reuses or keeps this instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Module.Views.AttachmentsView.InventoryUtility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Inventory attachment dialog in its plain form: it gets the document, the attachments to edit
    /// and the chosen attachment type through SetDocumentForAttachmentsEvent while navigated to,
    /// lists those attachments and keeps the requisites the user enters.
    /// </summary>
    internal class InventoryAttachViewModel : WithCommandsViewModel, IInventoryAttachViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Filled only by the event handler; the adapters are disposed, but the list is not
        /// cleared, when the view is left.
        /// </summary>
        private readonly List<IInventoryAttachAdapter> _attachFiles = new List<IInventoryAttachAdapter>();
        private bool _canCloseDialog;
        private IDocument _document;
        private Action _continuation;
        private AttachmentType? _currentAttachType;
        private InventoryDocumentCodes? _documentCode;

        public InventoryAttachViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            InfoDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            AttentionSignDialog = new UserDialogRequest();
            ConfirmAddScansDialog = new UserDialogRequest();
            ChooseSignDialog = new CanCloseUserDialogRequestt();

            DocNameRTB = new UIValueContainer<string>();
            DocDate = new UIValueContainer<DateTime?>();
            DocNumberRTB = new UIValueContainer<string>();
            TotalSumRTB = new UIValueContainer<string>();
            TaxSumRTB = new UIValueContainer<string>();
            MainDocNumber = new UIValueContainer<string>();
            MainDocDate = new UIValueContainer<DateTime?>();
            SubjectDocRTB = new UIValueContainer<string>();
            SerialDocNumberRTB = new UIValueContainer<string>();
            StartPeriodDate = new UIValueContainer<DateTime?>();
            EndPeriodDate = new UIValueContainer<DateTime?>();
            KNDCode = new UIValueContainer<string>();
            RequisitesPerson = new UIValueContainer<RequisitesPerson>();

            // Close only marks the dialog as closable; the CanCloseDialog setter then drops the
            // event subscription.
            _commands["CloseCommand"] = new DelegateCommand(() => CanCloseDialog = true);
        }

        public IEnumerable<IInventoryAttachAdapter> AttachFiles
        {
            get { return _attachFiles; }
        }

        public AttachmentType? CurrentAttachType
        {
            get { return _currentAttachType; }
            private set
            {
                _currentAttachType = value;
                RaisePropertyChanged(() => CurrentAttachType);
            }
        }

        public UserDialogRequest InfoDialog { get; private set; }
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest ConfirmDialog { get; private set; }
        public UserDialogRequest AttentionSignDialog { get; private set; }
        public UserDialogRequest ConfirmAddScansDialog { get; private set; }
        public CanCloseUserDialogRequestt ChooseSignDialog { get; private set; }

        public IEnumerable<InventoryDocumentCodes> CodesCollection
        {
            // Lists every value of InventoryDocumentCodes in declaration order, building the list
            // again on each read.
            get { return Enum.GetValues(typeof(InventoryDocumentCodes)).Cast<InventoryDocumentCodes>(); }
        }

        public InventoryDocumentCodes? DocumentCode
        {
            get { return _documentCode; }
            set
            {
                _documentCode = value;
                RaisePropertyChanged(() => DocumentCode);
            }
        }

        public IUIValueContainer<string> DocNameRTB { get; private set; }
        public IUIValueContainer<DateTime?> DocDate { get; private set; }
        public IUIValueContainer<string> DocNumberRTB { get; private set; }
        public IUIValueContainer<string> TotalSumRTB { get; private set; }
        public IUIValueContainer<string> TaxSumRTB { get; private set; }
        public IUIValueContainer<string> MainDocNumber { get; private set; }
        public IUIValueContainer<DateTime?> MainDocDate { get; private set; }
        public IUIValueContainer<string> SubjectDocRTB { get; private set; }
        public IUIValueContainer<string> SerialDocNumberRTB { get; private set; }
        public IUIValueContainer<DateTime?> StartPeriodDate { get; private set; }
        public IUIValueContainer<DateTime?> EndPeriodDate { get; private set; }
        public IUIValueContainer<string> KNDCode { get; private set; }
        public IUIValueContainer<RequisitesPerson> RequisitesPerson { get; private set; }

        public IEnumerable<IRequisiteAdapter> RequisitesInfo
        {
            // Always empty here, so a view bound to it shows no requisite rows.
            get { return Enumerable.Empty<IRequisiteAdapter>(); }
        }

        public bool IsOnlyView { get; private set; }

        public bool IsFixedType { get; private set; }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            set
            {
                _canCloseDialog = value;
                // Any assignment, true or false, unsubscribes the handler before the change is
                // raised, so no later document event reaches this instance.
                UnsubscribeEvents();
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public bool KeepAlive
        {
            // False makes the Prism region drop this instance once it is navigated away from,
            // which matches the adapter disposal in OnNavigatedFrom.
            get { return false; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Leaving the view is never blocked or delayed.
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false makes Prism create a new instance for each navigation instead of
            // reusing this one.
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            UnsubscribeEvents();
            // Disposes each adapter the handler created along with its in-memory copy; the
            // adapters must not be used after this.
            _attachFiles.ForEach(a => a.Dispose());
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The subscription starts on arrival, and Prism events are not replayed, so the event
            // must be published after navigation completes or it is missed.
            SubscribeEvents();
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Subscribe(HandleSetDocumentForAttachmentsEvent);
        }

        private void UnsubscribeEvents()
        {
            _eventAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Unsubscribe(HandleSetDocumentForAttachmentsEvent);
        }

        /// <summary>
        /// Takes the document and, when attachments are edited, a copy of each one's content; the
        /// type comes from the first edited attachment, else from the type chosen before.
        /// </summary>
        private void HandleSetDocumentForAttachmentsEvent(SetDocumentForAttachmentsEvent eventObject)
        {
            _document = eventObject.Document;
            _continuation = eventObject.Continuation;
            // Any mode other than View leaves the dialog editable.
            IsOnlyView = eventObject.ViewMode == ViewMode.View;

            // A null list and an empty list both count as having no attachments to edit.
            if (eventObject.AttachmentsForEdit != null && eventObject.AttachmentsForEdit.Any())
            {
                foreach (var attachment in eventObject.AttachmentsForEdit)
                {
                    // Rewinds the source first so that the whole content is copied, whatever
                    // position earlier readers left it at.
                    attachment.Content.Position = 0;
                    // Each adapter gets its own byte copy under the attachment's original name,
                    // separate from the event's stream.
                    _attachFiles.Add(new InMemoryInventoryAttachAdapter(attachment.OriginalName, new MemoryStream(attachment.Content.ReadAllBytes())));
                    // Rewinds again so the event's owner can still read the stream from the start.
                    attachment.Content.Position = 0;
                }
                // With edited attachments the type is fixed to that of the first one. For example,
                // attachments of types A, B and A give A, and the user cannot change it.
                CurrentAttachType = eventObject.AttachmentsForEdit.First().Type;
                IsFixedType = true;
            }
            else
            {
                // Without edited attachments the type chosen earlier is used, which may be null,
                // and the user may change it.
                CurrentAttachType = eventObject.ChoisedAttachType;
                IsFixedType = false;
            }

            // IsOnlyView and IsFixedType have private auto setters that raise nothing, so their
            // changes are announced here.
            RaisePropertyChanged(() => AttachFiles);
            RaisePropertyChanged(() => IsOnlyView);
            RaisePropertyChanged(() => IsFixedType);
        }
    }
}
