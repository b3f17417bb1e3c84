/*
 * Document include that registers the Content property with the wrapped include when it is
 * configured.
 */
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.DAL.Includes
{
    class DocumentContentInclude : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With(o => o.Content);
        }
    }
}
