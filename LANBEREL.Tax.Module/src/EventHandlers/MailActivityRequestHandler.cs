/*
 * Builds the ordered list of mail activities for one company when a MailActivityRequestEvent is
 * handled. The first step checks, in a read-only unit of work, that the company has at least one
 * available connection; if it has none, no activity is added. Otherwise the activities are added
 * in this order: name-member, reporting receive sync, a compound of mail receive then mail
 * process, mail send, and reporting send sync. The receive and send steps are skipped for
 * companies in FixedRepresentative mode. Each wrapped step returns early when its cancel callback
 * says so.
 */
using TORDALOR.Infrastructure.Library;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Utility.Prism;
using System;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Обработчик запроса для компании действий по получению и оптравке почты
    /// </summary>
    public sealed class MailActivityRequestHandler : IPracticesEventHandler<MailActivityRequestEvent>
    {
        private readonly ITaxActivitiesSet _taxActivities;
        private readonly ITaxDalFacade _dalFacade;
        private readonly ITaxUoWService _uowService;

        /// <summary>
        /// Конструктор
        /// </summary>
        public MailActivityRequestHandler(ITaxActivitiesSet taxActivities,ITaxDalFacade dalFacade, ITaxUoWService uowService)
        {
            _taxActivities = taxActivities;
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        /// <summary>
        /// Обработка события
        /// </summary>
        public void Handle(MailActivityRequestEvent mailEvent)
        {
            // The scope covers only the connection check and is disposed before any activity is
            // built.
            using (_uowService.GetReadonlyScope())
            {
                var connRep = _dalFacade.Repositories.ConnectionRepository;
                var connParam = new ConnectionQueryParam()
                {
                    IsAvailable = true,
                    CompanyIdentifiers = new Guid[] {mailEvent.Company.Identifier}
                };
                if (!connRep.QueryExists(connParam))
                {
                    return;
                }
            }

            IForCompanyActivity nameMemberActivity = _taxActivities.GetNameMemberActivity();
            // The name-member activity is wrapped in a compound that holds just this one activity.
            mailEvent.AddActivity(new CompoundForCompanyActivity(new[] { nameMemberActivity }));

            mailEvent.AddActivity(_taxActivities.GetReportingReceiveSyncActivity());

            var mailReceiveActivity = _taxActivities.GetMailReceiveAllActivity();
            // Receive is wrapped in a lambda so the representative-mode check runs against
            // whichever company the activity is later run for.
            var actionNameMemberActivity = new ActionForCompanyActivity(
                (company, progress, needCancel) =>
                {
                    if(needCancel())
                        return;
                    if (company.RepresentativeMode == RepresentativeModeEnum.FixedRepresentative)
                        return;

                    mailReceiveActivity.ForCompany(company);
                    mailReceiveActivity.Run(progress);
                }
            );

            var mailProcessActivity = _taxActivities.GetMailProcessAllActivity();
            var actionprocessActivity = new ActionForCompanyActivity(
                (company, progress, needCancel) =>
                {
                    if (needCancel())
                        return;
                    // This reads ReceivedCount from the same mailReceiveActivity instance captured
                    // above. That is why it sits after the receive action in the compound's array:
                    // processing is skipped when the receive run reported zero messages.
                    if (mailReceiveActivity.ReceivedCount == 0)
                        return;

                    mailProcessActivity.ForCompany(company);
                    mailProcessActivity.Run(progress);
                }
            );

            mailEvent.AddActivity(new CompoundForCompanyActivity(new IForCompanyActivity[]
                {
                    actionNameMemberActivity,
                    actionprocessActivity
                })
            );

            var mailSendActivity = _taxActivities.GetMailSendAllActivity();
            var actionMailSendActivity = new ActionForCompanyActivity(
                (company, progress, needCancel) =>
                {
                    if (needCancel())
                        return;
                    if (company.RepresentativeMode == RepresentativeModeEnum.FixedRepresentative)
                        return;
                    
                    mailSendActivity.ForCompany(company);
                    mailSendActivity.Run(progress);
                }
            );

            mailEvent.AddActivity(actionMailSendActivity);
            // The send sync is added last, after the mail send action.
            mailEvent.AddActivity(_taxActivities.GetReportingSendSyncActivity());
        }
    }
}
