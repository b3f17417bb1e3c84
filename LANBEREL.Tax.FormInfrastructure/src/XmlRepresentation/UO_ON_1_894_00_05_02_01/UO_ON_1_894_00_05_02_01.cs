/*
 * Binds a Файл root element in the empty namespace to objects for XmlSerializer. ФайлДокумент
 * groups the СвПолДок, СвОтпрДок, НОПром, СвАдр, ФИОДолж and СведУведОтказ elements. Properties
 * without an XmlElement attribute take their element name from the property name. Choices between
 * tags are object Item properties whose runtime type selects the tag. Every code, date and time is
 * kept as a plain string, so nothing in these types checks formats or allowed values.
 */
namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.UO_ON_1_894_00_05_02_01 {
    using System.Xml.Serialization;

    /// <summary>Уведомление об отказе (КНД 1167003), формат 5.02</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Файл {

        /// <summary>
        /// ВерсФорм is preset so a newly built Файл writes "5.02" without the caller setting it.
        /// When reading, the attribute from the input overwrites it, and if the attribute is absent
        /// this preset value remains. Документ is not created here and starts as null.
        /// </summary>
        public Файл() {
            ВерсФорм = "5.02";
        }

        /// <summary>
        /// While this is null the Документ element is left out of the output, so callers must
        /// assign it before serializing a full notice.
        /// </summary>
        public ФайлДокумент Документ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИдФайл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсПрог { get; set; }

        /// <summary>
        /// This is a plain string rather than an enum, so the serializer writes whatever value it
        /// holds, and any text read from input is accepted.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсФорм { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокумент {

        public ФайлДокументСвПолДок СвПолДок { get; set; }

        public ФайлДокументСвОтпрДок СвОтпрДок { get; set; }

        /// <summary>
        /// НОПром reuses the named type СвНО, which holds the КодНО and НаимНО attributes. The
        /// element name comes from the property.
        /// </summary>
        public СвНО НОПром { get; set; }

        public ФайлДокументСвАдр СвАдр { get; set; }

        /// <summary>
        /// ФИОДолж reuses ФИОТип, the same type that ПолФЛ and СвФЛН use for ФИО; each use takes
        /// its element name from its own property.
        /// </summary>
        public ФИОТип ФИОДолж { get; set; }

        public ФайлДокументСведУведОтказ СведУведОтказ { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвПолДок {

        /// <summary>
        /// A ФайлДокументСвПолДокПолФЛ instance is written as ПолФЛ and a ФайлДокументСвПолДокПолЮЛ
        /// instance as ПолЮЛ. When reading, Item receives an instance of whichever element is
        /// found.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ПолФЛ", typeof(ФайлДокументСвПолДокПолФЛ))]
        [System.Xml.Serialization.XmlElementAttribute("ПолЮЛ", typeof(ФайлДокументСвПолДокПолЮЛ))]
        public object Item { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвПолДокПолФЛ {

        public ФИОТип ФИО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННФЛ { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвПолДокПолЮЛ {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимОрг { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КПП { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвОтпрДок {

        /// <summary>
        /// Only one type is mapped, so the serializer accepts only an ОтпрНО instance here, even
        /// though the object type lets any value compile.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ОтпрНО", typeof(ФайлДокументСвОтпрДокОтпрНО))]
        public object Item { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвОтпрДокОтпрНО {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодНО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимНО { get; set; }
    }

    [System.SerializableAttribute()]
    public partial class СвНО {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодНО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимНО { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвАдр {

        /// <summary>
        /// Under СвАдр the ФЛ tag maps to the named type СвФЛН, and ЮЛ maps to ФайлДокументСвАдрЮЛ.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ФЛ", typeof(СвФЛН))]
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(ФайлДокументСвАдрЮЛ))]
        public object Item { get; set; }
    }

    [System.SerializableAttribute()]
    public partial class СвФЛН {

        public ФИОТип ФИО { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННФЛ { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвАдрЮЛ {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимОрг { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КПП { get; set; }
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
    public partial class ФайлДокументСведУведОтказ {

        public ФайлДокументСведУведОтказОбщСвУвед ОбщСвУвед { get; set; }

        /// <summary>
        /// ПеречВыявНар and ВыявлНарФайл share one item type and differ only in element name.
        /// Moving an entry between them changes only the tag it is written under, and a null array
        /// writes no elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ПеречВыявНар")]
        public ФайлДокументСведУведОтказПеречВыявНар[] ПеречВыявНар { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ВыявлНарФайл")]
        public ФайлДокументСведУведОтказПеречВыявНар[] ВыявлНарФайл { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведУведОтказОбщСвУвед {

        /// <summary>
        /// Each array entry becomes a separate ИмяПринятФайла element with no wrapper element
        /// around them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ИмяПринятФайла")]
        public string[] ИмяПринятФайла { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимВидДок { get; set; }

        /// <summary>
        /// КНД here is a free string and is written exactly as given.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КНД { get; set; }

        /// <summary>
        /// ДатаПост, ДатаНапр and ВремНапр are written verbatim. Whatever date and time format the
        /// caller supplies is the format that appears in the XML.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаПост { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаНапр { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВремНапр { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведУведОтказПеречВыявНар {

        /// <summary>
        /// XmlSerializer omits a string attribute that is null, so an entry with only ТекстОш set
        /// is written without КодОш.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодОш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ТекстОш { get; set; }
    }
}
