namespace LANBEREL.Infrastructure.DAL.Enums
{
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;

    //
    // Этот код создан при помощи xsd, Version=4.0.30319.17929.
    // 


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorvitec.ru/Calendar.xsd")]
    public enum NDSEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Нет")]
        None = 1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Освобождение от уплаты НДС")]
        NDSFree = 2,
    }
}
