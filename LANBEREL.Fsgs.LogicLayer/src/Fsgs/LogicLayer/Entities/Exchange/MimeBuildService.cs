/*
 * Turns each transaction of an exchange that still lacks MIME content into a single-part MIME
 * message. The message carries the transaction's zip package as a base64 attachment and is
 * addressed from the connection's e-mail to its department's e-mail. The message is written into
 * the transaction's MimeContent stream. After that the status service marks the transaction Ready.
 * Failures are reported per transaction and do not stop the loop.
 */
using System;
using TORDALOR.Net.MIME;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using TORDALOR.FSGS.DAL.Enums;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Exchange
{
    public class MimeBuildService : IMimeBuildService
    {
        protected IExchangeStatusService _statusService;

        public MimeBuildService(IExchangeStatusService statusService)
        {
            _statusService = statusService;
        }

        #region IMimeBuildService Members

        public void BuildMimeFor(IDocumentExchange exchange)
        {
            // Uses a background progress reporter, so errors from this overload are not shown to
            // the caller directly.
            BuildMimeFor(exchange, new ProgressReportBackground());
        }

        public void BuildMimeFor(IDocumentExchange exchange, IProgressReport progress)
        {
            // A transaction whose MIME build throws keeps its previous status, and the remaining
            // transactions are still processed.
            foreach (ITransaction tr in exchange.TransactionsWithoutMime)
            {
                try
                {
                    MakeMime(tr, exchange);
                    _statusService.UpdateStatus(tr, exchange, TransactionStatus.Ready);
                }
                catch (Exception e)
                {
                    progress.ReportError(e);
                }
            }
        }

        #endregion

        #region private

        private void MakeMime(ITransaction transaction, IDocumentExchange exchange)
        {
            var connection = exchange.Connection;
            var department = connection.Department;

            Mime mime = GetNewMime(transaction.PackageName, connection.Email, department.Email);
            mime.MainEntity.Subject = transaction.PackageName;
            // The zip stream is used as the attachment body directly, so it is read from its
            // current position during ToStream.
            mime.MainEntity.DataStream = transaction.ZipContent;
            mime.ToStream(transaction.MimeContent);

            // Both streams are rewound after serialization so that later readers start from the
            // beginning instead of from the end.
            transaction.ZipContent.Position = 0;
            transaction.MimeContent.Position = 0;
        }

        private void AddEmailInfo(Mime mime, string mailFrom, string mailTo)
        {
            mime.MainEntity.From = GetAddressList(mailFrom);
            mime.MainEntity.ReplyTo = GetAddressList(mailFrom);
            mime.MainEntity.To = GetAddressList(mailTo);
        }

        private Mime GetNewMime(string packetFileName, string mailFrom, string mailTo)
        {
            Mime mime = new Mime(false);
            mime.MainEntity.Date = DateTime.Now;
            mime.MainEntity.ContentType = MediaType_enum.Application_octet_stream;
            mime.MainEntity.ContentDisposition = ContentDisposition_enum.attachment;
            mime.MainEntity.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
            mime.MainEntity.MimeVersion = "1.0";
            mime.MainEntity.ContentType_Name = packetFileName;
            mime.MainEntity.ContentDisposition_FileName = packetFileName;

            AddEmailInfo(mime, mailFrom, mailTo);
            return mime;
        }

        private AddressList GetAddressList(string email)
        {
            AddressList addrList = new AddressList();
            // The bare address serves as both the display name and the mailbox address.
            addrList.Add(new MailboxAddress(email, email));
            return addrList;
        }
        #endregion
    }
}
