/*
 * Finds the insurer's registration number in a document's XML by taking the text of the first
 * descendant whose local name is one of several known element names.
 */
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.SystemXMLExtensions;
using System.Linq;
using System.Xml.Linq;

namespace LANBEREL.Pfr.FormInfrastructure.Parsing
{
    internal class RegNumberSearcher : IRegNumberSearcher
    {
        /// <summary>
        /// Names are tried in this order, and the first name with any match wins even if later
        /// names also occur in the document.
        /// </summary>
        static private string[] REGISTRATION_NUMBER_NODE_NAMES = new[] { "РегистрационныйНомер", "РегистрационныйНомерПФР", "РегНомерПФР", "РегНомер", "регистрационныйНомерПлательщика" };

        readonly private XElement _documentXml;

        public RegNumberSearcher(XElement documentXml)
        {
            this._documentXml = documentXml;
        }

        public string Search()
        {
            XElement regNumberElement = null;
            foreach (var elementName in REGISTRATION_NUMBER_NODE_NAMES)
            {
                 regNumberElement = _documentXml.DescendantsByLocalName(elementName).FirstOrDefault();
                if (regNumberElement.IsNotNull())
                    return regNumberElement.Value;
            }
            // Reached when none of the names occurs anywhere under the given element.
            throw new DocumentValidatorException("Невозможно определить регистрационный номер страхователя.");

        }
    }
}
