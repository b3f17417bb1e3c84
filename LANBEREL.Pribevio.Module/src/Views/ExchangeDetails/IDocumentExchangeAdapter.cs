/*
 * Describes one document exchange as a list row: read-only identifying fields, a settable viewed
 * flag, the wrapped item from GetItem, and an open command.
 */
using System;
using System.Windows.Input;

namespace LANBEREL.Pribevio.Module.Views.ExchangeDetails
{
    public interface IDocumentExchangeAdapter
    {
        string DocumentIdentifier { get; }

        string TransactionType { get; }

        string Sender { get; }

        string Status { get; }

        DateTime? DateTransaction { get; }

        bool ItemViewed { get; set; }

        object GetItem();

        bool IsCommandActive { get; set; }

        ICommand OpenCommand { get; }
    }
}
