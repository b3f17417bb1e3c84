/*
 * Presents a document exchange row with identifier, transaction type, status text, optional
 * transaction date and sender. It also has a viewed flag, an open command with an active flag, and
 * GetItem returning the wrapped item as object.
 */
using System;
using System.Windows.Input;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsDocumentExchangeAdapter
    {
        string DocumentIdentifier { get; }

        string TransactionType { get; }
 
        string Status { get; }

        DateTime? DateTransaction { get; }

        bool ItemViewed { get; set; }
        ICommand OpenCommand { get; }
        object GetItem();
        bool IsCommandActive { get; set; }

        /// <summary>
        /// Отправитель
        /// </summary>
        string Sender { get; }
    }
}
