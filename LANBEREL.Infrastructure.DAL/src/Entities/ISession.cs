/*
 * Declares a session record: company identifier, start and end times, a log message, module,
 * session mode and user login.
 */
using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public interface ISession : IEntity
    {
        Guid CompanyID { get; set; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        string LogMessage { get; set; }
        ModuleType ModuleType { get; set; }
        SessionMode SessionType { get; set; }
        string UserLogin { get; set; }
    }
}
