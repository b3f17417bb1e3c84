/*
 * Wraps an IDocument for list display, exposing a status, the document's creation date and
 * description, and a viewed flag, and returns the wrapped document from GetAdaptedItem.
 */
using System;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.FSGS.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Fsgs.Module.Views
{
    internal class DocumentAdapter : PropertyChangedObject, IDocumentAdapter
    {
        #region Protected Fields

        protected bool? _isViewed;

        protected IDocument _document;

        #endregion

        #region Constructors

        public DocumentAdapter(IDocument item, string description, StatementStatus status)
        {
            Status = status;
            Description = item.Description;
            _document = item;
        }

        #endregion

        #region Public Properties

        public StatementStatus Status { get; private set; }

        public DateTime CreationDate { get { return _document.CreateDate; } }

        /// <summary>
        /// The first read copies the document's Viewed value into _isViewed. Later reads and the
        /// setter use only that cached value, and setting it raises change notification without
        /// writing to the document.
        /// </summary>
        public bool Viewed
        {
            get
            {
                if (!_isViewed.HasValue)
                    _isViewed = _document.Viewed;
                return _isViewed.Value;
            }
            set
            {
                _isViewed = value;
                RaisePropertyChanged(() => Viewed);
            }
        }

        public string Description { get; private set; }

        #endregion

        #region Public Methods and Operators

        public IDocument GetAdaptedItem()
        {
            return _document;
        }

        #endregion
    }
}
