using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    ///     Активити вывода заголовка обмена почтой
    /// </summary>
    public sealed class NameMemberActivity : Infrastructure.Interface.ForCompanyActivity
    {
        #region Члены

        /// <summary>
        ///     Сервис работы с UoW
        /// </summary>
        private ITaxUoWService _uowService;

        /// <summary>
        ///     ФПД
        /// </summary>
        private ITaxDalFacade _dalFacade;

        #endregion

        #region Конструкторы

        /// <summary>
        ///     Конструктор
        /// </summary>
        /// <param name="dalFacade">ФПД</param>
        /// <param name="uowService">Сервис работы с UOW</param>
        public NameMemberActivity(ITaxDalFacade dalFacade, ITaxUoWService uowService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        #endregion

        #region Реализация действия

        /// <summary>
        ///     реализация действия
        /// </summary>
        /// <param name="progress"></param>
        protected override void InnerRun(LANBEREL.Repository.ProgressReport.IProgressReport progress)
        {
            // Only writes the header. It uses _company from the ForCompanyActivity base, which
            // must be set before Run, and the injected services are not used.
            progress.ReportHeader(string.Format(
                Resources.Infrastructure.Text.StarExchangeMail, 
                _company.TitleWithComment, 
                "ФНС"));
        }

        #endregion
    }
}
