/*
 * Wraps an xs:include element and returns its schemaLocation value unchanged as the schema name,
 * which XsdRepository uses both to find the resource and as the key that skips repeated includes.
 */
using System.Linq;
using System.Xml.Linq;

namespace LANBEREL.FormInfrastructure.Data.XSDRepository.XSDSchema
{
    internal class IncludeSchemaInfo : IIncludeSchemaInfo
    {
        #region private members

        private XElement _includedElement;

        #endregion

        #region constants

        private const string schemaLocation = "schemaLocation";

        #endregion
        
        public IncludeSchemaInfo(XElement includedElement)
        {
            _includedElement = includedElement;
        }

        public string SchemaName
        {
            get
            {
                // Matches the attribute on local name only; First throws InvalidOperationException
                // when the element has no such attribute.
                var schemaLocationAttribute = _includedElement.Attributes().First(a => a.Name.LocalName == schemaLocation).Value;

                return schemaLocationAttribute;
            }
        }
    }
}
