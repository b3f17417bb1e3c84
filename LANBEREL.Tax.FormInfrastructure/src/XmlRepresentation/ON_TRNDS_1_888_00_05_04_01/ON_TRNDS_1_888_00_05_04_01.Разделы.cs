namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_04_01 {
    using System.Xml.Serialization;
    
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
