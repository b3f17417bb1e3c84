#pragma warning disable 1591

namespace Edo.Repository.Xml.Format.DP_PRANNUL_1_985_00_01_01_02
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ФайлВерсФорм {
        
        [System.Xml.Serialization.XmlEnumAttribute("1.01")]
        Item102,
    }
}

#pragma warning restore 1591
