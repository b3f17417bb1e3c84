/*
 * Maps disabled-reporting records between the business interface and the Linq to SQL storage row.
 * Companies are linked through their Guid identifier, which is stored as a string. Reading back
 * from storage builds a fresh DisabledReportingEntity and fills it with the two-argument overload.
 */
using System;
using System.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;

namespace LANBEREL.Tax.DAL.Implementation.Builders
{
    internal class DisabledReportingMapper : LinqToSqlMapper<IDisabledReporting, DisabledReporting, TaxDataContext>
    {
        public DisabledReportingMapper( TaxDataContext context )
            : base( context )
        {
        }

        public override void MapBusinesToStorage( IDisabledReporting bEntity, DisabledReporting sEntity )
        {
            // First throws if no company row has this identifier, so the company must already be
            // stored before its record is mapped.
            Company company =
                DataContext.Companies.First( c => c.Identifier == bEntity.CompanyIdentifier.ToString() );

            sEntity.Company = company;
            sEntity.Knd = bEntity.Knd;
        }

        public override void MapStorageToBusines( DisabledReporting sEntity, IDisabledReporting bEntity )
        {
            // The Guid constructor throws if the stored identifier string is not in a valid Guid
            // format.
            bEntity.CompanyIdentifier = new Guid( sEntity.Company.Identifier );
            bEntity.Knd = sEntity.Knd;
        }

        public override IDisabledReporting MapStorageToBusines( DisabledReporting sEntity )
        {
            var entity = new DisabledReportingEntity();
            MapStorageToBusines( sEntity, entity );

            return entity;
        }
    }
}
