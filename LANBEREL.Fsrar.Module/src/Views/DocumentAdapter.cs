/*
 * Wraps a document for a list row: every property except IsChecked and IsDocumentHasTheForm reads
 * straight through to the wrapped document, while IsChecked is local state that notifies bindings
 * when set. The caller decides IsDocumentHasTheForm once, at construction.
 */
namespace LANBEREL.Fsrar.Module.Views
{
    using System;
    using LANBEREL.Fsrar.DAL.Enums;
    using LANBEREL.Fsrar.DAL.Entities;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Utility.WPF.Common;

    /// <summary>
    /// Обертка документа для списка: состояние отметки и признак наличия у документа формы.
    /// </summary>
    internal class DocumentAdapter : PropertyChangedObject, IDocumentAdapter
    {
        protected IDocument _document;
        private bool _isChecked;

        public DocumentAdapter(IDocument document, bool isDocumentHasTheForm)
        {
            _document = document;
            IsDocumentHasTheForm = isDocumentHasTheForm;
        }

        public IDocument AdaptedItem
        {
            get { return _document; }
        }

        public string Description
        {
            // Documents without report info show their file name instead of a form name.
            get { return _document.ReportInfo != null ? _document.ReportInfo.FormName : _document.FileName; }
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
                // Only the checked state raises change notifications; the pass-through properties
                // do not notify when the wrapped document changes.
                RaisePropertyChanged(() => IsChecked);
            }
        }

        public DocumentState Status
        {
            get { return _document.State; }
        }

        public bool IsDocumentHasTheForm { get; private set; }

        public CheckDocumentState CheckState
        {
            get { return _document.CheckState; }
        }
    }
}
