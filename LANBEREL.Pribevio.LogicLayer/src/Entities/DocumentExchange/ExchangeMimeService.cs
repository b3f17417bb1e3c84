/*
 * Wraps each packed transaction's package into a single-part MIME message and stores the result in
 * the transaction's MIME stream. For each transaction the message header gets the connection's
 * email as sender and reply-to, a server address from settings as recipient, and the exchange ID
 * as message ID. The package bytes become a base64 attachment named after the package. After each
 * successful build the transaction is set to MimeBuilded. The first failure is logged and
 * rethrown, which stops the loop: transactions already handled keep their new status, and the rest
 * are left as they were.
 */
using System;
using System.IO;
using TORDALOR.Net.MIME;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Resources.Pribevio;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Log.Log4Net;
using LANBEREL.Pribevio.LogicLayer.Infrastructure;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange
{
    public class ExchangeMimeService : IExchangeMimeService
    {
        #region Поля
        protected IExchangeStatusService _statusService;
        protected IPribevioSettingsService _settingsService;

        private static readonly ILog Log = Logger.GetLog(typeof(ExchangeMimeService));
        #endregion

        public ExchangeMimeService(IExchangeStatusService statusService, IPribevioSettingsService settingsService)
        {
            _statusService = statusService;
            _settingsService = settingsService;
        }


        #region Реализация интерфейса

        public void BuildMime(IDocumentExchange documentExchange)
        {
            // Transactions are handled one by one in the order PackedTransactions yields them.
            foreach (var tran in documentExchange.PackedTransactions)
            {
                BuildMime(documentExchange, tran);
            }
        }
        #endregion

        #region Основные методы
        private void BuildMime(IDocumentExchange exchange, ITransaction transaction)
        {
            try
            {
                MakeMime(exchange, transaction);
                // The status changes only after MakeMime has finished, so a transaction whose MIME
                // failed keeps its previous status.
                _statusService.UpdateStatus(exchange, transaction, TransactionStatus.MimeBuilded);
            }
            catch (Exception exc)
            {
                Log.Error(Text.ErrorMimeManager, exc);
                throw;
            }
        }

        private void MakeMime(IDocumentExchange exchange, ITransaction transaction)
        {
            var pribevioInfo = exchange.Connection;
            var packetFileName = transaction.PackageName;

            // The recipient address comes from the settings; the sender is the connection's own
            // Email.
            var pribevioEmail = _settingsService.GetSetting<string>("pribevio:PribevioServerEMail");
            var mime = GetNewMime(packetFileName, pribevioInfo.Email, pribevioEmail, exchange.ExchangeID);

            //если документ обозревателя ПВЭД, то ставим свойство об этом в Mime
            if (transaction.MainDocument.Type == DocumentType.PostForInfo)
            {
                mime.MainEntity.XTaxType = "POVED";
            }

            //если документ обозревателя ПСС, то ставим свойство об этом в Mime
            if (transaction.MainDocument.Type == DocumentType.PostForStrah)
            {
                mime.MainEntity.XTaxType = "INCENTIVEPAYMENTS";
            }

            mime.MainEntity.Subject = packetFileName;

            using (Stream stream = StreamLocator.GetTempStream())
            {
                // Rewinding matters because the package builder may leave the stream at its end,
                // and the MIME writer reads from the current position.
                transaction.PackageContent.Position = 0;

                mime.MainEntity.DataStream = transaction.PackageContent;
                mime.ToStream(stream);
                
                // The message is first written to a temporary stream, which is then rewound and
                // copied in 4096-byte blocks into MimeContent. That stream is rewound too, so
                // later readers start at the first byte.
                stream.Position = 0;

                stream.StreamCopyTo(transaction.MimeContent, 4096);
                transaction.MimeContent.Position = 0;
            }
        }

        private Mime GetNewMime(string packetFileName, string mailFrom, string mailTo, string messageID)
        {
            var mime = new Mime(false);
            mime.MainEntity.Date = DateTime.Now;
            // One attachment entity holds the whole package, base64-encoded, with packetFileName
            // as both content name and file name.
            mime.MainEntity.ContentType = MediaType_enum.application_OCTET_STREAM;
            mime.MainEntity.ContentDisposition = ContentDisposition_enum.attachment;
            mime.MainEntity.ContentTransferEncoding = ContentTransferEncoding_enum.base64;
            mime.MainEntity.MimeVersion = "1.0";
            mime.MainEntity.MessageID = messageID;
            mime.MainEntity.ContentType_Name = packetFileName;
            mime.MainEntity.ContentDisposition_FileName = packetFileName;

            AddEmailInfo(mime, mailFrom, mailTo);

            return mime;
        }

        private void AddEmailInfo(Mime mime, string mailFrom, string mailTo)
        {
            mime.MainEntity.From = GetAddressList(mailFrom);
            mime.MainEntity.ReplyTo = GetAddressList(mailFrom);
            mime.MainEntity.To = GetAddressList(mailTo);
        }

        private AddressList GetAddressList(string email)
        {
            var list = new AddressList();
            // The address serves as both display name and mailbox, giving one entry per list.
            list.Add(new MailboxAddress(email, email));
            return list;
        }
        #endregion
    }
}
