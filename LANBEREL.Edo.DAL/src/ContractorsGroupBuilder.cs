/*
 * Fluent builder that edits, in place, the contractor-group entity passed to its constructor and
 * hands that same instance back from Done.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Edo.DAL
{
    public class ContractorsGroupBuilder : BaseEntityBuilder<IContractorGroup>, IContractorsGroupBuilder
    {
        public ContractorsGroupBuilder(IContractorGroup contractorGroup)
            : base(contractorGroup)
        {
        }

        #region IContractorsGroupBuilder Members
        public IEntityBuilder<IContractorGroup> SetGroupName(string groupName)
        {
            _entity.GroupName = groupName;
            // Returning this lets calls be chained before Done.
            return this;
        }

        public IContractorGroup Done()
        {
            return _entity;
        }
        #endregion
    }
}
