/*
 * Matches messages flagged as errored, whatever their processing state, direction or connection.
 * The class is internal to this assembly.
 */
using LANBEREL.Utility.Specifications;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
namespace LANBEREL.Edo.DAL.Specifications
{
    class MessageWithErrorsDocumentExchange:CompositeSpecification<IMessage>
    {
        public override bool IsSatisfiedBy(IMessage candidate)
        {
            return candidate.IsError;
        
        }


    }
}
