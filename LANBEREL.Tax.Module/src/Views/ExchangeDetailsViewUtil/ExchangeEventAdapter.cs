/*
 * Wraps one document and its info as an entry in an exchange's event list. The kind, status and
 * sender are fixed when the adapter is built. The date is read from the document each time it is
 * asked for, so IsOccured always follows the document's current dates.
 */
using System;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.Module.Views.ExchangeDetailsViewUtil
{
    /// <summary>
    /// One document of an exchange shown as an event: its kind, date, status and sender; the open
    /// command opens the document.
    /// </summary>
    public class ExchangeEventAdapter : IExchangeEventAdapter
    {
        private readonly IDocument _document;

        public ExchangeEventAdapter(IDocument document, IDocumentInfo info, Action<IDocumentInfo> openAction)
        {
            _document = document;
            Type = info.Description;
            Status = info.Status.ToStringValue();
            // Only incoming documents get a sender, which is the tax code of their related route;
            // outgoing documents, or incoming ones without a route, get null.
            Sender = document.Direction == Direction.Incoming ? document.RelatedRoute?.TaxCode : null;
            ItemViewed = document.Viewed;
            // The command captures the info given here, so opening always passes that same info to
            // the caller's action.
            OpenCommand = new DelegateCommand(() => openAction(info));
        }

        public bool IsOccured
        {
            get { return Date.HasValue; }
        }

        public string Type { get; private set; }

        public DateTime? Date
        {
            // Falls back to the creation date when no sent or received date is set.
            get { return _document.SentReceiveDate ?? _document.CreationDate; }
        }

        public string Status { get; private set; }

        public bool ItemViewed { get; set; }

        public object GetInfoItem()
        {
            return _document;
        }

        public string Sender { get; private set; }

        public ICommand OpenCommand { get; private set; }
    }
}
