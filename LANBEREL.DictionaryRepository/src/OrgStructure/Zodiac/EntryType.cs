namespace LANBEREL.DictionaryRepository.OrgStructure.Zodiac {
    using System.Xml.Serialization;
    
    
    /// <remarks>Запись словаря знаков зодиака: элементы, которые читает его загрузчик.</remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavomex.ru/Schema/ZodiakDictionary")]
    public class EntryType {
        
        /// <remarks/>
        public string Name { get; set; }
        
        /// <remarks/>
        public string Description { get; set; }
        
        /// <remarks/>
        public string Additional { get; set; }
        
        /// <remarks/>
        public PeriodType Period { get; set; }
    }
    
    /// <remarks>Период знака: даты в виде "dd.MM".</remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavomex.ru/Schema/ZodiakDictionary")]
    public class PeriodType {
        
        /// <remarks/>
        public string FromDate { get; set; }
        
        /// <remarks/>
        public string ToDate { get; set; }
    }
}
