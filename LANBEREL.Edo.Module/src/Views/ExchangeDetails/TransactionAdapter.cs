using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Microsoft.Practices.Prism.Commands;
using TORDALOR.Net.MIME;

namespace LANBEREL.Edo.Module.Views.ExchangeDetails
{
    /// <summary>
    /// Row of the exchange details: one transaction of the exchange. Its document's body, and the
    /// package of the mail message that carried it (MIME, or the zipped EDO package), are written
    /// to a file: a chosen one to save (<c>save</c> asks for it by a proposed name), a temporary
    /// one to open (<c>open</c> makes it by an extension and shows it).
    /// </summary>
    public class TransactionAdapter : ITransactionAdapter
    {
        private readonly IDocExTransaction _transaction;

        public TransactionAdapter(IDocExTransaction transaction, ICommand openCommand, Func<IDocument, Stream> content,
            Func<IDocument, IMessage> message, Action<string, Action<string>> save, Action<string, Action<string>> open)
        {
            _transaction = transaction;
            OpenCommand = openCommand;
            var document = transaction.RelatedDocuments.FirstOrDefault();
            Action<string> writeMime = path => { var m = message(document); Mime.ParseFromStart(m.MimeContent, m.ZipContent).ToFile(path); };
            Action<string> writeZip = path => File.WriteAllBytes(path, message(document).ZipContent.ReadAllBytes());
            Func<bool> hasMessage = () => IsCommandActive;
            ExportToFile = new DelegateCommand(() => save(Path.ChangeExtension(document.OriginalName ?? document.Name, ".xml"),
                path => File.WriteAllBytes(path, content(document).ReadAllBytes())), () => document != null);
            SaveMIME = new DelegateCommand(() => save(document.Identifier + ".mime", writeMime), hasMessage);
            SaveZip = new DelegateCommand(() => save(document.Identifier + ".edi", writeZip), hasMessage);
            OpenMIME = new DelegateCommand(() => open(".mime.txt", writeMime), hasMessage);
            OpenZip = new DelegateCommand(() => open(".edi", writeZip), hasMessage);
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

        public ICommand ExportToFile { get; private set; }

        public ICommand SaveMIME { get; private set; }

        public ICommand SaveZip { get; private set; }

        public ICommand OpenMIME { get; private set; }

        public ICommand OpenZip { get; private set; }

        public object GetItem()
        {
            return _transaction;
        }

        public bool IsCommandActive
        {
            get { return _transaction.RelatedDocuments.FirstOrDefault()?.RelatedMessageIdentifier != null; }
        }
    }
}
