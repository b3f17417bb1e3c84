/*
 * Runs a list of MailActivity children in sequence. All of them use the one mail client and
 * progress report given to this composite's InnerRunActivity. Children are added or removed
 * through the list. The run stops at the first child that reports itself halted.
 */
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Mail.MailLock;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.Activities;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Edo.LogicLayer.Mail
{
    class CompositeMailActivity : MailActivity
    {
        /// <summary>
        /// Insertion order is execution order. List allows the same activity to be added twice, and
        /// Remove drops only the first match.
        /// </summary>
        private List<MailActivity> _mailActivities;
        public CompositeMailActivity(IConnection connection,
            System.Func<MailExchangeMode, IMailClient> mailClientFactoryMethod,
            IMailExchangeLockRepository mailLockSvc,
            MailExchangeMode mode,
            System.Func<IConnection, bool> connIsJoinedToReglament, 
            ILoggerFacade logger)
            : base(connection, mailClientFactoryMethod, mailLockSvc, mode,connIsJoinedToReglament, logger)
        {
            _mailActivities = new List<MailActivity>();
        }
        public void AddActivity(MailActivity activity)
        {
            _mailActivities.Add(activity);
        }
        public void RemoveActivity(MailActivity activity)
        {
            _mailActivities.Remove(activity);
        }
      
        public override void InnerRunActivity(IMailClient mailClient, IProgressReport progress)
        {
            // Each child's InnerRunActivity is called directly with the composite's client. If a
            // child is halted afterwards, the composite halts itself and skips the remaining
            // children. An empty list does nothing.
            foreach (MailActivity activity in _mailActivities)
            {
                activity.InnerRunActivity(mailClient, progress);
                if (activity.IsHalted)
                {
                    Halt();
                    return;
                }
            }
        }
    }
}
