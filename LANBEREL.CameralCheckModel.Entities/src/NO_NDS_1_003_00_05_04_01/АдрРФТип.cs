/*
 * Holds one address as nine string properties. XmlSerializer maps each one to an XML attribute of
 * the same name, so a whole address is written as a single element with attributes and no child
 * elements. The accessors only store and return the value, and nothing is trimmed, checked or
 * required. A property left null is left out of the output, and it comes back null when the
 * attribute is absent on reading.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {
    using System.Xml.Serialization;

    public class АдрРФТип {
        private string индексField;

        private string кодРегионField;

        private string районField;

        private string городField;

        private string населПунктField;

        private string улицаField;

        private string домField;

        private string корпусField;

        private string квартField;

        /// <summary>
        /// Индекс and КодРегион are kept as strings, so a value with leading zeros keeps them, and
        /// no digit count or numeric range is enforced here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("Индекс")]
        public string Индекс {
            get {
                return индексField;
            }
            set {
                индексField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("КодРегион")]
        public string КодРегион {
            get {
                return кодРегионField;
            }
            set {
                кодРегионField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Район")]
        public string Район {
            get {
                return районField;
            }
            set {
                районField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Город")]
        public string Город {
            get {
                return городField;
            }
            set {
                городField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("НаселПункт")]
        public string НаселПункт {
            get {
                return населПунктField;
            }
            set {
                населПунктField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Улица")]
        public string Улица {
            get {
                return улицаField;
            }
            set {
                улицаField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Дом")]
        public string Дом {
            get {
                return домField;
            }
            set {
                домField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Корпус")]
        public string Корпус {
            get {
                return корпусField;
            }
            set {
                корпусField = value;
            }
        }

        /// <summary>
        /// The XmlAttributeAttribute arguments fix the attribute names, not the property names.
        /// Renaming a property leaves the XML unchanged, but changing an argument stops existing
        /// files from being read into that property.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("Кварт")]
        public string Кварт {
            get {
                return квартField;
            }
            set {
                квартField = value;
            }
        }
    }
}
