/*
 * Shows a document in a bindable list. CreationDate and CheckState pass straight through to the
 * wrapped document, so setting CheckState here changes that document. The title, the form flag and
 * the checked state are kept only in the adapter.
 */
using System;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Wraps a draft document for list display, adding a title and a checked flag.
    /// </summary>
    internal class DirtyAdapter : PropertyChangedObject, IDirtyAdapter
    {
        private bool _isChecked;

        public DirtyAdapter(IDocument document, bool isDocumentHasTheForm, string title)
        {
            Dirty = document;
            IsDocumentHasTheForm = isDocumentHasTheForm;
            Title = title;
        }

        public IDocument Dirty { get; private set; }

        public string Title { get; private set; }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }

        public DateTime CreationDate
        {
            // Read from the document on every access; the adapter raises no change notice for it.
            get { return Dirty.CreationDate; }
        }

        public CheckDocumentState CheckState
        {
            get { return Dirty.CheckState; }
            set
            {
                // The document is updated before the notice, so bindings that read CheckState back
                // get the new value from the document.
                Dirty.CheckState = value;
                RaisePropertyChanged(() => CheckState);
            }
        }

        public bool IsDocumentHasTheForm { get; private set; }
    }
}
