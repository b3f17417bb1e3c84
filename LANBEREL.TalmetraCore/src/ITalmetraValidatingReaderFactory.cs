/*
 * Creates a validating reader over an XML stream, checked against one schema stream or several.
 */
namespace LANBEREL.TalmetraCore
{
	using System.Collections.Generic;
	using System.IO;

    public interface ITalmetraValidatingReaderFactory
    {
        IXsdValidatingXMLReader GetReader(Stream xmlStream, Stream schemaStream);

		IXsdValidatingXMLReader GetReader(Stream xmlStream, IEnumerable<Stream> schemasStream);
    }
}
