/*
 * Supplies the shared repository base with the session-specific pieces: a builder, a blank
 * business entity, a row lookup by identifier and a filtered report query over the sessions table.
 * ExecuteQuery starts from all sessions and narrows them with each report parameter that is set.
 * Unset parameters add no condition, so an empty query returns every session, and the set ones
 * combine as AND.
 */
namespace LANBEREL.Infrastructure.DAL.Implimentation.Repositories
{
    using System;
    using System.Linq;

    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
    using LANBEREL.Infrastructure.DAL.Repositories;
    using LANBEREL.Repository.DAL.Repositories;
    using LANBEREL.UnitOfWork;

    internal class SessionRepository
        : BaseLTSqlQObjRepository<ISession, Session, ISessionBuilder, InfrastructureDataContext, SessionReportQueryParam>, 
          ISessionRepository
    {
        public SessionRepository(Func<InfrastructureDataContext, IRepositoryMapper<ISession, Session>> mapperGenerator)
            : base(mapperGenerator)
        {
        }

        public SessionRepository(
            Func<InfrastructureDataContext, IRepositoryMapper<ISession, Session>> mapperGenerator, 
            InfrastructureDataContext context)
            : base(mapperGenerator, context)
        {
        }

        /// <summary>
        /// Empty, so deleting a session adds no steps of its own.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(ISession entity)
        {
        }

        /// <summary>
        /// Session changes are applied through a SessionBuilder wrapped around the given business
        /// entity.
        /// </summary>
        protected override ISessionBuilder GetBuilder(ISession entity)
        {
            return new SessionBuilder(entity);
        }

        protected override ISession GetNewBusinessEntity()
        {
            return new SessionEntity();
        }

        #region BaseEntityLTSqlRepository

        protected override Session Find(ISession bEntity)
        {
            // Rows keep the identifier as a string, so the business identifier is converted with
            // ToString before comparing; FirstOrDefault yields null when no row matches.
            string identifier = bEntity.Identifier.ToString();
            return this.Table.FirstOrDefault(e => e.Identifier == identifier);
        }

        #endregion

        #region BaseEntityLTSqlQueryObjectRepository

        protected override IQueryable<Session> ExecuteQuery(InfrastructureDataContext context, SessionReportQueryParam query)
        {
            IQueryable<Session> sessions = context.Sessions.AsQueryable();
            if (query.CompanyIdentifier.HasValue)
            {
                // Both sides are lowercased so the company match ignores letter case however the
                // stored CompanyId was written.
                string identifier = query.CompanyIdentifier.Value.ToString().ToLower();
                sessions = sessions.Where(c => c.CompanyId.ToLower() == identifier);
            }

            if (query.FromDate.HasValue)
            {
                // Both date bounds are inclusive: with both set, a session starting exactly at
                // FromDate or at ToDate is kept.
                sessions = sessions.Where(c => c.StartDate >= query.FromDate);
            }

            if (query.ToDate.HasValue)
            {
                sessions = sessions.Where(c => c.StartDate <= query.ToDate);
            }

            if (query.Module.HasValue)
            {
                // The module column holds a byte, so the enum is cast once here and the filter
                // compares against that plain value.
                byte moduleType = (byte)query.Module.Value;
                sessions = sessions.Where(c => c.ModuleType == moduleType);
            }

            if (!String.IsNullOrEmpty(query.UserLogin))
            {
                // Login is matched ignoring case; a null or empty UserLogin leaves the sessions
                // unfiltered.
                sessions = sessions.Where(c => c.UserLogin.ToLower() == query.UserLogin.ToLower());
            }

            return sessions;
        }

        #endregion
    }
}
