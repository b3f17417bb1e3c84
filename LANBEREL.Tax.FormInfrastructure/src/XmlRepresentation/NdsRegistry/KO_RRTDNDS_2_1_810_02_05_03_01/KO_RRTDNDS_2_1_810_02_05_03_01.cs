#pragma warning disable 1591

namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTDNDS_2_1_810_02_05_03_01 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлВерсФорм {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5.03")]
        Item503,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлДокументИндекс {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0005110")]
        Item0005110,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010442")]
        Item1010442,
        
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
        [System.Xml.Serialization.XmlEnumAttribute("1011423")]
        Item1011423,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1010423")]
        Item1010423,
        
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
        [System.Xml.Serialization.XmlEnumAttribute("1011411")]
        Item1011411,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1011413")]
        Item1011413,
    }
}

#pragma warning restore 1591
