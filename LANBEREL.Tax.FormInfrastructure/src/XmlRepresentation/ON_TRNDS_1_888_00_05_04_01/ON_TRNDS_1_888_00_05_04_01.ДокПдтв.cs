namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_04_01 {
    using System.Xml.Serialization;
    
    public partial class ФайлДокументПрилТребНДССведРазд91КнПродДЛСтрДокПдтвОпл {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомДокПдтвОпл { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДокПдтвОпл { get; set; }
    }
}
