/*
 * Wraps an xs:import element and exposes the file name from its schemaLocation attribute, with any
 * path before the last slash removed, so XsdRepository can load the imported schema by bare name.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace LANBEREL.FormInfrastructure.Data.XSDRepository.XSDSchema
{
    internal class ImportSchemaInfo : IImportSchemaInfo
    {
        #region constants
        private const string locationTag = "schemaLocation";
        #endregion

        #region private members
        private XElement _importElement;
        #endregion

        public ImportSchemaInfo(XElement importElement)
        {
            _importElement = importElement;
        }

        public string SchemaName
        {
            get
            {
                var location =
                    _importElement.Attributes().First(a => a.Name.LocalName == locationTag).Value;

                // "common/types.xsd" gives "types.xsd"; with no slash LastIndexOf returns -1, so
                // the whole value is kept.
                return location.Substring(location.LastIndexOf('/') + 1);
            }
        }

    }
}
