/*
 * Defines the classes that describe the Файл XML document. The root Файл holds a Документ, which
 * has an СвИзв with a list of СвДок entries and a Составитель. The Составитель's Item is either a
 * ЮЛ record or an ИП record with ФИО. XmlElement and XmlAttribute attributes give each property
 * its XML name, and XmlSerializationWriterФайл repeats those names as literals, so a rename must
 * be made in both places. Constructors pre-create most child objects, so a new Файл already
 * serializes as nested empty elements, though its Составитель has no ЮЛ or ИП.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Edo.Repository.Xml.Format.IZ_ACCEPT
{
    /// <summary>
    /// Root type, written as the Файл element: ИдФайл, ВерсПрог and ВерсФорм become attributes and
    /// Документ becomes a child element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("Файл")]
    public class Файл
    {
        
        private ФайлДокумент документField;
        
        private string идФайлField;
        
        private string версПрогField;
        
        /// <summary>
        /// Enum field that keeps the enum's default value unless set; the writer throws for any
        /// value other than the one member it maps.
        /// </summary>
        private ФайлВерсФорм версФормField;
        
        /// <summary>
        /// Creating Документ here means a new Файл has one unless a caller replaces it with null,
        /// in which case the writer omits the element.
        /// </summary>
        public Файл()
        {
            this.документField = new ФайлДокумент();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("ИдФайл")]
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("ВерсПрог")]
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("ВерсФорм")]
        public ФайлВерсФорм ВерсФорм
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
    /// Holds the КНД attribute and two child elements, which the writer emits in the order СвИзв,
    /// then Составитель.
    /// </summary>
    public class ФайлДокумент
    {
        
        private ФайлДокументСвИзв свИзвField;
        
        private СвСост составительField;
        
        private ФайлДокументКНД кНДField;
        
        /// <summary>
        /// Both children are created up front, so they appear as elements even when empty; setting
        /// either to null drops that element from the output.
        /// </summary>
        public ФайлДокумент()
        {
            this.составительField = new СвСост();
            this.свИзвField = new ФайлДокументСвИзв();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СвИзв")]
        public ФайлДокументСвИзв СвИзв {
            get {
                return this.свИзвField;
            }
            set {
                this.свИзвField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Составитель")]
        public СвСост Составитель
        {
            get
            {
                return this.составительField;
            }
            set
            {
                this.составительField = value;
            }
        }
        
        /// <summary>
        /// Like ВерсФорм, КНД has a single mapped member, and any other value makes serialization
        /// throw.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("КНД")]
        public ФайлДокументКНД КНД
        {
            get
            {
                return this.кНДField;
            }
            set
            {
                this.кНДField = value;
            }
        }
    }

    public class ФайлДокументСвИзв
    {
        private System.Collections.Generic.List<ФайлДокументСвИзвСвДокПодп> свДокПодпField;

        private string датаИзвField;

        /// <summary>
        /// Starts with an empty list so callers can add entries directly; with no entries, no СвДок
        /// elements are written.
        /// </summary>
        public ФайлДокументСвИзв()
        {
            this.свДокПодпField = new System.Collections.Generic.List<ФайлДокументСвИзвСвДокПодп>();
        }

        /// <summary>
        /// XmlElement on a list property yields repeated СвДок elements with no wrapping element
        /// around them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("СвДок")]
        public List<ФайлДокументСвИзвСвДокПодп> СвДок
        {
            get
            {
                return this.свДокПодпField;
            }
            set
            {
                this.свДокПодпField = value;
            }
        }

        /// <summary>
        /// Kept as a plain string and written exactly as given, with no date parsing or formatting.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ДатаИзв")]
        public string ДатаИзв
        {
            get
            {
                return this.датаИзвField;
            }
            set
            {
                this.датаИзвField = value;
            }
        }
    }

    /// <summary>
    /// One СвДок entry, carrying only the ИмяДокПодп attribute.
    /// </summary>
    public class ФайлДокументСвИзвСвДокПодп
    {
        
        private string имяДокПодпField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("ИмяДокПодп")]
        public string ИмяДокПодп
        {
            get
            {
                return this.имяДокПодпField;
            }
            set
            {
                this.имяДокПодпField = value;
            }
        }
    }

    /// <summary>
    /// Three string attributes and no children; any part left null is omitted from the element.
    /// </summary>
    public class ФИОТип
    {
        
        private string фамилияField;
        
        private string имяField;
        
        private string отчествоField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("Фамилия")]
        public string Фамилия
        {
            get
            {
                return this.фамилияField;
            }
            set
            {
                this.фамилияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Имя")]
        public string Имя
        {
            get
            {
                return this.имяField;
            }
            set
            {
                this.имяField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Отчество")]
        public string Отчество
        {
            get
            {
                return this.отчествоField;
            }
            set
            {
                this.отчествоField = value;
            }
        }
    }

    /// <summary>
    /// Item holds the choice between ЮЛ and ИП and starts null, so no child element is written
    /// until one is set.
    /// </summary>
    public class СвСост
    {
        
        private object itemField;
        
        private string идСостField;
        
        /// <summary>
        /// These two attributes map each allowed runtime type to its element name; an object of any
        /// other type makes the writer throw.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ИП", typeof(СвСостИП))]
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(СвСостЮЛ))]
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
        
        /// <summary>
        /// The backing field is named идСостField, but the XML attribute is ИдСостИзв.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ИдСостИзв")]
        public string ИдСостИзв
        {
            get
            {
                return this.идСостField;
            }
            set
            {
                this.идСостField = value;
            }
        }
    }

    public class СвСостИП
    {
        
        private ФИОТип фИОField;
        
        private string иННФЛField;
        
        /// <summary>
        /// ФИО is created up front, so an ИП always writes an ФИО element unless it is set to null.
        /// </summary>
        public СвСостИП()
        {
            this.фИОField = new ФИОТип();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ФИО")]
        public ФИОТип ФИО
        {
            get
            {
                return this.фИОField;
            }
            set
            {
                this.фИОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ИННФЛ")]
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
    /// ЮЛ record with three string attributes, no child elements and no constructor, so every value
    /// starts null and is omitted until set.
    /// </summary>
    public class СвСостЮЛ
    {
        
        private string наимОргField;
        
        private string иННЮЛField;
        
        private string кППField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("НаимОрг")]
        public string НаимОрг
        {
            get
            {
                return this.наимОргField;
            }
            set
            {
                this.наимОргField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ИННЮЛ")]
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("КПП")]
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
