using System;
using System.Linq;
using System.Windows.Input;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Edo.Module.Views.ExchangeDetails
{
    /// <summary>
    /// Row of the exchange details: one transaction of the exchange.
    /// </summary>
    public class TransactionAdapter : ITransactionAdapter
    {
        private readonly IDocExTransaction _transaction;

        public TransactionAdapter(IDocExTransaction transaction, ICommand openCommand)
        {
            _transaction = transaction;
            OpenCommand = openCommand;
        }

        public string DocumentIdentifier
        {
            get { return _transaction.RelatedDocuments.Select(d => d.Identifier.ToString()).FirstOrDefault(); }
        }

        public string TransactionType
        {
            get { return _transaction.Type.ToDescription(); }
        }

        public string Status
        {
            get { return _transaction.Status.ToDescription(); }
        }

        public DateTime? DateTransaction
        {
            get { return _transaction.SendDate ?? _transaction.ReceiveDate ?? _transaction.CreationDate; }
        }

        public ICommand OpenCommand { get; private set; }

        public ICommand ExportToFile { get { return null; } }

        public ICommand SaveMIME { get { return null; } }

        public ICommand SaveZip { get { return null; } }

        public ICommand OpenMIME { get { return null; } }

        public ICommand OpenZip { get { return null; } }

        public object GetItem()
        {
            return _transaction;
        }

        public bool IsCommandActive
        {
            get { return OpenCommand != null; }
        }
    }
}
