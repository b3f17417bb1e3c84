/*
 * XML-serializable classes for a single document, each class or enum being one element or
 * attribute. The root Файл holds ФайлДокумент, and that document holds sender, recipient,
 * taxpayer, reference and signer parts. Several enums allow only one value: ВерсФорм is always
 * written as "5.03" and КНД as "1165034". ФайлДокументСвОтпр and ФайлДокументСвНП hold a single
 * object in Item, and the serializer picks its element name from its runtime type, СвЮЛТип or
 * СвФЛТип. ФайлДокументИдФайлОсн also holds one of five elements in Item, but four are strings, so
 * ItemElementName must name the element. The attribute ПрПодп is written only when ПрПодпSpecified
 * is true.
 */
namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_03_01 {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Файл {
        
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
        public ФайлВерсФорм ВерсФорм { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлВерсФорм {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5.03")]
        Item503,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументКНД {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1165034")]
        Item1165034,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокумент {
        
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
        public ФайлДокументКНД КНД { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДок { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументИдФайлОсн {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ИдФайлОснТребуемый", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ИмяФайлОсн", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ИмяФайлОткрыт", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ИмяФайлТребПояс", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ИдФайлОснЖурнал", typeof(ФайлДокументИдФайлОснЖурнал))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName { get; set; }
        
        /// <summary>Имя файла требования о пояснениях: выбирает этот элемент и задаёт его значение.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string ИмяФайлТребПояс {
            // The getter returns the stored text only while ItemElementName is ИмяФайлТребПояс,
            // and null otherwise, even when Item holds a string. For example, a document read with
            // an ИмяФайлОсн element sets ItemElementName to ИмяФайлОсн, so this property returns
            // null. A new instance also returns null, because ItemElementName starts as
            // ИдФайлОснТребуемый, the enum's first member.
            get { return ItemElementName == ItemChoiceType.ИмяФайлТребПояс ? Item as string : null; }
            // The setter stores the value and also switches ItemElementName, because the
            // serializer takes the element name from ItemElementName and not from Item. If only
            // Item were set, the string would be written under whichever element name was chosen
            // before. Setting this property replaces any other choice held in Item.
            set { Item = value; ItemElementName = ItemChoiceType.ИмяФайлТребПояс; }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        /// <remarks/>
        ИдФайлОснТребуемый,
        
        /// <remarks/>
        ИмяФайлОсн,
        
        /// <remarks/>
        ИмяФайлОткрыт,
        
        /// <remarks/>
        ИмяФайлТребПояс,
        
        /// <remarks/>
        ИдФайлОснЖурнал,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументИдФайлОснЖурнал {
        
        /// <remarks/>
        Журнал,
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
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(СвЮЛТип))]
        [System.Xml.Serialization.XmlElementAttribute("ФЛ", typeof(СвФЛТип))]
        public object Item { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвОтпрПризОтпрУП ПризОтпрУП { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСвОтпрПризОтпрУП {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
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
        [System.Xml.Serialization.XmlElementAttribute("НПЮЛ", typeof(СвЮЛТип))]
        [System.Xml.Serialization.XmlElementAttribute("НПФЛ", typeof(СвФЛТип))]
        public object Item { get; set; }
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
        public ФайлДокументПодписантПрПодп ПрПодп { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПрПодпSpecified { get; set; }
        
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
    public enum ФайлДокументПодписантПрПодп {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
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
