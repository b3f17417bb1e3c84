/*
 * Document include whose Configurate step adds the Content stream property to the wrapped include
 * through With<Stream>.
 */
using System.IO;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Talrefen.DAL.Includes
{
    class DocumentContentInclude : DecoratorInclude<IDocument>
    {
        protected override void Configurate()
        {
            _include.With
                <Stream>(
                    o => o.Content);
        }
    }
}
