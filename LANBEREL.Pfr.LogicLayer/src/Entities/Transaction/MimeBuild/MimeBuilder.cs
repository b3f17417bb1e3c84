/*
 * Turns a transaction into a serialized MIME message that carries its zip as a single Base64
 * attachment. BuildMime fills a fresh Mime with addresses, subject, date and attachment headers
 * taken from the transaction. It then hands the message to the subclass's InnerBuildMime for extra
 * headers and writes the result into transaction.MimeContent through a temporary stream. The
 * private Mime property holds the message between these steps and is overwritten on each call, so
 * one instance must not build two transactions at the same time.
 */
using System;
using TORDALOR.Net.MIME;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild
{
	/// <summary>
	/// Базовый класс для построителей сообщений
	/// </summary>
	public abstract class MimeBuilder : IExchangeMimeBuilder
	{

		/// <summary>
		/// Stored for subclasses; BuildMime itself uses none of these four services.
		/// </summary>
		protected IPfrDalFacade _dalFacade;
        protected IPfrSettingsService _settingsService;
        protected IExchangeConfiguration _exchangeConfig;
        protected IWcfFactory _wcfFactory;

        public MimeBuilder(IPfrDalFacade dalFacade, IPfrSettingsService settingsService, IExchangeConfiguration exchangeConfig, IWcfFactory wcfFactory)
        {
            _dalFacade = dalFacade;
            _settingsService = settingsService;
            _exchangeConfig = exchangeConfig;
            _wcfFactory = wcfFactory;
        }

        private Mime Mime { get; set; }
        /// <summary>
        /// Строит MIME-сообщение на основе данных из транзакции.
        /// </summary>
        /// <param name="transaction"></param>
		public void BuildMime(ITransaction transaction)
        {
            // A new message per call, so headers from a previous transaction never carry over.
            Mime = new Mime(false);

            var from = new AddressList();
            from.Add(new MailboxAddress(transaction.From, transaction.From));
            Mime.MainEntity.From = from;

            var replyTo = new AddressList();
            replyTo.Add(new MailboxAddress(transaction.From, transaction.From));
            Mime.MainEntity.ReplyTo = replyTo;


            var to = new AddressList();
            to.Add(new MailboxAddress(transaction.To, transaction.To));
            Mime.MainEntity.To = to;

            Mime.MainEntity.Subject = transaction.Subject;
            Mime.MainEntity.Date = DateTime.Now;
            Mime.MainEntity.MimeVersion = "1.0";

            Mime.MainEntity.ContentType = MediaType_enum.Application;
            Mime.MainEntity.ContentType_Name = transaction.ZipContentName;

            Mime.MainEntity.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
            Mime.MainEntity.ContentDisposition = ContentDisposition_enum.Attachment;
            Mime.MainEntity.ContentDisposition_FileName = transaction.ZipContentName;
            // The zip is rewound because it may have been written or read to its end; otherwise
            // the attachment data would be taken from its current position.
            transaction.ZipContent.Position = 0;
            Mime.MainEntity.DataStream = transaction.ZipContent;

            using (var realOutputStream = StreamLocator.GetTempStream())
            {
                // The subclass runs after all common headers are set, so it may overwrite any of
                // them, and the Mime it returns is the one serialized.
                Mime = InnerBuildMime(Mime);
                Mime.ToStream(realOutputStream);
                // Rewound so the copy into MimeContent starts from the first byte written.
                realOutputStream.Position = 0;
                realOutputStream.StreamCopyTo(transaction.MimeContent);
            }
		}

        //конкретные реализации
        protected abstract Mime InnerBuildMime(Mime Mime);
	}
}
