using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Конструктор сессии
    /// </summary>
    public class SessionBuilder : BaseEntityBuilder<ISession>,ISessionBuilder
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="session"></param>
        public SessionBuilder(ISession session) : base(session)
        { }

        /// <summary>
        /// Заполняет параметры сессии
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="companyId"></param>
        /// <param name="logMsg"></param>
        /// <param name="module"></param>
        /// <param name="sessionType"></param>
        /// <param name="userLogin"></param>
        /// <returns></returns>
        public ISessionBuilder SetParams(DateTime startDate, DateTime endDate, Guid companyId, string logMsg, ModuleType module, SessionMode sessionType, string userLogin)
        {
            // All seven fields are overwritten together. The start and end dates are not checked
            // against each other, so an end before the start is stored as is.
            _entity.StartDate = startDate;
            _entity.EndDate = endDate;
            _entity.CompanyID = companyId;
            _entity.LogMessage = logMsg;
            _entity.ModuleType = module;
            _entity.SessionType = sessionType;
            _entity.UserLogin = userLogin;
            return this;
        }
    }
}
