/*
 * Contract for a row adapter showing one document exchange, with an open command and viewed and
 * active flags.
 */
using System;
using System.Windows.Input;

namespace LANBEREL.Pfr.Module.Views.PfrExchange.PfrExchangeDetailsView
{
    public interface IPfrDocumentExchangeAdapter
    {
        string DocumentIdentifier { get; }
        string TransactionType { get; }
        bool ItemViewed { get; set; }
        string Status { get; }
        DateTime? DateTransaction { get; }
        ICommand OpenCommand { get; }
        /// <summary>
        /// Returns the wrapped item as object, so callers must cast it.
        /// </summary>
        object GetItem();
        /// <summary>
        /// Settable, unlike most members, so the state can be toggled from outside.
        /// </summary>
        bool IsCommandActive { get; set; }
        string Sender { get; }
    }
}
