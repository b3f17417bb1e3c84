/*
 * Include that registers a document's Attachments on _include. Before returning them, it rewinds
 * the content stream of each attachment, and of each attachment signature, to position zero.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Includes
{
    internal class DocumentLoadAttachments : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With(o =>
                {
                    foreach (var a in o.Attachments)
                    {
                        a.Content.Position = 0;

                        foreach (var s in a.DocumentSignatures)
                            s.Content.Position = 0;
                    }

                    return o.Attachments;
                });
        }
    }
}
