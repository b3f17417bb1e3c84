/*
 * Exposes a document's content as a get-only Stream property.
 */
using System.IO;

namespace LANBEREL.Pfr.LogicLayer.Entities
{
    public interface IContentDocumentInfo
    {
        System.IO.Stream DocumentContent { get; }        
    }
}
