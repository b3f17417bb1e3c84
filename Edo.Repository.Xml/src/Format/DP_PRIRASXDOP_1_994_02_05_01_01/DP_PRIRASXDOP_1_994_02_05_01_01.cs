#pragma warning disable 1591

namespace Edo.Repository.Xml.Format.DP_PRIRASXDOP_1_994_02_05_01_01 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлВерсФорм {
        
        [System.Xml.Serialization.XmlEnumAttribute("5.01")]
        Item501,
    }
}

#pragma warning restore 1591
