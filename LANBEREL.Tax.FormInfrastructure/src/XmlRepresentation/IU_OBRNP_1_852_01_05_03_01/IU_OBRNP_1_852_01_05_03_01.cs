/*
 * Maps a tax document to XML through XmlSerializer, with Файл as the root element in no namespace
 * and Документ nested inside it, which in turn holds the sender, taxpayer, request and signer
 * blocks. Where a block may hold either of two kinds of party, the object-typed Item property
 * picks its element name from the runtime type: an СвЮЛ instance is written as ЮЛ under СвОтпр or
 * as НПЮЛ under СвНП, and an СвФЛ instance as ФЛ or НПФЛ. Enum attributes are written as the
 * strings in their XmlEnum attributes rather than as member names, so ПрПодп set to PolnomochDok
 * comes out as "2". ВерсФорм and КНД each have a single member, which is also the enum's zero
 * default, so every serialized Файл carries "5.03" and "1166102" even if the caller never sets
 * them. The later partial declarations of Файл and ФайлДокумент add these two attributes to the
 * same types.
 */
namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.IU_OBRNP_1_852_01_05_03_01 {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Файл {
        
        /// <remarks/>
        public Файл() {
            // Creating Документ here means a new Файл always has a document node, so callers can
            // assign nested blocks such as Документ.СвНП straight away without a
            // NullReferenceException. The nested blocks themselves stay null, and XmlSerializer
            // omits null element properties from its output. When reading XML, XmlSerializer runs
            // this constructor first and replaces Документ only if the element is present, so a
            // file without Документ still deserializes to an empty ФайлДокумент rather than null.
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
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокумент {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвОтпр")]
        public ФайлДокументСвОтпр СвОтпр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвНП")]
        public ФайлДокументСвНП СвНП { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ОбращИнф")]
        public ФайлДокументОбращИнф ОбращИнф { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Подписант")]
        public ФайлДокументПодписант Подписант { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДок { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвОтпр {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ЮЛ", typeof(СвЮЛ))]
        [System.Xml.Serialization.XmlElementAttribute("ФЛ", typeof(СвФЛ))]
        public object Item { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСвНП {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("НПЮЛ", typeof(СвЮЛ))]
        [System.Xml.Serialization.XmlElementAttribute("НПФЛ", typeof(СвФЛ))]
        public object Item { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("АдрРФ")]
        public АдрРФТип АдрРФ { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбращИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Прил")]
        public ФайлДокументОбращИнфПрил Прил { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИФНС { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументОбращИнфПрил {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КолФайл { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    public partial class АдрРФТип {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Индекс { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодРегион { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Район { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Город { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаселПункт { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Улица { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Дом { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Корпус { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Кварт { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    public partial class СвЮЛ {
        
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
    public partial class СвФЛ {
        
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПодписантПрПодп ПрПодп { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Должн { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументПодписантПрПодп {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        IspDolgnLic,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        PolnomochDok,
    }

    // The form's version and code, which the auto-creation reads back from the built document.
    public partial class Файл {
        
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
    
    public partial class ФайлДокумент {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументКНД КНД { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументКНД {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1166102")]
        Item1166102,
    }
}
