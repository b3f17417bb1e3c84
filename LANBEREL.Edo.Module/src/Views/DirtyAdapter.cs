/*
 * Holds one row of the draft documents list: the wrapped document, its title and date, and a
 * checkbox state that notifies bindings on each write. UpdateInfo refreshes the shown date from
 * the document.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Row of the list of draft documents.
    /// </summary>
    internal class DirtyAdapter : PropertyChangedObject, IDirtyAdapter
    {
        private bool _isChecked;

        public DirtyAdapter(IDocument document, string title, DateTime creationDate)
        {
            Dirty = document;
            Title = title;
            CreationDate = creationDate;
        }

        public IDocument Dirty { get; private set; }

        public string Title { get; private set; }

        public DateTime CreationDate { get; private set; }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                // The notice is raised on every write, even when the value does not change.
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }

        /// <summary>
        /// Takes the title and the creation date from the document again.
        /// </summary>
        public void UpdateInfo()
        {
            // Only the date is read again from the document; Title keeps its constructor value,
            // and its notice just makes bindings reread it.
            CreationDate = Dirty.CreationDate;
            RaisePropertyChanged(() => CreationDate);
            RaisePropertyChanged(() => Title);
        }
    }
}
