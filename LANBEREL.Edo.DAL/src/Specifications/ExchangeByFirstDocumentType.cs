/*
 * Finds the first related transaction of the given transaction type, in RelatedTransactions order,
 * and matches when that transaction holds at least one document of the given type. Later
 * transactions of the same type are never examined, and an exchange with no such transaction
 * fails.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Utility.Specifications;
using System;
using System.Linq;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class ExchangeByFirstDocumentType : CompositeSpecification<IDocumentExchange>
    {
        TransactionType _trType;
        DocumentType _type;

        public ExchangeByFirstDocumentType(TransactionType trType, DocumentType type)
        {
            _trType = trType;
            _type = type;
        }

        public override bool IsSatisfiedBy(IDocumentExchange candidate)
        {
            var tran = candidate.RelatedTransactions.FirstOrDefault(t=>t.Type==_trType);

            return (tran != null)&&(tran.RelatedDocuments.Any(d=>d.Type==_type));
        }
    }

}
