/*
 * Presents one history record as a row in the same table that exchange transactions use. It fills
 * only the action name and the date and leaves identifier, status and sender empty.
 */
using System;
using System.Windows.Input;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pfr.Module.Views.PfrExchange.PfrExchangeDetailsView.PfrDocumentExchangeAdapter
{
    /// <summary>
    /// Адаптер для таблицы, который является обрерткой над <see cref="IPfrHistoryRecord"/>.
    /// </summary>
    public class PfrDocumentHistoryAdapter : IPfrDocumentExchangeAdapter
    {
        #region Штучки.

        /// <summary>
        /// История, которую мы "адаптируем" для таблицы.
        /// </summary>
        private IPfrHistoryRecord _history;

        /// <summary>
        /// Простенький конструктор
        /// </summary>
        /// <param name="history">История</param>
        public PfrDocumentHistoryAdapter(IPfrHistoryRecord history)
        {
            _history = history;
        }

        #endregion

        #region Реализация интерфейса IPfrDocumentExchangeAdapter

        public string DocumentIdentifier
        {
            get { return string.Empty; }
        }

        public string TransactionType
        {
            get
            {
                // The record's action fills the transaction type column.
                return _history.Action.FriendlyName();
            }
        }

        public string Status
        {
            get { return string.Empty; }
        }

        public DateTime? DateTransaction
        {
            // The date is passed through as stored, without the local-time conversion the
            // transaction adapter applies.
            get { return _history.Date; }
        }

        /// <summary>
        /// History rows always count as viewed; the setter ignores assignments and raises no change
        /// notification.
        /// </summary>
        public bool ItemViewed
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public ICommand OpenCommand { get; set; }

        /// <summary>
        /// Returns the wrapped history record itself rather than a transaction.
        /// </summary>
        public object GetItem()
        {
            return _history;
        }

        public bool IsCommandActive { get; set; }

        public string Sender { get { return string.Empty; } }

        #endregion

    }
}
