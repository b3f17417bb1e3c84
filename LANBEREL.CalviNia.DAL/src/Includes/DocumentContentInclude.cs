/*
 * Include definition that makes loading a document also load its Content stream.
 */
using System.IO;
using LANBEREL.UnitOfWork;
using LANBEREL.CalviNia.DAL.Entities;


namespace LANBEREL.CalviNia.DAL.Includes
{
    class DocumentContentInclude : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With<Stream>(o => o.Content);
        }
    }
}
