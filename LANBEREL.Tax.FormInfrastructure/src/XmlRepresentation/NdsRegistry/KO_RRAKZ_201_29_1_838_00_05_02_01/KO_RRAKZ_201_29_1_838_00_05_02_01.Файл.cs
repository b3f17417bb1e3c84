namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAKZ_201_29_1_838_00_05_02_01 {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Файл {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокумент {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимРеестрАк20129 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РеестрАк20129")]
        public ФайлДокументРеестрАк20129 РеестрАк20129 { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРеестрАк20129 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РрАк2012945")]
        public ФайлДокументРеестрАк20129РрАк2012945 РрАк2012945 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РрАк2012967")]
        public ФайлДокументРеестрАк20129РрАк2012967 РрАк2012967 { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРеестрАк20129РрАк2012945 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ОбВинДок4Итог")]
        public decimal ОбВинДок4Итог { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ОбВинДок5Итог")]
        public decimal ОбВинДок5Итог { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРеестрАк20129РрАк2012967 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ОбПТДок6Итог")]
        public decimal ОбПТДок6Итог { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ОбПТДок7Итог")]
        public decimal ОбПТДок7Итог { get; set; }
    }
    
}
