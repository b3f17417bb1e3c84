namespace LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.pribevio.ru/integration/types/common/v01")]
    public enum DictionaryTypeFieldType {
        
        /// <remarks/>
        STRING,
        
        /// <remarks/>
        INTEGER,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/dic/errors/v01")]
    public enum SystemErrorCodeType {
        
        /// <remarks/>
        E0010,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/dic/errors/v01")]
    public enum BusinessErrorCodeType {
        
        /// <remarks/>
        E_0010,
        
        /// <remarks/>
        E_PVSO_0010,
        
        /// <remarks/>
        E_TSR_0010,
        
        /// <remarks/>
        E_TSR_0020,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/common/v01")]
    public enum DictionaryTypeType {
        
        /// <remarks/>
        INSURERS,
        
        /// <remarks/>
        SEDO_MESSAGES,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/identityDocument/v01")]
    [System.Xml.Serialization.XmlRootAttribute("codeType", Namespace="http://www.pribevio.ru/integration/types/identityDocument/v01", IsNullable=false)]
    public enum code {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("-1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item11,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }
}
