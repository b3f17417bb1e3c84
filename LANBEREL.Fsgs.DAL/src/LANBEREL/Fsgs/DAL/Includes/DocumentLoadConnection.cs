/*
 * Include that registers a document's related connection identifier on the wrapped include during
 * configuration.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Includes
{
    internal class DocumentLoadConnection: DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With(o => o.RelatedConnectionIdentifier);
        }
    }
}
