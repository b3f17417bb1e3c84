/*
 * Declares the XmlSerializer mapping for a Файл document whose Документ holds one КнигаПокуп
 * element with repeated КнПокСтр rows, plus Лист1 and Лист2 views that expose chosen values under
 * InCameralCheckName labels. Data flows from XML into the plain property-backed classes, and the
 * root's Лист1 and Листы2 getters wrap the parsed КнигаПокуп and its rows on each access. Every
 * attribute value is kept as a string and nothing is parsed. The views hold references, not
 * copies, so they see later edits to the objects they wrap.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_8_1_003_01_05_04_01
{
    /// <summary>
    /// XmlRoot makes XmlSerializer expect and write a top element named Файл; without it the class
    /// name would be used as the element name.
    /// </summary>
    [InCameralCheckName("НДС_Раздел8")]
    [Serializable]
    [XmlRoot("Файл")]
    public class NO_NDS_8_1_003_01_05_04_01 : AbstractDeclarationProxy<NO_NDS_8_1_003_01_05_04_01>
    {
        private ФайлДокумент документField;

        private string идФайлField;

        private string версПрогField;

        private string версФормField;

        [InCameralCheckName("Лист1")]
        public Лист1 Лист1
        {
            get
            {
                // Precondition: Документ is non-null, or the access throws NullReferenceException.
                // When IsNotNull reports КнигаПокуп missing the result is null, so callers must
                // check it before reading Строка190.
                return !Документ.КнигаПокуп.IsNotNull() ? null : new Лист1(Документ.КнигаПокуп);
            }
        }

        [InCameralCheckName("Листы2")]
        public IEnumerable<Лист2> Листы2
        {
            get
            {
                // Lazily yields one new Лист2 per КнПокСтр row in list order; if With gives null,
                // the ?? fallback supplies an empty list, so the sequence is empty, never null.
                // Each enumeration builds fresh wrappers, so two passes give distinct Лист2
                // instances over the same rows.
                foreach (ФайлДокументКнигаПокупКнПокСтр КнПокСтр in Документ.КнигаПокуп.With(k => k.КнПокСтр) ?? new List<ФайлДокументКнигаПокупКнПокСтр>())
                {
                    yield return new Лист2(КнПокСтр);
                }
            }
        }

        /// <summary>
        /// Bound to the child element Документ of Файл; XmlSerializer leaves it null when that
        /// element is absent, and Лист1 and Листы2 both depend on it being set.
        /// </summary>
        [XmlElement("Документ")]
        public ФайлДокумент Документ
        {
            get
            {
                return this.документField;
            }
            set
            {
                this.документField = value;
            }
        }

        /// <summary>
        /// XmlAttribute without a name takes the property name, so this binds the attribute ИдФайл;
        /// renaming the property changes which XML attribute it reads and writes, and the same
        /// holds for ВерсПрог and ВерсФорм below.
        /// </summary>
        [XmlAttribute]

        public string ИдФайл
        {
            get
            {
                return this.идФайлField;
            }
            set
            {
                this.идФайлField = value;
            }
        }

        [XmlAttribute]

        public string ВерсПрог
        {
            get
            {
                return this.версПрогField;
            }
            set
            {
                this.версПрогField = value;
            }
        }

        [XmlAttribute]

        public string ВерсФорм
        {
            get
            {
                return this.версФормField;
            }
            set
            {
                this.версФормField = value;
            }
        }
    }

/// <summary>
/// Read-only view over one ФайлДокументКнигаПокуп that reports its СумНДСВсКПк under the label
/// Строка190. It keeps the reference it is given, so it sees later changes to that object; the root
/// builds it only after its IsNotNull check passes.
/// </summary>
public class Лист1
{
    private ФайлДокументКнигаПокуп _dataSource;

    public Лист1(ФайлДокументКнигаПокуп dataSource)
    {
        _dataSource = dataSource;
    }

    [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка190")]
    public string Строка190
    {
        get
        {
            // Passes the attribute text through unchanged, so the result is null when the
            // attribute was absent from the XML.
            return _dataSource.СумНДСВсКПк;
        }
    }
}

/// <summary>
/// Read-only view over one КнПокСтр row, exposing its КодВидОпер list as Строки010 and its
/// СумНДСВыч text as Строка180.
/// </summary>
public class Лист2
{
    private ФайлДокументКнигаПокупКнПокСтр _dataSource;

    public Лист2(ФайлДокументКнигаПокупКнПокСтр dataSource)
    {
        _dataSource = dataSource;
    }

    [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строки010")]
    public List<string> Строки010
    {
        get
        {
            // Returns the row's own list, not a copy, so adding or removing codes through
            // Строки010 changes the underlying row.
            return _dataSource.КодВидОпер;
        }
    }

    [LANBEREL.CameralCheckModel.Attributes.InCameralCheckName("Строка180")]
    public string Строка180
    {
        get
        {
            return _dataSource.СумНДСВыч;
        }
    }
}

/// <summary>
/// Content of the Документ element: one КнигаПокуп child and three attributes named after their
/// properties.
/// </summary>
public class ФайлДокумент
{
    private ФайлДокументКнигаПокуп книгаПокупField;

    private string индексField;

    private string номКоррField;

    private string признСвед8Field;

    [System.Xml.Serialization.XmlElement("КнигаПокуп")]
    public ФайлДокументКнигаПокуп КнигаПокуп
    {
        get
        {
            return this.книгаПокупField;
        }
        set
        {
            this.книгаПокупField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string Индекс
    {
        get
        {
            return this.индексField;
        }
        set
        {
            this.индексField = value;
        }
    }

    /// <summary>
    /// DataType integer makes XmlSerializer treat the attribute as the XML Schema integer type,
    /// while the value is still held in a string.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute(DataType = "integer")]

    public string НомКорр
    {
        get
        {
            return this.номКоррField;
        }
        set
        {
            this.номКоррField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string ПризнСвед8
    {
        get
        {
            return this.признСвед8Field;
        }
        set
        {
            this.признСвед8Field = value;
        }
    }
}

/// <summary>
/// Holds the rows together with the total СумНДСВсКПк that Лист1 reports.
/// </summary>
public class ФайлДокументКнигаПокуп
{
    private System.Collections.Generic.List<ФайлДокументКнигаПокупКнПокСтр> кнПокСтрField;

    private string сумНДСВсКПкField;

    /// <summary>
    /// XmlElement on a list means each КнПокСтр element sits directly under КнигаПокуп with no
    /// wrapping element, and document order becomes list order.
    /// </summary>
    [System.Xml.Serialization.XmlElement("КнПокСтр")]
    public System.Collections.Generic.List<ФайлДокументКнигаПокупКнПокСтр> КнПокСтр
    {
        get
        {
            return this.кнПокСтрField;
        }
        set
        {
            this.кнПокСтрField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string СумНДСВсКПк
    {
        get
        {
            return this.сумНДСВсКПкField;
        }
        set
        {
            this.сумНДСВсКПкField = value;
        }
    }
}

/// <summary>
/// One КнПокСтр row: repeated child elements map to the lists and single values to string
/// attributes. Of all these members, Лист2 reads only КодВидОпер and СумНДСВыч.
/// </summary>
public class ФайлДокументКнигаПокупКнПокСтр
{
    private System.Collections.Generic.List<string> кодВидОперField;

    private System.Collections.Generic.List<ФайлДокументКнигаПокупКнПокСтрДокПдтвУпл> докПдтвУплField;

    private System.Collections.Generic.List<string> датаУчТовField;

    /// <summary>
    /// СвПрод is a list because the element may repeat within a row, while СвПос below maps to a
    /// single object.
    /// </summary>
    private System.Collections.Generic.List<СвУчСдТип> свПродField;

    private СвУчСдТип свПосField;

    private string номерПорField;

    private string номСчФПродField;

    private string датаСчФПродField;

    private string номИспрСчФField;

    private string датаИспрСчФField;

    private string номКСчФПродField;

    private string датаКСчФПродField;

    private string номИспрКСчФField;

    private string датаИспрКСчФField;

    private string номТДField;

    private string оКВField;

    private string стоимПокупВField;

    private string сумНДСВычField;

    [System.Xml.Serialization.XmlElement("КодВидОпер")]
    public System.Collections.Generic.List<string> КодВидОпер
    {
        get
        {
            return this.кодВидОперField;
        }
        set
        {
            this.кодВидОперField = value;
        }
    }

    [System.Xml.Serialization.XmlElement("ДокПдтвУпл")]
    public System.Collections.Generic.List<ФайлДокументКнигаПокупКнПокСтрДокПдтвУпл> ДокПдтвУпл
    {
        get
        {
            return this.докПдтвУплField;
        }
        set
        {
            this.докПдтвУплField = value;
        }
    }

    [System.Xml.Serialization.XmlElement("ДатаУчТов")]
    public System.Collections.Generic.List<string> ДатаУчТов
    {
        get
        {
            return this.датаУчТовField;
        }
        set
        {
            this.датаУчТовField = value;
        }
    }

    [System.Xml.Serialization.XmlElement("СвПрод")]
    public System.Collections.Generic.List<СвУчСдТип> СвПрод
    {
        get
        {
            return this.свПродField;
        }
        set
        {
            this.свПродField = value;
        }
    }

    [System.Xml.Serialization.XmlElement("СвПос")]
    public СвУчСдТип СвПос
    {
        get
        {
            return this.свПосField;
        }
        set
        {
            this.свПосField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string НомерПор
    {
        get
        {
            return this.номерПорField;
        }
        set
        {
            this.номерПорField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string НомСчФПрод
    {
        get
        {
            return this.номСчФПродField;
        }
        set
        {
            this.номСчФПродField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string ДатаСчФПрод
    {
        get
        {
            return this.датаСчФПродField;
        }
        set
        {
            this.датаСчФПродField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string НомИспрСчФ
    {
        get
        {
            return this.номИспрСчФField;
        }
        set
        {
            this.номИспрСчФField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string ДатаИспрСчФ
    {
        get
        {
            return this.датаИспрСчФField;
        }
        set
        {
            this.датаИспрСчФField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string НомКСчФПрод
    {
        get
        {
            return this.номКСчФПродField;
        }
        set
        {
            this.номКСчФПродField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string ДатаКСчФПрод
    {
        get
        {
            return this.датаКСчФПродField;
        }
        set
        {
            this.датаКСчФПродField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string НомИспрКСчФ
    {
        get
        {
            return this.номИспрКСчФField;
        }
        set
        {
            this.номИспрКСчФField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string ДатаИспрКСчФ
    {
        get
        {
            return this.датаИспрКСчФField;
        }
        set
        {
            this.датаИспрКСчФField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string НомТД
    {
        get
        {
            return this.номТДField;
        }
        set
        {
            this.номТДField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string ОКВ
    {
        get
        {
            return this.оКВField;
        }
        set
        {
            this.оКВField = value;
        }
    }

    /// <summary>
    /// Amount attributes such as СтоимПокупВ and СумНДСВыч stay as text, so any numeric use has to
    /// parse them first.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute()]

    public string СтоимПокупВ
    {
        get
        {
            return this.стоимПокупВField;
        }
        set
        {
            this.стоимПокупВField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string СумНДСВыч
    {
        get
        {
            return this.сумНДСВычField;
        }
        set
        {
            this.сумНДСВычField = value;
        }
    }
}

/// <summary>
/// Attribute pair for one ДокПдтвУпл element; a row may carry several of them, kept in document
/// order.
/// </summary>
public class ФайлДокументКнигаПокупКнПокСтрДокПдтвУпл
{

    private string номДокПдтвУплField;

    private string датаДокПдтвУплField;

    [System.Xml.Serialization.XmlAttribute()]

    public string НомДокПдтвУпл
    {
        get
        {
            return this.номДокПдтвУплField;
        }
        set
        {
            this.номДокПдтвУплField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string ДатаДокПдтвУпл
    {
        get
        {
            return this.датаДокПдтвУплField;
        }
        set
        {
            this.датаДокПдтвУплField = value;
        }
    }
}


/// <summary>
/// Choice element: the two XmlElement attributes let Item hold whichever child appears. An input
/// with СведИП puts an СвУчСдТипСведИП in Item, and one with СведЮЛ puts an СвУчСдТипСведЮЛ there,
/// so readers must test its runtime type before casting. When writing, XmlSerializer picks the
/// element name from the type of the stored object, and an object of any other type cannot be
/// serialized.
/// </summary>
public class СвУчСдТип
{
    private object itemField;

    [System.Xml.Serialization.XmlElement("СведИП", typeof(СвУчСдТипСведИП))]
    [System.Xml.Serialization.XmlElement("СведЮЛ", typeof(СвУчСдТипСведЮЛ))]
    public object Item
    {
        get
        {
            return this.itemField;
        }
        set
        {
            this.itemField = value;
        }
    }
}

/// <summary>
/// Child of СвУчСдТип for the СведИП case, carrying only the ИННФЛ attribute.
/// </summary>
public class СвУчСдТипСведИП
{
    private string иННФЛField;

    [System.Xml.Serialization.XmlAttribute()]

    public string ИННФЛ
    {
        get
        {
            return this.иННФЛField;
        }
        set
        {
            this.иННФЛField = value;
        }
    }
}

/// <summary>
/// Child of СвУчСдТип for the СведЮЛ case, with the ИННЮЛ and КПП attributes.
/// </summary>
public class СвУчСдТипСведЮЛ
{
    private string иННЮЛField;

    private string кППField;

    [System.Xml.Serialization.XmlAttribute()]

    public string ИННЮЛ
    {
        get
        {
            return this.иННЮЛField;
        }
        set
        {
            this.иННЮЛField = value;
        }
    }

    [System.Xml.Serialization.XmlAttribute()]

    public string КПП
    {
        get
        {
            return this.кППField;
        }
        set
        {
            this.кППField = value;
        }
    }
}
}
