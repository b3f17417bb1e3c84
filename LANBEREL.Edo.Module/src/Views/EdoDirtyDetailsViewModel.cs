/*
 * Shows one draft document and offers editing, sending and removal, each enabled only while a
 * draft is set through SetDocument. Editing publishes a show-document event in edit mode. Sending
 * first raises a confirmation dialog, whose OK command runs Send. Removal runs the remove activity
 * and then clears the draft.
 */
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Details of a draft document: it can be opened for editing, sent after confirmation or removed.
    /// </summary>
    public class EdoDirtyDetailsViewModel : WithCommandsViewModel, IEdoDirtyDetailsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IEdoActivitiesSet _activitiesSet;
        private IDocument _document;

        public EdoDirtyDetailsViewModel(IEventAggregator eventAggregator, IEdoActivitiesSet activitiesSet)
        {
            _eventAggregator = eventAggregator;
            _activitiesSet = activitiesSet;
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmSendDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            _commands["Edit"] = new DelegateCommand(Edit, () => Document != null);
            _commands["Remove"] = new DelegateCommand(Remove, () => Document != null);
            _commands["Send"] = new DelegateCommand(
                () => ConfirmSendDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", Send)), () => Document != null);
        }

        public IDocument Document
        {
            get { return _document; }
            private set { _document = value; RaisePropertyChanged("Document"); }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ConfirmSendDialog { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public UserDialogRequest ConfirmDialog { get; private set; }

        public void SetDocument(IDocument document)
        {
            // Passing null makes the conditions of all three commands false.
            Document = document;
        }

        private void Edit()
        {
            // The draft itself is passed on; whatever handles EdoShowDocumentEvent opens it for
            // editing.
            _eventAggregator.GetEvent<EdoShowDocumentEvent>().Publish(new ShowDocumentEventArgs { Document = Document, ViewMode = ViewMode.Edit });
        }

        /// <summary>
        /// Creates the draft's exchange, then sends the connection's mail, as the drafts list does.
        /// </summary>
        private void Send()
        {
            try
            {
                // The exchange is created before the mail activity runs. If creation throws, the
                // mail activity is skipped and only the error dialog is shown.
                _activitiesSet.GetCreateGroupEchangeActivity(Document).Run(new ProgressReportBackground());
                _activitiesSet.GetMailActivityBy(Document.Connection, MailExchangeMode.Both, MailExchangeInitiator.User).Run(new ProgressReportBackground());
            }
            catch (System.Exception ex)
            {
                // Only the exception message reaches the user; the draft stays set, so Send can be
                // run again.
                ErrorDialog.Raise(ex.Message);
            }
        }

        private void Remove()
        {
            // Document is cleared only after the activity returns, so a removal that throws leaves
            // the draft shown.
            _activitiesSet.GetRemoveDocumentsActivity(Document, Document.Connection).Run(new ProgressReportBackground());
            Document = null;
        }
    }
}
