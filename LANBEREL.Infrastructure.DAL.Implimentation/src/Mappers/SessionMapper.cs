/*
 * Maps sessions between ISession and the Session storage row in both directions. The two Guid
 * fields, Identifier and CompanyID, are stored as strings, and the two enums are stored as bytes.
 * Dates, log message and user login are copied unchanged. The one-argument overload builds a new
 * SessionEntity and fills it through the two-argument one.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Mappers
{
    internal class SessionMapper : LinqToSqlMapper<ISession, Session, InfrastructureDataContext>
    {
        public SessionMapper(InfrastructureDataContext context)
            : base(context)
        {

        }

        public override void MapBusinesToStorage(ISession bEntity, Session sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.StartDate = bEntity.StartDate;
            sEntity.EndDate = bEntity.EndDate;
            sEntity.CompanyId = bEntity.CompanyID.ToString();
            sEntity.LogMessage = bEntity.LogMessage;
            // This byte cast round-trips only if every ModuleType and SessionMode value fits in
            // 0–255.
            sEntity.ModuleType = (byte)bEntity.ModuleType;
            sEntity.SessionType = (byte)bEntity.SessionType;
            sEntity.UserLogin = bEntity.UserLogin;
        }

        public override void MapStorageToBusines(Session sEntity, ISession bEntity)
        {
            bEntity.Identifier = new System.Guid(sEntity.Identifier.ToString());
            bEntity.StartDate = sEntity.StartDate;
            bEntity.EndDate = sEntity.EndDate;
            // Throws if CompanyId is null or is not a parsable Guid string.
            bEntity.CompanyID = new System.Guid(sEntity.CompanyId);
            bEntity.LogMessage = sEntity.LogMessage;
            // Casting back does not check that the byte names a defined enum member.
            bEntity.ModuleType = (Repository.Enums.ModuleType)sEntity.ModuleType;
            bEntity.SessionType = (Repository.Enums.SessionMode)sEntity.SessionType;
            bEntity.UserLogin = sEntity.UserLogin;
        }

        public override ISession MapStorageToBusines(Session sEntity)
        {
            SessionEntity entity = new SessionEntity();
            MapStorageToBusines(sEntity, entity);
            return entity;
        }
    }
}
