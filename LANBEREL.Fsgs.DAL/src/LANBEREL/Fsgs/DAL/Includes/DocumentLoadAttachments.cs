/*
 * Include that registers a document's Attachments on the wrapped include when the decorator is
 * configured.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Includes
{
    internal class DocumentLoadAttachments : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With(o =>
                          o.Attachments);

        }
    }
}
