/*
 * Copies identity-document fields in both directions between the business IIdentityDocument and
 * the storage IdentityDocument row. Storage keeps the identifier as a string, and loading parses
 * it back into a Guid. The one-argument load creates a new IdentityDocumentEntity and fills it
 * through the two-argument overload.
 */
using LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.OrgStructure.DAL.Implementation.Content.Mappers
{
    internal class IdentityDocumentMapper : LinqToSqlMapper<IIdentityDocument, IdentityDocument, OrgStructureDataContext>
    {
        public IdentityDocumentMapper( OrgStructureDataContext context ) : base( context ) { }

        #region Overrides of LinqToSqlMapper<IIdentityDocument,IdentityDocument,OrgStructureDataContext>

        public override void MapBusinesToStorage( IIdentityDocument bEntity, IdentityDocument sEntity )
        {
            // The Guid is stored in its default string form, for example 8-4-4-4-12 hex digits
            // separated by hyphens.
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.DocumentType = bEntity.DocumentType;
            sEntity.GivenOutCode = bEntity.GivenOutCode;
            sEntity.GivenOutDepartmentName = bEntity.GivenOutDepartmentName;
            sEntity.ReceiptDate = bEntity.ReceiptDate;
            sEntity.SeriesPart1 = bEntity.SeriesPart1;
            sEntity.SeriesPart2 = bEntity.SeriesPart2;
            sEntity.SerialNumber = bEntity.SerialNumber;
        }

        public override void MapStorageToBusines( IdentityDocument sEntity, IIdentityDocument bEntity )
        {
            // The Guid constructor throws FormatException when the stored string is not a valid
            // Guid.
            bEntity.Identifier = new System.Guid( sEntity.Identifier.ToString() );
            bEntity.DocumentType = sEntity.DocumentType;
            bEntity.GivenOutCode = sEntity.GivenOutCode;
            bEntity.GivenOutDepartmentName = sEntity.GivenOutDepartmentName;
            bEntity.ReceiptDate = sEntity.ReceiptDate;
            bEntity.SeriesPart1 = sEntity.SeriesPart1;
            bEntity.SeriesPart2 = sEntity.SeriesPart2;
            bEntity.SerialNumber = sEntity.SerialNumber;
        }

        public override IIdentityDocument MapStorageToBusines( IdentityDocument sEntity )
        {
            // Each call returns a new object, so callers never share business instances.
            IdentityDocumentEntity entity = new IdentityDocumentEntity();
            MapStorageToBusines( sEntity, entity );
            return entity;
        }

        #endregion
    }
}
