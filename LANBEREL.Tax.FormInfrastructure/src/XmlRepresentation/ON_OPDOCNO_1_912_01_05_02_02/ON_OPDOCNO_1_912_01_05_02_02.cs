/*
 * Defines the XmlSerializer object model for one XML document, whose root element is written as
 * "Файл" even though the root class has a different name, because XmlRoot sets the element name.
 * The root holds a Документ element and three string attributes. Документ carries the sender,
 * recipient, taxpayer and signer blocks, along with its own КНД and ДатаДок attributes. Properties
 * left null are omitted from the output: a null string drops its attribute, and a null object
 * drops its element. СвОтпр and СвНП each expose separate ЮЛ and ФЛ properties rather than one
 * choice, so assigning both writes both elements. The shared СвЮЛТип, СвФЛТип and ФИОТип shapes
 * are reused across the sender, taxpayer and signer blocks.
 */
namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_02_02 {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("Файл", Namespace="", IsNullable=false)]
    public partial class ON_OPDOCNO_1_912_01_05_02_02 {
        
        /// <remarks/>
        public ON_OPDOCNO_1_912_01_05_02_02() {
            // Документ is created eagerly, so callers can fill nested fields right away without a
            // null check. As a result, serializing a fresh instance always writes a Документ
            // element, even when nothing has been set. XmlSerializer runs this parameterless
            // constructor before it reads the XML. So if the input has no Документ element, the
            // property keeps this empty instance rather than becoming null.
            this.Документ = new ФайлДокумент();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИдФайл { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсПрог { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсФорм { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокумент {
        
        /// <remarks/>
        public ФайлДокумент() {
            // ИдФайлОсн starts out non-null. Its four string children are all null on a new
            // instance, so output contains an empty ИдФайлОсн element until one of them is set.
            // Deserializing input that lacks ИдФайлОсн leaves this empty object in place rather
            // than null.
            this.ИдФайлОсн = new ФайлДокументИдФайлОсн();
            // ДокНапрНО is also pre-created. Its only member, КолФайл, is null, so a fresh
            // instance serializes it as an element with no attribute. СвОтпр, СвПолуч, СвНП and
            // Подписант are not created here: they stay null, and their elements are omitted until
            // the caller assigns them.
            this.ДокНапрНО = new ФайлДокументДокНапрНО();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ИдФайлОсн")]
        public ФайлДокументИдФайлОсн ИдФайлОсн { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвОтпр")]
        public ФайлДокументСвОтпр СвОтпр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвПолуч")]
        public ФайлДокументСвПолуч СвПолуч { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвНП")]
        public ФайлДокументСвНП СвНП { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ДокНапрНО")]
        public ФайлДокументДокНапрНО ДокНапрНО { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Подписант")]
        public ФайлДокументПодписант Подписант { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КНД { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДок { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументИдФайлОсн {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ИмяФайлТреб")]
        public string ИмяФайлТреб { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ИмяФайлТребПояс")]
        public string ИмяФайлТребПояс { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ИдФайлНалОтч")]
        public string ИдФайлНалОтч { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Журнал")]
        public string Журнал { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументДокНапрНО {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолФайл { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвОтпр {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ОтпрЮЛ")]
        public СвЮЛТип ОтпрЮЛ { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ОтпрФЛ")]
        public СвФЛТип ОтпрФЛ { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПризОтпрУП { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвПолуч {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодНО { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвНП {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НПЮЛ")]
        public СвЮЛТип НПЮЛ { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НПФЛ")]
        public СвФЛТип НПФЛ { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    public partial class СвЮЛТип {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимОрг { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КПП { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    public partial class СвФЛТип {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ФИО")]
        public ФИОТип ФИО { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННФЛ { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    public partial class ФИОТип {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Фамилия { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Имя { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Отчество { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПодписант {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ФИО")]
        public ФИОТип ФИО { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвПред")]
        public ФайлДокументПодписантСвПред СвПред { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ПрПодп { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННФЛ { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Тлф { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("E-mail")]
        public string Email { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПодписантСвПред {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимДок { get; set; }
    }
}
