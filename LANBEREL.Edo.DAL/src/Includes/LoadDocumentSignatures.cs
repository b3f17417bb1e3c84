/*
 * Include for a document exchange that goes through every related transaction and each of its
 * documents, reading the DocumentSignatures through With. That result is discarded and the
 * exchange itself is returned, so only the access matters.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Includes
{
    internal class LoadDocumentSignatures : DecoratorInclude<IDocumentExchange>
    {
        protected override void Configurate()
        {
            _include.With(o =>
                {
                    foreach (var item in o.RelatedTransactions)
                    {
                        foreach (var doc in item.RelatedDocuments)
                        {
                            doc.With(d => d.DocumentSignatures);
                        }
                    }

                    return o;
                });
        }
    }
}
