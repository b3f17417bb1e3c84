/*
 * Keeps ion online report content in a file whose path is built from the company identifier of the
 * report's connection, the report name, the report type and the creation date. The base mapper
 * calls these hooks during its mapping.
 */
using System.IO;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Implementation.Utility;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
    class FilestoreIonOnlineReportMapper : AbstractIonOnlineReportMapper
    {
        private IFilePathBuilder _pathBuilder;

        public FilestoreIonOnlineReportMapper(
            IFilePathBuilder pathBuilder,
            IRepositoryMapper<IConnection, Connection> connectionMapper, TaxDataContext context)
            : base(connectionMapper, context)
        {
            _pathBuilder = pathBuilder;
        }

        protected override void MapContentToStorage(IIonOnlineReport bEntity, IonOnlineReport sEntity)
        {
            // Relies on the base mapper having set sEntity.Connection before this hook runs. Name,
            // type and date are taken from the business entity, since they are not yet copied to
            // the row.
            using (var fs = File.Create(_pathBuilder.GetPathForIonOnlineReport(sEntity.Connection.Company.Identifier, bEntity.Name, bEntity.ReportType, bEntity.CreationDate)))
            {
                bEntity.Content.Position = 0;
                bEntity.Content.StreamCopyTo(fs);
            }
        }

        protected override void MapContentFromStore(IonOnlineReport sEntity, IIonOnlineReport bEntity)
        {
            // The stored type code is cast back to the enum so the path matches the one built on
            // write. A missing file makes OpenRead throw.
            using (var fs = File.OpenRead(_pathBuilder.GetPathForIonOnlineReport(sEntity.Connection.Company.Identifier, sEntity.Name, (IonOnlineServiceType)sEntity.ReportTypeCode, sEntity.CreationDate)))
            {
                // The target is rewound before copying and again afterwards, so the caller reads
                // the report from the start.
                bEntity.Content.Position = 0;
                fs.Position = 0;
                fs.StreamCopyTo(bEntity.Content);
                bEntity.Content.Position = 0;
            }
        }
    }
}
