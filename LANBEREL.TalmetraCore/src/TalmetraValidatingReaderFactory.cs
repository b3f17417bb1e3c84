/*
 * Hands out XSD-validating readers that all share the one entities factory given at construction,
 * so every reader builds its errors through that same instance; the two overloads differ only in
 * taking one schema stream or several.
 */
using System.Collections.Generic;
using System.IO;

namespace LANBEREL.TalmetraCore
{
    public class TalmetraValidatingReaderFactory : ITalmetraValidatingReaderFactory
    {
        private ITalmetraEntitiesFactory _talmetraEntitiesFactory;
        
        public TalmetraValidatingReaderFactory(ITalmetraEntitiesFactory talmetraEntitiesFactory)
        {
            _talmetraEntitiesFactory = talmetraEntitiesFactory;
        }

        public IXsdValidatingXMLReader GetReader(Stream xmlStream, Stream schemaStream)
        {
            return new XsdValidatingXMLReader(xmlStream, schemaStream, _talmetraEntitiesFactory);
        }

        public IXsdValidatingXMLReader GetReader(Stream xmlStream, IEnumerable<Stream> schemasStream)
        {
            return new XsdValidatingXMLReader(xmlStream, schemasStream, _talmetraEntitiesFactory);
        }
    }
}
