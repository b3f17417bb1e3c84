namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OTTRNDS_1_887_00_05_02_01 {
    using System.Xml.Serialization;
    
    public partial class ФайлДокументСведТребВыстСчФ_1735 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведСоотв")]
        public ВСчФ_1735Тип[] СведСоотв { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведРасх")]
        public ФайлДокументСведТребВыстСчФ_1735СведРасхСчФ[] СведРасх { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребВыстСчФ_1735СведРасхСчФ {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Пояснен")]
        public ФайлДокументСведТребВыстСчФ_1735СведРасхСчФПояснен Пояснен { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Расхожд")]
        public ФайлДокументСведТребВыстСчФ_1735СведРасхСчФРасхожд Расхожд { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребВыстСчФ_1735СведРасхСчФПояснен {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ВСчФ_1735")]
        public ВСчФ_1735Тип ВСчФ_1735 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребВыстСчФ_1735СведРасхСчФПоясненТипИнф ТипИнф { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребВыстСчФ_1735СведРасхСчФПоясненТипИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребВыстСчФ_1735СведРасхСчФРасхожд {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ВСчФ_1735")]
        public ВСчФ_1735Тип ВСчФ_1735 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребВыстСчФ_1735СведРасхСчФРасхождТипИнф ТипИнф { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребВыстСчФ_1735СведРасхСчФРасхождТипИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
}
