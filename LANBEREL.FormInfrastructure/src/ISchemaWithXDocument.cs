/*
 * Exposes a schema's parsed XML Schema document as an XDocument.
 */
using System.Xml.Linq;

namespace LANBEREL.FormInfrastructure
{
    public interface ISchemaWithXDocument
    {
        XDocument XDocumentSchema { get; }
    }
}
