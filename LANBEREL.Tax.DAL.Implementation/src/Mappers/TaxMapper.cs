/*
 * Copies the six scalar fields of a tax record between the business entity and its LINQ to SQL
 * row. The identifier is stored as a string and parsed back into a Guid.
 */
using System;
using System.Linq.Expressions;
using System.Security.Principal;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Implementation.Mappers;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions.StreamExtensions;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
    internal class TaxMapper : LinqToSqlMapper<ITax, Content.DataContext.Tax, TaxDataContext>
    {
        public TaxMapper(TaxDataContext context)
            : base(context)
        {
        }

        #region
        /// <summary>
        /// Related rows and content are not touched, so saving changes only these columns.
        /// </summary>
        public override void MapBusinesToStorage(ITax bEntity, Content.DataContext.Tax sEntity)
        {
            sEntity.CorrectionNumber = bEntity.CorrectionNumber;
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.Knd = bEntity.Knd;
            sEntity.Name = bEntity.Name;
            sEntity.Order693PeriodCode = bEntity.Order693PeriodCode;
            sEntity.Year = bEntity.Year;
        }

        public override void MapStorageToBusines(Content.DataContext.Tax sEntity, ITax bEntity)
        {
            bEntity.CorrectionNumber = sEntity.CorrectionNumber;
            // Throws if the stored identifier is not a valid GUID string.
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.Knd = sEntity.Knd;
            bEntity.Name = sEntity.Name;
            bEntity.Order693PeriodCode = sEntity.Order693PeriodCode;
            bEntity.Year = sEntity.Year;
        }

        /// <summary>
        /// No lazy proxy is needed here because a tax record has no content to defer, so a plain
        /// TaxEntity is filled at once through the two-argument overload.
        /// </summary>
        public override ITax MapStorageToBusines(Content.DataContext.Tax sEntity)
        {
            var bEntity = new Entities.Tax.TaxEntity();
            MapStorageToBusines(sEntity, bEntity);
            return bEntity;
        }
        #endregion
    }
}
