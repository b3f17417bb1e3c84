/*
 * Groups the sections of the НДС element. Through XmlElementAttribute, each property maps to a
 * child element (by name, with one exception below) and holds a reference to an object of its own
 * section type. The getters and setters only store and return the reference, so everyone who fills
 * or reads the model shares the same section objects and sees the others' changes. No section is
 * created here, so every field starts null. XmlSerializer writes a section only when its property
 * is set, and on reading a missing element leaves the property null, so consumers must test each
 * section before use.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class НДС {
        private НДССумУплНП сумУплНПField;

        /// <summary>
        /// This is the only section that can repeat; every other field holds at most one section
        /// object.
        /// </summary>
        private List<НДССумУплНА> сумУплНАField;

        private НДССумУпл164 сумУпл164Field;

        private НДСНалПодтв0 налПодтв0Field;

        private НДСНалВычПред0 налВычПред0Field;

        private НДСНалНеПодтв0 налНеПодтв0Field;

        private НДСОперНеНал оперНеНалField;

        private НДСКнигаПокуп КнигаПокупField;

        private НДСКнигаПокупДЛ КнигаПокупДЛField;

        private НДСКнигаПрод КнигаПродField;

        private НДСКнигаПродДЛ КнигаПродДЛField;

        private НДСЖУчВыстСчФ ЖУчВыстСчФField;

        private НДСЖУчПолучСчФ ЖУчПолучСчФField;

        private НДСВыстСчФ_1735 ВыстСчФ_1735Field;

        [System.Xml.Serialization.XmlElementAttribute("СумУплНП")]
        public НДССумУплНП СумУплНП {
            get {
                return сумУплНПField;
            }
            set {
                сумУплНПField = value;
            }
        }

        /// <summary>
        /// Because XmlElementAttribute sits on a list, each СумУплНА element becomes one entry, in
        /// document order, with no wrapping element. An empty or null list writes no СумУплНА
        /// elements at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("СумУплНА")]
        public List<НДССумУплНА> СумУплНА {
            get {
                return сумУплНАField;
            }
            set {
                сумУплНАField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("СумУпл164")]
        public НДССумУпл164 СумУпл164 {
            get {
                return сумУпл164Field;
            }
            set {
                сумУпл164Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("НалПодтв0")]
        public НДСНалПодтв0 НалПодтв0 {
            get {
                return налПодтв0Field;
            }
            set {
                налПодтв0Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("НалВычПред0")]
        public НДСНалВычПред0 НалВычПред0 {
            get {
                return налВычПред0Field;
            }
            set {
                налВычПред0Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("НалНеПодтв0")]
        public НДСНалНеПодтв0 НалНеПодтв0 {
            get {
                return налНеПодтв0Field;
            }
            set {
                налНеПодтв0Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ОперНеНал")]
        public НДСОперНеНал ОперНеНал {
            get {
                return оперНеНалField;
            }
            set {
                оперНеНалField = value;
            }
        }

        /// <summary>
        /// КнигаПокуп, КнигаПокупДЛ, КнигаПрод, КнигаПродДЛ and ЖУчВыстСчФ are plain references
        /// like the sections above. Each of their classes carries a single name string as one
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("КнигаПокуп")]
        public НДСКнигаПокуп КнигаПокуп {
            get {
                return this.КнигаПокупField;
            }
            set {
                this.КнигаПокупField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("КнигаПокупДЛ")]
        public НДСКнигаПокупДЛ КнигаПокупДЛ {
            get {
                return this.КнигаПокупДЛField;
            }
            set {
                this.КнигаПокупДЛField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("КнигаПрод")]
        public НДСКнигаПрод КнигаПрод {
            get {
                return this.КнигаПродField;
            }
            set {
                this.КнигаПродField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("КнигаПродДЛ")]
        public НДСКнигаПродДЛ КнигаПродДЛ {
            get {
                return this.КнигаПродДЛField;
            }
            set {
                this.КнигаПродДЛField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ЖУчВыстСчФ")]
        public НДСЖУчВыстСчФ ЖУчВыстСчФ {
            get {
                return this.ЖУчВыстСчФField;
            }
            set {
                this.ЖУчВыстСчФField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ЖУчПолучСчФ")]
        public НДСЖУчПолучСчФ ЖУчПолучСчФ {
            get {
                return this.ЖУчПолучСчФField;
            }
            set {
                this.ЖУчПолучСчФField = value;
            }
        }

        /// <summary>
        /// The XML name ВыстСчФ_173.5 contains a dot, which a C# identifier cannot. The property
        /// drops the dot, so only this argument ties it to the element, and matching by property
        /// name would never find it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ВыстСчФ_173.5")]
        public НДСВыстСчФ_1735 ВыстСчФ_1735 {
            get {
                return this.ВыстСчФ_1735Field;
            }
            set {
                this.ВыстСчФ_1735Field = value;
            }
        }
    }
}
