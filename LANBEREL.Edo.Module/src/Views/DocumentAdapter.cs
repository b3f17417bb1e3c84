/*
 * Wraps one IDocument as a row for a WPF view. It passes the document's type, marking and
 * traceability flags straight through, converts its creation date from UTC to local time and gets
 * its description from DocumentHelper. It adds selection and highlight state of its own, raising
 * change notifications for them. Viewed is the one value it writes back into the wrapped document.
 * The owning ExchangeAdapter sets Parent when it is constructed.
 */
using System;
using System.Windows.Input;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Edo.Module.Views
{
    internal class DocumentAdapter : PropertyChangedObject, IDocumentAdapter
    {
        private bool _isSelected, _isHighLighted;
        /// <summary>
        /// Status and both commands are fixed here; Parent stays null until an ExchangeAdapter
        /// takes this adapter into its Documents list.
        /// </summary>
        public DocumentAdapter(IDocument item, ICommand setViewedAction, ICommand viewAction, EdoStatementStatus status)
        {
            SetViewedAction = setViewedAction;
            ViewAction = viewAction;
            AdaptedDocument = item;
            this.Status = status;
        }

        public IExchangeAdapter Parent { get; set; }

        public DocumentType DocumentType
        {
            get { return AdaptedDocument.Type; }
        }

        public DateTime CreationDate
        {
            // The stored value is treated as UTC and converted again on every read.
            get { return AdaptedDocument.CreationDate.UtcToLocal(); }
        }

        public string Description
        {
            get { return DocumentHelper.GetDescription(AdaptedDocument); }
        }

        public IDocument AdaptedDocument { get; private set; }

        public bool Viewed
        {
            get { return AdaptedDocument.IsViewed; }
            set
            {
                // The flag is written into the wrapped document itself, so any other holder of
                // that IDocument sees it. The notification is raised even when the value does not
                // change.
                AdaptedDocument.IsViewed = value;
                RaisePropertyChanged(() => Viewed);
            }
        }


        public ICommand SetViewedAction { get; set; }
        public ICommand ViewAction { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public bool IsHighLighted
        {
            get { return _isHighLighted; }
            set
            {
                _isHighLighted = value;
                RaisePropertyChanged(() => IsHighLighted);
            }
        }

        public bool IsTabacco
        {
            get { return AdaptedDocument.IsMarking; }
        }

        public bool IsTraceable
        {
            get { return AdaptedDocument.IsTraceable; }
        }

        /// <summary>
        /// Only the constructor assigns this, so it does not follow later changes to the document.
        /// </summary>
        public EdoStatementStatus Status {
            get;
            private set;
        }
    }
}
