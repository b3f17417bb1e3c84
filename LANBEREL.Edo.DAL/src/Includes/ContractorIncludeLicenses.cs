/*
 * Include whose Configurate registers the contractor's Licenses collection on _include through
 * With.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Includes
{
    internal class ContractorIncludeLicenses : DecoratorInclude<IContractingParty>
    {
        protected override void Configurate()
        {
            _include.With(e => e.Licenses);
        }
    }
}
