namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_05_01 {
    using System.Xml.Serialization;
    
    public partial class ФайлДокументПрилТребНДССведРазд8 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПокСтр")]
        public ФайлДокументПрилТребНДССведРазд8КнПокСтр[] КнПокСтр { get; set; }
    }
    
    public partial class ФайлДокументПрилТребНДССведРазд81 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПокДЛСтр")]
        public ФайлДокументПрилТребНДССведРазд81КнПокДЛСтр[] КнПокДЛСтр { get; set; }
    }
    
    public partial class ФайлДокументПрилТребНДССведРазд9 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПродСтр")]
        public ФайлДокументПрилТребНДССведРазд9КнПродСтр[] КнПродСтр { get; set; }
    }
    
    public partial class ФайлДокументПрилТребНДССведРазд91 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КнПродДЛСтр")]
        public ФайлДокументПрилТребНДССведРазд91КнПродДЛСтр[] КнПродДЛСтр { get; set; }
    }
    
    public partial class ФайлДокументПрилТребНДССведРазд10 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ЖУчВыстСчФСтр")]
        public ФайлДокументПрилТребНДССведРазд10ЖУчВыстСчФСтр[] ЖУчВыстСчФСтр { get; set; }
    }
    
    public partial class ФайлДокументПрилТребНДССведРазд11 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ЖУчПолучСчФСтр")]
        public ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтр[] ЖУчПолучСчФСтр { get; set; }
    }
    
    public partial class ФайлДокументПрилТребНДССведРазд12 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ВыстСчФ_1735")]
        public ФайлДокументПрилТребНДССведРазд12ВыстСчФ_1735[] ВыстСчФ_1735 { get; set; }
    }
}
