/*
 * Declares a session entity builder whose SetParams takes every ISession value in one call and
 * returns the builder for chaining.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL
{
    public interface ISessionBuilder : IEntityBuilder<ISession>
    {
        ISessionBuilder SetParams(DateTime startDate, DateTime endDate, Guid comapnyId, string logMsg, ModuleType module, SessionMode sessionType, string userLogin);
    }
}
