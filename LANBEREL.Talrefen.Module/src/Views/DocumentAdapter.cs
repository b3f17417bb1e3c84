/*
 * Wraps a document as a checkable list row: the description, date, status and login are read from
 * the wrapped document on each get, while the checked flag and form flag live only in the adapter.
 */
namespace LANBEREL.Talrefen.Module.Views
{
    using System;

    using LANBEREL.Talrefen.DAL.Entities;
    using LANBEREL.Talrefen.DAL.Enums;
    using LANBEREL.Utility.WPF.Common;

    /// <summary>
    /// Represents Document adapter
    /// </summary>
    internal class DocumentAdapter : PropertyChangedObject, IDocumentAdapter
    {
        private readonly IDocument _document;
        private bool _isChecked;

        public DocumentAdapter(IDocument document, bool isDocumentHasTheForm)
        {
            _document = document;
            // This flag is fixed by the caller at construction and is never derived from the
            // document.
            IsDocumentHasTheForm = isDocumentHasTheForm;
        }

        public IDocument AdaptedItem
        {
            get { return _document; }
        }

        public string Description
        {
            // A null ReportInfo makes this getter throw.
            get { return _document.ReportInfo.FormName; }
        }

        public DateTime CreationDate
        {
            get { return _document.CreationDate; }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                // The notification is raised on every set, even when the value is unchanged.
                RaisePropertyChanged(() => IsChecked);
            }
        }

        public bool IsDocumentHasTheForm { get; private set; }

        public DocumentState Status
        {
            // Changes to the document's state raise no notification through this adapter.
            get { return _document.State; }
        }

        public string UserLogin
        {
            get { return _document.UserLogin; }
        }
    }
}
