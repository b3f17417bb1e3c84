/*
 * Matches a document exchange by its ExchangeGuid string using ordinal, case-sensitive comparison,
 * so the same Guid written in upper-case and lower-case hex does not match.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class ExchangeByCode : CompositeSpecification<IDocumentExchange>
    {
        private string _exchangeCode;

        public ExchangeByCode(string exchangeCode)
        {
            _exchangeCode = exchangeCode;
        }

        #region ISpecification<IDocumentExchange> Members

        public override bool IsSatisfiedBy(IDocumentExchange candidate)
        {
            return candidate.ExchangeGuid == _exchangeCode;
        }

        #endregion
    }
}
