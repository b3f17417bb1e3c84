namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAKZ_201_19_1_837_00_05_02_01 {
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
        public string НаимРеестрАк20119 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РеестрАк20119")]
        public ФайлДокументРеестрАк20119 РеестрАк20119 { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРеестрАк20119 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РрАк2011945")]
        public ФайлДокументРеестрАк20119РрАк2011945 РрАк2011945 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РрАк201191237")]
        public ФайлДокументРеестрАк20119РрАк201191237 РрАк201191237 { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРеестрАк20119РрАк2011945 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ОбПТДок4Итог")]
        public decimal ОбПТДок4Итог { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ОбПТДок5Итог")]
        public decimal ОбПТДок5Итог { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРеестрАк20119РрАк201191237 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ОбПТДок12Итог")]
        public decimal ОбПТДок12Итог { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ОбПТДок3Итог")]
        public decimal ОбПТДок3Итог { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СумАкДок7Итог")]
        public decimal? СумАкДок7Итог { get; set; }
    }
    
}
