/*
 * Converts ion online reports between the business interface and the LINQ to SQL row, and leaves
 * the report content to subclass hooks. Writing looks up the connection row by its identifier
 * string, calls the content hook, then copies the scalar fields. Reading maps the connection
 * through the injected connection mapper, copies the scalars, then calls the content hook last.
 * Enums are stored as integer codes and the Guid identifier as its string form.
 */
using System.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
    abstract class AbstractIonOnlineReportMapper : LinqToSqlMapper<IIonOnlineReport, IonOnlineReport, TaxDataContext>
    {
        /// <summary>
        /// Used only on the read side to turn the stored connection row into a business connection.
        /// </summary>
        protected IRepositoryMapper<IConnection, Connection> _connectionMapper;

        protected abstract void MapContentToStorage(IIonOnlineReport bEntity, IonOnlineReport sEntity);
        protected abstract void MapContentFromStore(IonOnlineReport sEntity, IIonOnlineReport bEntity);

        public AbstractIonOnlineReportMapper(IRepositoryMapper<IConnection, Connection> connectionMapper, TaxDataContext context)
            : base(context)
        {
            _connectionMapper = connectionMapper;
        }

        /// <summary>
        /// The connection is assigned before MapContentToStorage runs, so a subclass hook can
        /// already reach sEntity.Connection, while scalar fields such as Name are still unset on
        /// the row at that point.
        /// </summary>
        public override void MapBusinesToStorage(IIonOnlineReport bEntity, IonOnlineReport sEntity)
        {
            string connIdentifier = bEntity.Connection.IsNotNull() ? bEntity.Connection.Identifier.ToString() : null;
            // A missing business connection, or an identifier with no matching row, leaves
            // sEntity.Connection null.
            var connection = connIdentifier == null ? null : DataContext.Connections.FirstOrDefault(c => c.Identifier == connIdentifier);

            sEntity.Connection = connection;

            MapContentToStorage(bEntity, sEntity);

            sEntity.CreationDate = bEntity.CreationDate;
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.Name = bEntity.Name;
            sEntity.ReportFormatCode = (int)bEntity.ReportFormat;
            sEntity.ReportTypeCode = (int)bEntity.ReportType;
            sEntity.ReportYear = bEntity.ReportYear;
            sEntity.Viewed = bEntity.Viewed;
        }

        /// <summary>
        /// The connection is mapped only when the row has one; otherwise bEntity.Connection keeps
        /// whatever value it had.
        /// </summary>
        public override void MapStorageToBusines(IonOnlineReport sEntity, IIonOnlineReport bEntity)
        {
            if (sEntity.Connection.IsNotNull())
            {
                bEntity.Connection = _connectionMapper.MapStorageToBusines(sEntity.Connection);
            }

            bEntity.CreationDate = sEntity.CreationDate;
            // The stored string must be in a Guid format, or the Guid constructor throws a
            // FormatException.
            bEntity.Identifier = new System.Guid(sEntity.Identifier);
            bEntity.Name = sEntity.Name;
            bEntity.ReportFormat = (IonOnlineReportFormat)sEntity.ReportFormatCode;
            bEntity.ReportType = (IonOnlineServiceType)sEntity.ReportTypeCode;
            bEntity.ReportYear = sEntity.ReportYear;
            bEntity.Viewed = sEntity.Viewed;

            MapContentFromStore(sEntity, bEntity);
        }

        /// <summary>
        /// Builds a fresh IonOnlineReportEntity and fills it through the two-argument overload, so
        /// the content hook runs here as well.
        /// </summary>
        public override IIonOnlineReport MapStorageToBusines(IonOnlineReport sEntity)
        {
            var result = new IonOnlineReportEntity();
            MapStorageToBusines(sEntity, result);
            return result;
        }
    }
}
