/*
 * Include for a document exchange. It walks every related transaction, each document in it and
 * each attachment of that document, and reads the attachment's Content and DocumentSignatures
 * through With. Those results are discarded; the exchange itself is returned, so only the access
 * matters.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Includes
{
    internal class LoadDocumentAttachments : DecoratorInclude<IDocumentExchange>
    {
        protected override void Configurate()
        {
            _include.With(o =>
                {
                    foreach (var item in o.RelatedTransactions)
                    {
                        foreach (var doc in item.RelatedDocuments)
                        {
                            foreach (var att in doc.Attachments)
                            {
                                att.With(a => a.Content);
                                att.With(a => a.DocumentSignatures);
                            }
                        }
                    }

                    return o;
                });
        }
    }
}
