/*
 * Wraps one transaction as a row of the exchange details list. Display properties read straight
 * from the transaction, ItemViewed writes back to it, and OpenCommand calls the action supplied by
 * the owner with this transaction.
 */
using System;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Pribevio.Module.Views.ExchangeDetails
{
    /// <summary>
    /// One transaction of an exchange in the details list; Open shows its document.
    /// </summary>
    public class DocumentExchangeAdapter : PropertyChangedObject, IDocumentExchangeAdapter
    {
        private readonly ITransaction _transaction;
        private bool _isCommandActive = true;

        public DocumentExchangeAdapter(ITransaction transaction, Action<ITransaction> openAction)
        {
            _transaction = transaction;
            // The command's enabled state is read from IsCommandActive, which starts true.
            OpenCommand = new DelegateCommand(() => openAction(_transaction), () => IsCommandActive);
        }

        public string DocumentIdentifier
        {
            // Null when the transaction has no main document, otherwise that document's identifier
            // as text.
            get { return _transaction.MainDocument == null ? null : _transaction.MainDocument.Identifier.ToString(); }
        }

        public string TransactionType
        {
            // The text comes from the attribute on the transaction type's enum value.
            get { return EnumAttributeReader.GetStringValueFrom(_transaction.Type); }
        }

        public string Sender
        {
            get { return null; }
        }

        public string Status
        {
            get { return _transaction.StatusUI; }
        }

        public DateTime? DateTransaction
        {
            get { return _transaction.SendDate; }
        }

        public bool ItemViewed
        {
            get { return _transaction.Viewed; }
            set
            {
                // Changes the transaction entity itself; nothing here saves it.
                _transaction.Viewed = value;
                RaisePropertyChanged(() => ItemViewed);
            }
        }

        public object GetItem()
        {
            // Returns the wrapped transaction, not the adapter.
            return _transaction;
        }

        public bool IsCommandActive
        {
            get { return _isCommandActive; }
            set
            {
                _isCommandActive = value;
                RaisePropertyChanged(() => IsCommandActive);
            }
        }

        public ICommand OpenCommand { get; private set; }
    }
}
