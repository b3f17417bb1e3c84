/*
 * Contract for obtaining an IDocumentContentParser for a given document stream.
 */
using System.IO;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    public interface IDocumentContentParserFactory
    {
        IDocumentContentParser GetParser(Stream documentStream);
    }
}
