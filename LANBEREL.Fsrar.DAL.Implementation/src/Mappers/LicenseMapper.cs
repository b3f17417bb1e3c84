/*
 * Copies every license field one to one between the business object and its row, converting the
 * identifier between a Guid and its text form.
 */
using System;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Implementation.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Fsrar.DAL.Implementation.Mappers
{
    internal class LicenseMapper : LinqToSqlMapper<ILicense, DataContext.License, FsrarDataContext>
    {
        public LicenseMapper(FsrarDataContext context)
            : base(context) { }

        public override void MapBusinesToStorage(ILicense bEntity, DataContext.License sEntity)
        {
            sEntity.ExpireDate = bEntity.ExpireDate;
            // Guid.ToString() gives the 36-character hyphenated form, such as
            // 3f2504e0-4f89-11d3-9a0c-0305e82c3301, which new Guid parses back to the same value
            // when reading.
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.IssueDate = bEntity.IssueDate;
            sEntity.IssuingDepartment = bEntity.IssuingDepartment;
            sEntity.SerialNumber = bEntity.SerialNumber;
            sEntity.Series = bEntity.Series;
            sEntity.TypeCode = bEntity.TypeCode;
        }

        public override void MapStorageToBusines(DataContext.License sEntity, ILicense bEntity)
        {
            bEntity.ExpireDate = sEntity.ExpireDate;
            // This throws FormatException if the stored text is not a valid Guid.
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.IssueDate = sEntity.IssueDate;
            bEntity.IssuingDepartment = sEntity.IssuingDepartment;
            bEntity.SerialNumber = sEntity.SerialNumber;
            bEntity.Series = sEntity.Series;
            bEntity.TypeCode = sEntity.TypeCode;
        }

        public override ILicense MapStorageToBusines(DataContext.License sEntity)
        {
            // Builds a new LicenseEntity and fills it through the two-argument overload.
            ILicense c = new LicenseEntity();
            MapStorageToBusines(sEntity, c);
            return c;
        }
    }
}
