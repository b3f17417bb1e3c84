/*
 * XmlSerializer mappings for a receipt document whose root element is Файл. The root carries the
 * file identifier, program version and form version as attributes, plus a single Документ.
 * Документ in turn holds the recipient, sender, tax office, address, official's name and receipt
 * details. The organisation, person, tax office and name types are shared by several of these
 * properties, so changing one changes every place it is used. Properties without an XmlElement
 * name are written under their own property name, and null values are left out.
 */
namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.KV_ON_1_892_00_05_03_01 {
    using System.Xml.Serialization;

    /// <summary>Квитанция о приеме (КНД 1167001), формат 5.03</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Файл {

        /// <summary>
        /// XmlSerializer runs this constructor before reading attributes, so a file without
        /// ВерсФорм reads back as "5.03". New instances also write "5.03" unless the caller
        /// overwrites it.
        /// </summary>
        public Файл() {
            ВерсФорм = "5.03";
        }

        public ФайлДокумент Документ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИдФайл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсПрог { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсФорм { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокумент {

        /// <summary>
        /// Recipient and sender share the ОтпрПол choice type, so each may be an organisation, a
        /// person or a tax office.
        /// </summary>
        public ОтпрПол СвПолДок { get; set; }

        public ОтпрПол СвОтпрДок { get; set; }

        public СвНО НОПром { get; set; }

        public ФайлДокументСвАдр СвАдр { get; set; }

        public ФИОТип ФИОДолж { get; set; }

        public ФайлДокументСвКвит СвКвит { get; set; }
    }

    /// <summary>Отправитель или получатель: организация, физическое лицо или налоговый орган</summary>
    [System.SerializableAttribute()]
    public partial class ОтпрПол {

        /// <summary>
        /// The runtime type of Item decides the element name, for example СвФЛ is written as ФЛ.
        /// Assigning any other type makes serialization throw InvalidOperationException.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(СвЮЛ))]
        [System.Xml.Serialization.XmlElementAttribute("ФЛ", typeof(СвФЛ))]
        [System.Xml.Serialization.XmlElementAttribute("НО", typeof(СвНО))]
        public object Item { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвАдр {

        /// <summary>
        /// This choice has no НО entry, so a СвНО assigned here cannot be serialized.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(СвЮЛ))]
        [System.Xml.Serialization.XmlElementAttribute("ФЛ", typeof(СвФЛ))]
        public object Item { get; set; }
    }

    [System.SerializableAttribute()]
    public partial class СвЮЛ {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимОрг { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КПП { get; set; }
    }

    [System.SerializableAttribute()]
    public partial class СвФЛ {

        /// <summary>
        /// ФИО is written as a child element, while ИННФЛ stays an attribute of the same element.
        /// </summary>
        public ФИОТип ФИО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННФЛ { get; set; }
    }

    [System.SerializableAttribute()]
    public partial class СвНО {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодНО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимНО { get; set; }
    }

    [System.SerializableAttribute()]
    public partial class ФИОТип {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Фамилия { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Имя { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Отчество { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвКвит {

        /// <summary>
        /// Flattened array: each string is written as its own ИмяПринятФайла element with no
        /// wrapper, and a null array writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ИмяПринятФайла")]
        public string[] ИмяПринятФайла { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимВидДок { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КНД { get; set; }

        /// <summary>
        /// The dates and the time are plain strings, so they are written exactly as set, with no
        /// parsing or reformatting.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаПост { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаПрин { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаНапр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВремНапр { get; set; }
    }
}
