/*
 * Wraps a document as a list row. Form name, creation date, state and user login are read from the
 * document on each access, and a form flag is fixed at construction. Only IsChecked raises change
 * notification; the other values are not re-announced when the document changes.
 */
namespace LANBEREL.CalviNia.Module.Views
{
    using System;
    using LANBEREL.CalviNia.DAL.Enums;
    using LANBEREL.CalviNia.DAL.Entities;
    using LANBEREL.Utility.WPF.Common;

    internal class DocumentAdapter : PropertyChangedObject, IDocumentAdapter
    {
        protected IDocument _document;
        private bool _isChecked;

        public DocumentAdapter(IDocument document, bool isDocumentHasTheForm)
        {
            _document = document;
            IsDocumentHasTheForm = isDocumentHasTheForm;
        }

        #region Public

        public IDocument AdaptedItem
        {
            get { return _document; }
        }

        public string Description
        {
            // Reads through ReportInfo, so a document without report info fails when this row is
            // displayed.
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
                RaisePropertyChanged(() => IsChecked);
            }
        }

        public DocumentState Status
        {
            get { return _document.State; }
        }

        public string UserLogin
        {
            get { return _document.UserLogin; }
        }

        #endregion

        public bool IsDocumentHasTheForm { get; private set; }
    }
}
