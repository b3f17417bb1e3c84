/*
 * Prepares the first transaction of a document exchange for sending. Each document gets a
 * signature entry for the configured signer role, and XML documents of PfrXml exchanges are signed
 * with the company's CEO certificate. A Kpp value is then requested through an event, the
 * transport service builds the package, and a MIME builder chosen for the exchange builds the
 * MIME. Any exception is logged, reported to progress and ends in Halt instead of propagating.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

using GostCryptography.Services;

using Microsoft.Practices.Prism.Events;

using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

using LANBEREL.Utility.Log.Log4Net;


namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public class SignAndCryptActivity : Activity
    {
        private static readonly ILog log = Logger.GetLog(typeof(SignAndCryptActivity));

        protected readonly IPfrTransportService _transportService;
        protected readonly ITransactionMimeBuilderFactory _mimeBuilderFactory;
        protected readonly IGostCryptoService _gostCryptoService;
        protected readonly IEventAggregator _eventAggregator;

        protected IDocumentExchange _exchange;
        protected SignerRole _signRole;
        protected IConnection _connection;

        public SignAndCryptActivity(IDocumentExchange exchange, SignerRole signRole, IConnection connection, IPfrTransportService transportService,
            ITransactionMimeBuilderFactory mimeBuilderFactory, IGostCryptoService gostCryptoService, IEventAggregator eventAggregator)
        {
            _transportService = transportService;
            _mimeBuilderFactory = mimeBuilderFactory;
            _gostCryptoService = gostCryptoService;
            _eventAggregator = eventAggregator;
            _exchange = exchange;
            _signRole = signRole;
            _connection = connection;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                ITransaction transaction = _exchange.Transactions.First();
                progress.ReportProgress(string.Format("Формирование пакета {0}...", transaction.MainDocument.DocumentType.ToDescription()));
                // Signatures are added first, so BuildPackage receives documents that already
                // carry them.
                AddCeoSignaturesIfNeed(transaction);
                var kppEvent = new RequestKppEventArg(_connection.Company);

                // Subscribers may set Kpp on the argument while the event is published; whatever
                // it holds afterwards, possibly nothing, is passed to BuildPackage.
                _eventAggregator.GetEvent<RequestKppEvent>().Publish(kppEvent);
                _transportService.BuildPackage(transaction, _exchange, _signRole, _connection, kppEvent.Kpp);
                IExchangeMimeBuilder mimeBuilder = _mimeBuilderFactory.CreateMimeBuilder(_exchange, transaction);
                // No MIME builder for this exchange: the activity halts without building MIME and
                // without reporting an error.
                if (mimeBuilder.IsNull())
                {
                    Halt();
                    return;
                }
                mimeBuilder.BuildMime(transaction);
            }
            catch (System.Exception ex)
            {
                // Not rethrown, unlike in the mail activities; callers learn of the failure only
                // through progress and the halted state.
                log.Error(ex.Message, ex);
                progress.ReportError(ex);
                Halt();
            }
        }

        private void AddCeoSignaturesIfNeed(ITransaction transaction)
        {
            foreach (IDocument document in transaction.Documents)
            {
                // Reuses the first signature with this role or adds an empty one, so every
                // document has a signature of the role even when its content is not signed below.
                ISignature documentSignture =
                    document.Signatures.FirstOrDefault(
                    s => s.Type == _signRole) 
                    ?? document.AddSignature(Stream.Null, string.Empty, string.Empty);
                documentSignture.Type = _signRole;

                if (_exchange.Type == ExchangeType.PfrXml && document.Content.IsXml())
                {
                    var xml = new XmlDocument { PreserveWhitespace = true };
                    // Rewinding before and after the load leaves the content stream at its start
                    // for later readers.
                    document.Content.Position = 0;
                    xml.Load(document.Content);
                    document.Content.Position = 0;
                    XmlDocument signedXml = _gostCryptoService.SignXml(xml, new[] { new SignerInfo() { Certificate = _connection.Company.CeoCertificate } });

                    // Clears earlier signature bytes so that a shorter new result leaves no tail
                    // of the old one.
                    documentSignture.Content.SetLength(0);

                    // Writes UTF-8 without a byte order mark.
                    using (XmlWriter textWriter = XmlWriter.Create(documentSignture.Content,
                        new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                    {
                        signedXml.Save(textWriter);
                    }
                    documentSignture.Content.Position = 0;
                    documentSignture.CertThumbprint = _connection.Company.CeoCertificateThumbprint;
                }
            }
        }

    }

}
