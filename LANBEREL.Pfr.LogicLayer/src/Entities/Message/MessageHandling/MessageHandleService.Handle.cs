/*
 * Processes one received message from the processing queue. It loads the package from the
 * message's first attachment, verifying it against the company CEO certificate. It then finds the
 * exchange by the package's exchange ID, falling back to ExtraFindDocumentExchange, and adds a
 * received transaction with the raw MIME content. UpdateDocumentExchange updates the exchange
 * before it is saved. The exchange's viewed flag and status from before the change are returned
 * for the caller to compare.
 */
using System;
using System.IO;
using System.Linq;
using TORDALOR.Net.MIME;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling
{
    public partial class MessageHandleService
    {
        /// <summary>
        /// Unpacks the message's package, finds its exchange (or makes one for server packages),
        /// adds the received transaction with the package's files and runs the typed handler.
        /// </summary>
        private void DoHandle(Mime msg, IProcessingQueueItem item, out IDocumentExchange exchange,
            out ITransaction transaction, out IConnection connection, out bool beforeViewedState,
            out DocumentExchangeStatus statusBefore)
        {
            // First throws if no connection matches the queue item's connection identifier.
            connection = Context.Repositories.ConnectionRepository
                .Query(new PfrConnectionQueryParam { ConnectionIdentifiers = new[] { item.RelatedConnectionIdentifier } })
                .First();

            Package package;
            // The package is loaded while the temporary stream is still open.
            using (var stream = StreamLocator.GetTempStream())
            {
                // Only the first attachment is read.
                msg.Attachments[0].DataToStream(stream);
                try
                {
                    package = Package.Load(stream, true, true, false, _cryptoService, connection.Company.CeoCertificate);
                }
                catch (Exception ex)
                {
                    // Any load failure is rethrown as a PFRException whose message includes the
                    // original error, with the original error kept as the inner exception.
                    throw new LANBEREL.Pfr.Repository.PFRException(string.Format(Text.ErrCantHandlePackage, string.Empty, ex.Message), ex);
                }
            }
            // Set before the exchange lookup, so it is already known if the lookup fails.
            ExchangeGuid = package.ExchangeID;

            exchange = Context.Repositories.ExchangeRepository
                .Query(new PfrExchangeQueryParam { ExchangeId = package.ExchangeID })
                .FirstOrDefault()
                ?? ExtraFindDocumentExchange(connection, item, package);

            // Taken before the transaction is added and before UpdateDocumentExchange runs, so the
            // outputs show the state as it was before this message.
            beforeViewedState = exchange.Viewed;
            statusBefore = exchange.Status;

            // One timestamp serves as both the creation and the receive time.
            var now = DateTime.UtcNow;
            transaction = exchange.AddTransaction(package.TransactionType);
            transaction.Status = TransactionStatus.Received;
            transaction.Subject = msg.MainEntity.Subject;
            transaction.From = item.From;
            transaction.To = item.To;
            transaction.CreateDate = now;
            transaction.ReceiveDate = now;
            transaction.FromRegNumber = package.SenderID;
            transaction.ToRegNumber = package.RecepientID;
            transaction.PackageVersion = package.Version;

            // The item's content is rewound before the copy so it is copied whole, and rewound
            // afterwards so it can be read again.
            item.Content.Position = 0;
            item.Content.StreamCopyTo(transaction.MimeContent);
            item.Content.Position = 0;

            // UpdateDocumentExchange runs before the save, so its changes are stored together with
            // the new transaction.
            UpdateDocumentExchange(connection, item, package, exchange, transaction);
            Context.Repositories.ExchangeRepository.Save(exchange);
        }
    }
}
