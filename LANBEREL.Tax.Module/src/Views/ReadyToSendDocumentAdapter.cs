/*
 * Wraps a document as a row in a bindable list of documents ready to send, adding a check box flag
 * and a fixed title. CheckState reads from and writes to the wrapped document rather than to a
 * copy held by the adapter. Assigning Document raises a CheckState change so that bound views
 * reread it. CreationDate is shown as day.month.year with 24-hour time.
 */
using System;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.WPF.Common;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.Module.Views
{
    class ReadyToSendDocumentAdapter : PropertyChangedObject, IReadyToSendDocumentAdapter
    {
        Boolean _isChecked;
        IDocument _document;

        public ReadyToSendDocumentAdapter(IDocument processDocument, String title)
        {
            Document = processDocument;
            Title = title;
        }

        public IDocument Document
        {
            get
            {
                return _document;
            }
            set
            {
                _document = value;
                // Called from the constructor too, so the first assignment already notifies
                // listeners of CheckState.
                UpdateInfo();
            }
        }
        public String Title { get; private set; }

        public Boolean IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; RaisePropertyChanged(() => IsChecked); }
        }

        public CheckDocumentState CheckState
        {
            get { return Document.CheckState; }
            // The value lands on the shared document entity, so every holder of that document sees
            // the new state.
            set { Document.CheckState = value; RaisePropertyChanged(() => CheckState); }
        }

        public void UpdateInfo()
        { RaisePropertyChanged(() => CheckState); }

        public String CreationDate
        { get { return _document.CreationDate.ToString("dd.MM.yyyy HH:mm:ss"); } }
    }
}
