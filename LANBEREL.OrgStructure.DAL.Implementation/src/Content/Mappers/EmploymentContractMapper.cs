/*
 * Maps employment contracts between IEmploymentContract and the stored EmploymentContract row. The
 * identifier is a Guid on the business side and text in storage. The contract type and probation
 * period are enums on the business side and bytes in storage. The one-argument read creates an
 * EmploymentContractEntity and fills it through the two-argument overload.
 */
using System;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.OrgStructure.DAL.Implementation.Content.Mappers
{
    class EmploymentContractMapper
        : LinqToSqlMapper<IEmploymentContract, EmploymentContract, OrgStructureDataContext>
    {
        public EmploymentContractMapper(OrgStructureDataContext context) : base(context)
        {
        }

        public override void MapBusinesToStorage(IEmploymentContract bEntity, EmploymentContract sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.ContractDate = bEntity.ContractDate;
            sEntity.ContractNumber = bEntity.ContractNumber;
            // Both enums are narrowed to bytes, so their values must fit in 0–255 to read back
            // unchanged.
            sEntity.ContractType = (byte)bEntity.ContractType;
            sEntity.ProbationPeriod = (byte)bEntity.ProbationPeriod;
        }

        public override void MapStorageToBusines(EmploymentContract sEntity, IEmploymentContract bEntity)
        {
            bEntity.Identifier = new Guid(sEntity.Identifier.ToString());
            bEntity.ContractDate = sEntity.ContractDate;
            bEntity.ContractNumber = sEntity.ContractNumber;
            // ContractType and ProbationPeriod are nullable columns. .Value throws
            // InvalidOperationException if either is empty, so both must be set before a contract
            // can be read.
            bEntity.ContractType = (ContractType)sEntity.ContractType.Value;
            bEntity.ProbationPeriod = (ProbationPeriod)sEntity.ProbationPeriod.Value;
        }

        public override IEmploymentContract MapStorageToBusines(EmploymentContract sEntity)
        {
            var result = new EmploymentContractEntity();
            MapStorageToBusines(sEntity, result);
            return result;
        }
    }
}
