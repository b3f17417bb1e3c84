#pragma warning disable 1591

namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTDNDS_2_1_810_02_05_01_03 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлВерсФорм {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5.01")]
        Item501,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументИндекс {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0005110")]
        Item0005110,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументРеестрТД_1КодОпер {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010410")]
        Item1010410,
        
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
        [System.Xml.Serialization.XmlEnumAttribute("1011412")]
        Item1011412,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011422")]
        Item1011422,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011424")]
        Item1011424,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011425")]
        Item1011425,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011426")]
        Item1011426,
    }
}

#pragma warning restore 1591
