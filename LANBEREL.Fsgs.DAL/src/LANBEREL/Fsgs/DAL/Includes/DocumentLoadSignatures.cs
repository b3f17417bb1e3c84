/*
 * Include that registers a document's Signatures on the wrapped include during configuration.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Includes
{
    internal class DocumentLoadSignatures : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With(o => o.Signatures);
        }
    }
}
