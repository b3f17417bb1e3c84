/*
 * Asks a mail connection whether new messages are waiting and how many, without receiving any of
 * them. The class derives from MailActivity and passes MailExchangeMode.Reply to the base. Its
 * InnerRunActivity is handed a mail client that has already been created. It stores both results
 * in settable properties, which the caller reads after the run.
 */
using LANBEREL.Utility.Extensions;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Mail.MailLock;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Edo.LogicLayer.Mail
{
    class CheckMailActivity : MailActivity,  LANBEREL.Repository.Activities.ICheckNewMailActivity
    {
        private IEdoDalFacade _dalFacade;
        private IEdoUoWService _uowService;

        public CheckMailActivity(IConnection connection,
            System.Func<MailExchangeMode, IMailClient> mailClientFactoryMethod,
            IMailExchangeLockRepository mailLockSvc,
            IEdoDalFacade dalFacade,
            IEdoUoWService uowService,
            System.Func<IConnection, bool> connIsJoinedToReglament,
            ILoggerFacade logger)
            : base(connection, mailClientFactoryMethod, mailLockSvc, MailExchangeMode.Reply, connIsJoinedToReglament, logger)
        {
            dalFacade.ThrowIfNull();
            uowService.ThrowIfNull();
            // These defaults mean that a caller reading the properties before any run, or after a
            // run that was already halted, sees no new mail.
            this.HaveNewMessages = false;
            this.NewMessagesCount = 0;
            this._dalFacade = dalFacade;
            this._uowService = uowService;
        }
        public override void InnerRunActivity(IMailClient mailClient, IProgressReport progress)
        {
            if (IsHalted == true)
            {
                return;
            }

            // The flag and the count come from two separate client calls. Nothing here reconciles
            // them if they disagree.
            this.HaveNewMessages = mailClient.HaveNewMessages();
            this.NewMessagesCount = mailClient.GetNewMessagesCount();
        }
        public bool HaveNewMessages { get; set; }
        public int NewMessagesCount { get; set; }
    }
}
