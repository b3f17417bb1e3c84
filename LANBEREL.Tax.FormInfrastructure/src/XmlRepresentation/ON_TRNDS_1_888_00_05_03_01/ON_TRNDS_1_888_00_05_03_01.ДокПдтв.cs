namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_03_01 {
    using System.Xml.Serialization;
    
    public partial class ФайлДокументПрилТребНДССведРазд8КнПокСтрДокПдтвУпл {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомДокПдтвУпл { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДокПдтвУпл { get; set; }
    }
    
    public partial class ФайлДокументПрилТребНДССведРазд81КнПокДЛСтрДокПдтвУпл {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомДокПдтвУпл { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДокПдтвУпл { get; set; }
    }
    
    public partial class ФайлДокументПрилТребНДССведРазд9КнПродСтрДокПдтвОпл {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомДокПдтвОпл { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДокПдтвОпл { get; set; }
    }
    
    public partial class ФайлДокументПрилТребНДССведРазд91КнПродДЛСтрДокПдтвОпл {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомДокПдтвОпл { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДокПдтвОпл { get; set; }
    }
}
