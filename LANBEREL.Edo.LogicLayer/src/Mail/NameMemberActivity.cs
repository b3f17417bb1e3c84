/*
 * A per-company receive step that, when run, only writes a progress header announcing the start of
 * mail exchange for the company set through ForCompany. It offers the same company and
 * received/not-received count members as the full receive activity. Its count properties are not
 * assigned here, so they read zero.
 */
using LANBEREL.Utility.Extensions;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Common;
using LANBEREL.Resources.Edo;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Resources.Infrastructure;

namespace LANBEREL.Edo.LogicLayer.Mail
{
	class NameMemberActivity : Activity, IMailReceiveForCompanyActivity
	{
		private IEdoDalFacade _dalFacade;
		private IEdoUoWService _uowService;
		private ICompany _company;
		public NameMemberActivity(IEdoDalFacade dalFacade, IEdoUoWService uowService)
		{
			dalFacade.ThrowIfNull();
			uowService.ThrowIfNull();
			this._dalFacade = dalFacade;
			this._uowService = uowService;
		}

		public int ReceivedMessagesCount { get; private set; }

		public int NotReceivedMessagesCount { get; private set; }

		public void ForCompany(ICompany company)
		{
			this._company = company;
		}

		protected override void InnerRun(LANBEREL.Repository.ProgressReport.IProgressReport progress)
		{
			// ForCompany must be called before the run, because _company is dereferenced here.
			progress.ReportHeader(string.Format(LANBEREL.Resources.Edo.Text.StartExchangeMail, this._company.TitleWithComment));
		}
	}
}
