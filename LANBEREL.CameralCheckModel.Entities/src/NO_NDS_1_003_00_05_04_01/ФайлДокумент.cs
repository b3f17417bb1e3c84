/*
 * Models the document element: three child parts (СвНП, Подписант and НДС) plus seven string
 * attributes, filled from XML and written back by XmlSerializer. СвНП and Подписант carry no
 * mapping attribute, so their element names default to the property names; НДС is named
 * explicitly. No constructor creates the parts, so each stays null until set or read, and a null
 * part is not written.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {
    public class ФайлДокумент {
        private ФайлДокументСвНП свНПField;
        private ФайлДокументПодписант подписантField;
        private НДС нДСField;
        private string кНДField;
        private string датаДокField;
        private string периодField;
        private string отчетГодField;
        private string кодНОField;
        private string номКоррField;
        private string поМестуField;

        public ФайлДокументСвНП СвНП {
            get {
                return свНПField;
            }
            set {
                свНПField = value;
            }
        }

        public ФайлДокументПодписант Подписант {
            get {
                return подписантField;
            }
            set {
                подписантField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("НДС")]
        public НДС НДС {
            get {
                return нДСField;
            }
            set {
                нДСField = value;
            }
        }

        /// <summary>
        /// КНД, ДатаДок, Период, ОтчетГод, КодНО, НомКорр and ПоМесту are all strings. Their values
        /// keep their exact text, including leading zeros, and no format or range is checked, so
        /// callers must convert them before comparing or calculating.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("КНД")]
        public string КНД {
            get {
                return кНДField;
            }
            set {
                кНДField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ДатаДок")]
        public string ДатаДок {
            get {
                return датаДокField;
            }
            set {
                датаДокField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Период")]
        public string Период {
            get {
                return периодField;
            }
            set {
                периодField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ОтчетГод")]
        public string ОтчетГод {
            get {
                return отчетГодField;
            }
            set {
                отчетГодField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("КодНО")]
        public string КодНО {
            get {
                return кодНОField;
            }
            set {
                кодНОField = value;
            }
        }

        /// <summary>
        /// A missing НомКорр attribute reads back as null, not as any number, so code that converts
        /// it must handle null first.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("НомКорр")]
        public string НомКорр {
            get {
                return номКоррField;
            }
            set {
                номКоррField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ПоМесту")]
        public string ПоМесту {
            get {
                return поМестуField;
            }
            set {
                поМестуField = value;
            }
        }
    }
}
