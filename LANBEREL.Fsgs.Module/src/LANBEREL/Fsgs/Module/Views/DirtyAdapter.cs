/*
 * Wraps a document for a list row with a check box. Title, CreationDate and CheckState come from
 * the wrapped document, and CheckState is written back to it. IsChecked is the row's own selection
 * flag and never reaches the document. IsDocumentHasTheForm is fixed when the adapter is built.
 * Both setters raise property-changed so bindings refresh.
 */
using System;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF.Common;


namespace LANBEREL.Fsgs.Module.Views
{
    internal class DirtyAdapter : PropertyChangedObject, IDirtyAdapter
    {
        private bool _isChecked;

        #region Ctors
        public DirtyAdapter(IDocument dirty, bool isDocumentHasTheForm)
        {
            Dirty = dirty;
            IsDocumentHasTheForm = isDocumentHasTheForm;
        }
        #endregion Ctors


        #region IDirtyAdapter Members

        public IDocument Dirty { get; private set; }
        public string Title
        {
            get
            {
                // With Description "Report" and Theme "Q1" this gives "Report: Q1"; with a null or
                // empty Theme it gives just "Report".
                return Dirty.Theme.IsNullEmpty() ? Dirty.Description : Dirty.Description + ": " + Dirty.Theme;
            }
        }
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;

                base.RaisePropertyChanged(() => IsChecked); 
            }
        }
        public DateTime CreationDate
        {
            get { return Dirty.CreateDate; }
        }
        public CheckDocumentState CheckState
        {
            get
            {
                return Dirty.CheckState;
            }
            set
            {
                // The value is stored on the wrapped document itself, so the change is seen by any
                // other code holding that document.
                Dirty.CheckState = value;
                RaisePropertyChanged(() => CheckState);
            }
        }
        public bool IsDocumentHasTheForm
        {
            get;
            private set;
        }
        #endregion
    }
}
