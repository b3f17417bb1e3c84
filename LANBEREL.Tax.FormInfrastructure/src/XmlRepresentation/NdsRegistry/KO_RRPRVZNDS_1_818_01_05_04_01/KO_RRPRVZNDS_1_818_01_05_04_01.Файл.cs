namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRPRVZNDS_1_818_01_05_04_01 {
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
        public string НаимРеестрПрвзД_14 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РеестрПрвзД_14")]
        public ФайлДокументРеестрПрвзД_14[] РеестрПрвзД_14 { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРеестрПрвзД_14 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументРеестрПрвзД_14КодОпер КодОпер { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимУслугИт { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументРеестрПрвзД_14КодОпер {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010410")]
        Item1010410,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010423")]
        Item1010423,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010424")]
        Item1010424,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010425")]
        Item1010425,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010426")]
        Item1010426,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010427")]
        Item1010427,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010428")]
        Item1010428,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010429")]
        Item1010429,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010431")]
        Item1010431,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010434")]
        Item1010434,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010439")]
        Item1010439,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010442")]
        Item1010442,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010452")]
        Item1010452,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010453")]
        Item1010453,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010456")]
        Item1010456,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010457")]
        Item1010457,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010458")]
        Item1010458,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010459")]
        Item1010459,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010460")]
        Item1010460,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010467")]
        Item1010467,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010468")]
        Item1010468,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010469")]
        Item1010469,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010470")]
        Item1010470,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010471")]
        Item1010471,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010472")]
        Item1010472,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010473")]
        Item1010473,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010474")]
        Item1010474,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010475")]
        Item1010475,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010476")]
        Item1010476,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010477")]
        Item1010477,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010478")]
        Item1010478,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010479")]
        Item1010479,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010480")]
        Item1010480,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010481")]
        Item1010481,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010485")]
        Item1010485,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010486")]
        Item1010486,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010487")]
        Item1010487,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011410")]
        Item1011410,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011411")]
        Item1011411,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011412")]
        Item1011412,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011413")]
        Item1011413,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011422")]
        Item1011422,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011423")]
        Item1011423,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011424")]
        Item1011424,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011425")]
        Item1011425,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011426")]
        Item1011426,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011431")]
        Item1011431,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011432")]
        Item1011432,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011433")]
        Item1011433,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011434")]
        Item1011434,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011435")]
        Item1011435,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011436")]
        Item1011436,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011437")]
        Item1011437,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011438")]
        Item1011438,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011439")]
        Item1011439,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011440")]
        Item1011440,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011441")]
        Item1011441,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011442")]
        Item1011442,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011443")]
        Item1011443,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011458")]
        Item1011458,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011459")]
        Item1011459,
    }
    
}
