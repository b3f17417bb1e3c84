namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OTTRNDS_1_887_00_05_02_01 {
    using System.Xml.Serialization;
    
    public partial class ФайлДокументСведТребЖУчВыстСчФ {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведСоотв")]
        public ФайлДокументСведТребЖУчВыстСчФСоотвСтр[] СведСоотв { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведРасх")]
        public ФайлДокументСведТребЖУчВыстСчФРасхСтр[] СведРасх { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребЖУчВыстСчФСоотвСтр {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ЖУчВСтр")]
        public ЖУчВСтрТип ЖУчВСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребЖУчВыстСчФРасхСтр {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Пояснен")]
        public ФайлДокументСведТребЖУчВыстСчФРасхСтрПояснен Пояснен { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Расхожд")]
        public ФайлДокументСведТребЖУчВыстСчФРасхСтрРасхожд Расхожд { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребЖУчВыстСчФРасхСтрПояснен {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ЖУчВСтр")]
        public ЖУчВСтрТип ЖУчВСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребЖУчВыстСчФРасхСтрПоясненТипИнф ТипИнф { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребЖУчВыстСчФРасхСтрПоясненТипИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребЖУчВыстСчФРасхСтрРасхожд {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ЖУчВСтр")]
        public ЖУчВСтрТип ЖУчВСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребЖУчВыстСчФРасхСтрРасхождТипИнф ТипИнф { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребЖУчВыстСчФРасхСтрРасхождТипИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
    
    public partial class ФайлДокументСведТребЖУчПолучСчФ {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведСоотв")]
        public ФайлДокументСведТребЖУчПолучСчФСоотвСтр[] СведСоотв { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведРасх")]
        public ФайлДокументСведТребЖУчПолучСчФРасхСтр[] СведРасх { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребЖУчПолучСчФСоотвСтр {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ЖУчПСтр")]
        public ЖУчПСтрТип ЖУчПСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребЖУчПолучСчФРасхСтр {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Пояснен")]
        public ФайлДокументСведТребЖУчПолучСчФРасхСтрПояснен Пояснен { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Расхожд")]
        public ФайлДокументСведТребЖУчПолучСчФРасхСтрРасхожд Расхожд { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребЖУчПолучСчФРасхСтрПояснен {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ЖУчПСтр")]
        public ЖУчПСтрТип ЖУчПСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребЖУчПолучСчФРасхСтрПоясненТипИнф ТипИнф { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребЖУчПолучСчФРасхСтрПоясненТипИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребЖУчПолучСчФРасхСтрРасхожд {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ЖУчПСтр")]
        public ЖУчПСтрТип ЖУчПСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребЖУчПолучСчФРасхСтрРасхождТипИнф ТипИнф { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребЖУчПолучСчФРасхСтрРасхождТипИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
    
    public partial class ФайлДокументСведТребКнигаПокуп {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведСоотв")]
        public ФайлДокументСведТребКнигаПокупСоотвСтр[] СведСоотв { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведРасх")]
        public ФайлДокументСведТребКнигаПокупРасхСтр[] СведРасх { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПокупСоотвСтр {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПокСтр")]
        public КнПокСтрТип КнПокСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПокупРасхСтр {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Пояснен")]
        public ФайлДокументСведТребКнигаПокупРасхСтрПояснен Пояснен { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Расхожд")]
        public ФайлДокументСведТребКнигаПокупРасхСтрРасхожд Расхожд { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПокупРасхСтрПояснен {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПокСтр")]
        public КнПокСтрТип КнПокСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребКнигаПокупРасхСтрПоясненТипИнф ТипИнф { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребКнигаПокупРасхСтрПоясненТипИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПокупРасхСтрРасхожд {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПокСтр")]
        public КнПокСтрТип КнПокСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребКнигаПокупРасхСтрРасхождТипИнф ТипИнф { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребКнигаПокупРасхСтрРасхождТипИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
    
    public partial class ФайлДокументСведТребКнигаПокупДЛ {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведСоотв")]
        public ФайлДокументСведТребКнигаПокупДЛСоотвСтр[] СведСоотв { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведРасх")]
        public ФайлДокументСведТребКнигаПокупДЛРасхСтр[] СведРасх { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПокупДЛСоотвСтр {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПокДЛСтр")]
        public КнПокСтрТип КнПокДЛСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПокупДЛРасхСтр {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Пояснен")]
        public ФайлДокументСведТребКнигаПокупДЛРасхСтрПояснен Пояснен { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Расхожд")]
        public ФайлДокументСведТребКнигаПокупДЛРасхСтрРасхожд Расхожд { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПокупДЛРасхСтрПояснен {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПокДЛСтр")]
        public КнПокСтрТип КнПокДЛСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребКнигаПокупДЛРасхСтрПоясненТипИнф ТипИнф { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребКнигаПокупДЛРасхСтрПоясненТипИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПокупДЛРасхСтрРасхожд {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПокДЛСтр")]
        public КнПокСтрТип КнПокДЛСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребКнигаПокупДЛРасхСтрРасхождТипИнф ТипИнф { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребКнигаПокупДЛРасхСтрРасхождТипИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
    
    public partial class ФайлДокументСведТребКнигаПрод {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведСоотв")]
        public ФайлДокументСведТребКнигаПродСоотвСтр[] СведСоотв { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведРасх")]
        public ФайлДокументСведТребКнигаПродРасхСтр[] СведРасх { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПродСоотвСтр {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПродСтр")]
        public КнПродСтрТип КнПродСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПродРасхСтр {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Пояснен")]
        public ФайлДокументСведТребКнигаПродРасхСтрПояснен Пояснен { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Расхожд")]
        public ФайлДокументСведТребКнигаПродРасхСтрРасхожд Расхожд { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПродРасхСтрПояснен {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПродСтр")]
        public КнПродСтрТип КнПродСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребКнигаПродРасхСтрПоясненТипИнф ТипИнф { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребКнигаПродРасхСтрПоясненТипИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПродРасхСтрРасхожд {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПродСтр")]
        public КнПродСтрТип КнПродСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребКнигаПродРасхСтрРасхождТипИнф ТипИнф { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребКнигаПродРасхСтрРасхождТипИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
    
    public partial class ФайлДокументСведТребКнигаПродДЛ {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведСоотв")]
        public ФайлДокументСведТребКнигаПродДЛСоотвСтр[] СведСоотв { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведРасх")]
        public ФайлДокументСведТребКнигаПродДЛРасхСтр[] СведРасх { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПродДЛСоотвСтр {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПродДЛСтр")]
        public КнПродСтрТип КнПродДЛСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПродДЛРасхСтр {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Пояснен")]
        public ФайлДокументСведТребКнигаПродДЛРасхСтрПояснен Пояснен { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Расхожд")]
        public ФайлДокументСведТребКнигаПродДЛРасхСтрРасхожд Расхожд { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПродДЛРасхСтрПояснен {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПродДЛСтр")]
        public КнПродСтрТип КнПродДЛСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребКнигаПродДЛРасхСтрПоясненТипИнф ТипИнф { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребКнигаПродДЛРасхСтрПоясненТипИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведТребКнигаПродДЛРасхСтрРасхожд {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПродДЛСтр")]
        public КнПродСтрТип КнПродДЛСтр { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСведТребКнигаПродДЛРасхСтрРасхождТипИнф ТипИнф { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументСведТребКнигаПродДЛРасхСтрРасхождТипИнф {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
    }
}
