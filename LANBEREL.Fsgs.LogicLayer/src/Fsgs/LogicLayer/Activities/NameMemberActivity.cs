/*
 * Announces the start of the FSGS mail exchange for a company; the run only writes a report
 * header.
 */
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
	public sealed class NameMemberActivity : ForCompanyActivity
	{
        private IFsgsDalFacade _dalFacade; 
        private IFsgsUoWService _uowService;

        private bool _isBackground;

        public NameMemberActivity(IFsgsDalFacade dalFacade, IFsgsUoWService uowService, bool isBackground)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _isBackground = isBackground;
        }
        
        protected override void InnerRun(IProgressReport progress)
        {
            // The company's title with comment and the label "ФСГС" are formatted into the
            // StarExchangeMail resource text, which becomes the report header.
            progress.ReportHeader(string.Format(Text.StarExchangeMail, _company.TitleWithComment, "ФСГС"));
        }	    
    }
}
