namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {
    using System.Xml.Serialization;

    /// <summary>
    /// Item is typed as object, so XmlSerializer handles it through the two taxpayer types
    /// mapped on it: НПЮЛ for an organisation and НПФЛ for a person.
    /// </summary>
    public class ФайлДокументСвНП {
        private object itemField;

        private string оКВЭДField;

        private string тлфField;

        /// <summary>
        /// Item is the only member that can hold a taxpayer of either kind; the other two are plain
        /// strings.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("НПФЛ", typeof(ФайлДокументСвНПНПФЛ))]
        [System.Xml.Serialization.XmlElementAttribute("НПЮЛ", typeof(ФайлДокументСвНПНПЮЛ))]
        public object Item {
            get {
                return itemField;
            }
            set {
                itemField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ОКВЭД")]
        public string ОКВЭД {
            get {
                return оКВЭДField;
            }
            set {
                оКВЭДField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Тлф")]
        public string Тлф {
            get {
                return тлфField;
            }
            set {
                тлфField = value;
            }
        }
    }
}
