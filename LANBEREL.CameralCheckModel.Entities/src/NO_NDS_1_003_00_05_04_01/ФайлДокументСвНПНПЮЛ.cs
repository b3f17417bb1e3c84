/*
 * Holds three string values for an organisation taxpayer. XmlSerializer creates this type for
 * ФайлДокументСвНП.Item when the child element is named НПЮЛ, and creates ФайлДокументСвНПНПФЛ for
 * НПФЛ.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {

    /// <summary>
    /// Taxpayer data for an organization; its three values are written as attributes.
    /// </summary>
    public class ФайлДокументСвНПНПЮЛ {
        private string наимОргField;

        private string иННЮЛField;

        private string кППField;

        /// <summary>
        /// Each property names its XML attribute explicitly, so renaming a property alone leaves
        /// the serialized XML unchanged. Changing the attribute string breaks reading and writing
        /// of existing files.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("НаимОрг")]
        public string НаимОрг {
            get {
                return наимОргField;
            }
            set {
                наимОргField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ИННЮЛ")]
        public string ИННЮЛ {
            get {
                return иННЮЛField;
            }
            set {
                иННЮЛField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("КПП")]
        public string КПП {
            get {
                return кППField;
            }
            set {
                кППField = value;
            }
        }
    }
}
