using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{

    /// <summary>
    /// Элементы выбора для пространства имен типа [urn://x-artefacts-pnl-ru-reportAdvice/03.001/20130822] Сведения о способе учета
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [System.Serializable()]
    public enum ItemChoiceType{
        
        /// <summary>
        /// свойство Основной класса [Основные документы]
        /// </summary>
        [XmlEnum(":Основной")]
        Основной,
        
        /// <summary>
        /// свойство ПоПодразделению класса [Основные документы]
        /// </summary>
        [XmlEnum(":ПоПодразделению")]
        ПоПодразделению,

    }
}
