/*
 * Include that registers a document's DocumentSignatures on _include, first rewinding every
 * signature's content stream to position zero.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Edo.DAL.Includes
{
    internal class DocumentLoadSignatures : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With(o =>
                {
                    foreach (var s in o.DocumentSignatures)
                        s.Content.Position = 0;

                    return o.DocumentSignatures;
                });
        }
    }
}
