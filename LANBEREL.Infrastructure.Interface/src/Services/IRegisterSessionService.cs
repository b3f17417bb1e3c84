/*
 * Records one application session for a company and module, with start and end times, session mode
 * and log text.
 */
using System;
using LANBEREL.Repository.Enums;


namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IRegisterSessionService
    {
        /// <summary>
        /// Регистрация запуска/закрытия приложения
        /// </summary>
        void Registrate(DateTime startDate, DateTime endDate, Guid companyId, string logMsg, ModuleType module, SessionMode sessionType);        
    }
}
