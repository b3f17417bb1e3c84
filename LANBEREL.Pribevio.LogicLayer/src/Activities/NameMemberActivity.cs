/*
 * Reports a progress header that names the set company and the "ФСС" exchange target; it reads and
 * changes no data.
 */
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	public sealed class NameMemberActivity : ForCompanyActivity
	{
		private readonly IPribevioDalFacade _dalFacade;
		private readonly IPribevioUoWService _uowService;
		private bool _isBackground;

		public NameMemberActivity(IPribevioDalFacade dalFacade, IPribevioUoWService uowService, bool isBackground)
		{
			_dalFacade = dalFacade;
			_uowService = uowService;
			_isBackground = isBackground;
		}

		protected override void InnerRun(IProgressReport progress)
		{
			// Needs _company to be set, and with none set this line throws.
			progress.ReportHeader(string.Format(Text.StarExchangeMail, this._company.TitleWithComment, "ФСС"));
		}
	}
}
