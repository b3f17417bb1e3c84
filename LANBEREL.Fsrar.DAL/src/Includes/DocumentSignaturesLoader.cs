/*
 * Document include whose selector rewinds every signature's content stream to the start before
 * returning the signatures, so later reads begin at the first byte.
 */
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.DAL.Includes
{
    class DocumentSignaturesLoader : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With(o =>
            {
                foreach (var s in o.Signatures)
                {
                    s.Content.Position = 0;
                }
                return o.Signatures;
            });
        }
    }
}
