/*
 * Contract for finding XSD schemas by name, either parsed together with their includes and imports
 * or as raw streams.
 */
using System.Collections.Generic;
using System.IO;

namespace LANBEREL.FormInfrastructure.Data
{
    public interface IXsdRepository
    {
        IEnumerable<IXsdSchema> Load(string xsdName);
        Stream GetSchemaStream(string xsdName);
        IEnumerable<Stream> GetSchemaStreams(string xsdName);
    }
}
