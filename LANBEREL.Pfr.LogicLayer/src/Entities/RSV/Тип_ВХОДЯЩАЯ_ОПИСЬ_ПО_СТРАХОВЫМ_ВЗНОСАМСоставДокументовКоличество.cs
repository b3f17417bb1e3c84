using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    /// <summary>
    /// Класс для типизированных данных XML-тега "Количество" структуры СоставДокументов типа "Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМСоставДокументовКоличество" документа "Реестр документов, направляемых в ТО ПФР в составе ВХОДЯЩЕЙ_ОПИСИ_ПО_СТРАХОВЫМ_ВЗНОСАМ.xml"
    /// Xml-схема документа: "01_documents_BPR_direction_opis_for_ts_v06_2014q2_for_PFR.01.xsd"
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    public enum Тип_ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМСоставДокументовКоличество
    {
        
        /// <summary>
        /// Постоянная величина. Константа, равная '1'
        /// </summary>
        [XmlEnum("1")]
        Item1

    }
}
