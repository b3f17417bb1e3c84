/*
 * Adapts one exchange transaction, or a transaction summary with no transaction behind it, to the
 * row shape the exchange details table binds to. Each getter checks whether a transaction was
 * given and, when none was, returns fixed fallbacks or the summary's type. Dates are chosen by
 * transaction status and converted to local time. The sender depends on whether the connection's
 * company sent the transaction or received it.
 */
using System;
using System.Windows.Input;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Pfr.Module.Views.PfrExchange.PfrExchangeDetailsView.PfrDocumentExchangeAdapter
{
    public class PfrDocumentExchangeAdapter : PropertyChangedObject, IPfrDocumentExchangeAdapter
    {
        #region Штуки.
        /// <summary>
        /// Each constructor sets only one of _transaction and _trInfo, and every getter branches on
        /// _transaction.
        /// </summary>
        private readonly ITransaction _transaction;
		private readonly ITransactionInfo _trInfo;
        private readonly IConnection _connection;
        public PfrDocumentExchangeAdapter(ITransaction Transaction, IConnection connection)
        {
            _transaction = Transaction;
            _connection = connection;
        }
		public PfrDocumentExchangeAdapter(ITransactionInfo trInfo, IConnection connection)
        {
            _trInfo = trInfo;
            _connection = connection;
        }
        #endregion

        #region  Реализация интерфейса IPfrDocumentExchangeAdapter.

        public string DocumentIdentifier
        {
            get
            {
				if (_transaction == null) 
					return string.Empty;
                return _transaction.MainDocument.Identifier.ToString();
            }
        }

        public string TransactionType
        {
            get
            {
				// Summary-only rows show the summary's type, Created as status, no date, no sender
				// and an empty identifier, and they count as viewed.
				if (_transaction == null)
                    return _trInfo.Type.FriendlyName();
                return _transaction.Type.FriendlyName();
            }
        }

        public string Status
        {
            get
            {
				if (_transaction == null)
                    return TransactionStatus.Created.FriendlyName();
                return _transaction.Status.FriendlyName();
            }
        }

        public DateTime? DateTransaction
        {
            get
            {

                // The date matches the status: Received uses ReceiveDate, Sended uses SendDate,
                // any other status uses CreateDate, and a null stored date stays null.
                if (_transaction != null)
                {
                    if (_transaction.Status == TransactionStatus.Received)
                    {
                        return ConvertToLocal(_transaction.ReceiveDate);
                    }
                    else if(_transaction.Status == TransactionStatus.Sended)
                    {
                        return ConvertToLocal(_transaction.SendDate);
                    }
                    else
                        return ConvertToLocal(_transaction.CreateDate);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the given date converted to local time, or null when it has no value.
        /// </summary>
        private DateTime? ConvertToLocal(DateTime? dateTime)
        {
            // ToLocalTime treats a value of unspecified kind as UTC.
            if (dateTime.HasValue)
                return dateTime.Value.ToLocalTime();
            return null;
        }

        public bool ItemViewed
        {
            get 
            { 
                if (_transaction == null)
                    return true;
                return _transaction.Viewed; 
            }
            set 
            {
			// Only a real transaction records the flag, but the change notification is raised
			// either way.
			if (_transaction != null)
                    _transaction.Viewed = value;
                RaisePropertyChanged(() => ItemViewed);
            }
        }

        /// <summary>
        /// Returns null for summary-only rows.
        /// </summary>
        public object GetItem()
        {
            return _transaction;
        }

        public ICommand OpenCommand { get; set; }

        public ICommand ExportToFile { get; set; }
        public ICommand SaveMIME { get; set; }
        public ICommand SaveZip { get; set; }
        public ICommand OpenMIME { get; set; }
        public ICommand OpenZip { get; set; }

        public bool IsCommandActive { get; set; }

        
        public string Sender
        {
            get
            {
                if (_transaction == null)
                    return null;
                // Sent transactions show the connection's company title, and any other status
                // shows the registration number the transaction came from.
                return _transaction.Status == TransactionStatus.Sended
                              ? _connection.Company.TitleWithComment
                              : _transaction.FromRegNumber;
            }
        }

        #endregion
    }
}
