/*
 * Wraps a document for display in a list. The title and the form flag are fixed when the wrapper
 * is built, and IsChecked is held only here. CheckState reads and writes straight through to the
 * wrapped document. CreationDate is worked out again on every read.
 */
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Wraps a draft for list display, adding a title and a checked flag.
    /// </summary>
    internal class DirtyAdapter : PropertyChangedObject, IDirtyAdapter
    {
        private bool _isChecked;

        public DirtyAdapter(IDocument dirty, string title, bool isDocumentHasTheForm)
        {
            Dirty = dirty;
            Title = title;
            IsDocumentHasTheForm = isDocumentHasTheForm;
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

        /// <summary>
        /// Nothing is stored here: a write changes the wrapped document itself, but only this
        /// wrapper raises the change notification.
        /// </summary>
        public CheckDocumentState CheckState
        {
            get { return Dirty.CheckState; }
            set
            {
                Dirty.CheckState = value;
                RaisePropertyChanged(() => CheckState);
            }
        }

        /// <summary>
        /// Converts to local time and formats it as day.month.year with 24-hour
        /// hours:minutes:seconds.
        /// </summary>
        public string CreationDate
        {
            get { return Dirty.CreationDate.ToLocalTime().ToString("dd.MM.yyyy HH:mm:ss"); }
        }

        public bool IsDocumentHasTheForm { get; private set; }
    }
}
