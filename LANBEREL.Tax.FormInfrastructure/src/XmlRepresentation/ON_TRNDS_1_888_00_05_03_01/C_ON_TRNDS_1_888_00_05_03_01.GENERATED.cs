namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_03_01 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтр {
        
        private СпрКодОшТип спрКодОшField;
        
        private string[] кодВидОперField;
        
        private СвУчСдТип свПродField;
        
        private СвУчСдТип свКомисField;
        
        private ПериодЗапТип периодЗапField;
        
        private string номерПорField;
        
        private string номСчФПродField;
        
        private string датаСчФПродField;
        
        private string номИспрСчФField;
        
        private string датаИспрСчФField;
        
        private string номКСчФПродField;
        
        private string датаКСчФПродField;
        
        private string номИспрКСчФField;
        
        private string датаИспрКСчФField;
        
        private ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд кодВидСдField;
        
        private string оКВField;
        
        private decimal стоимТовСчФВсField;
        
        private decimal сумНДССчФField;
        
        private bool сумНДССчФFieldSpecified;
        
        private decimal разСтКСчФУмField;
        
        private bool разСтКСчФУмFieldSpecified;
        
        private decimal разСтКСчФУвField;
        
        private bool разСтКСчФУвFieldSpecified;
        
        private decimal разНДСКСчФУмField;
        
        private bool разНДСКСчФУмFieldSpecified;
        
        private decimal разНДСКСчФУвField;
        
        private bool разНДСКСчФУвFieldSpecified;
        
        public СпрКодОшТип СпрКодОш {
            get {
                return this.спрКодОшField;
            }
            set {
                this.спрКодОшField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public string[] КодВидОпер {
            get {
                return this.кодВидОперField;
            }
            set {
                this.кодВидОперField = value;
            }
        }
        
        public СвУчСдТип СвПрод {
            get {
                return this.свПродField;
            }
            set {
                this.свПродField = value;
            }
        }
        
        public СвУчСдТип СвКомис {
            get {
                return this.свКомисField;
            }
            set {
                this.свКомисField = value;
            }
        }
        
        public ПериодЗапТип ПериодЗап {
            get {
                return this.периодЗапField;
            }
            set {
                this.периодЗапField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомерПор {
            get {
                return this.номерПорField;
            }
            set {
                this.номерПорField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФПрод {
            get {
                return this.номСчФПродField;
            }
            set {
                this.номСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФПрод {
            get {
                return this.датаСчФПродField;
            }
            set {
                this.датаСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрСчФ {
            get {
                return this.номИспрСчФField;
            }
            set {
                this.номИспрСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрСчФ {
            get {
                return this.датаИспрСчФField;
            }
            set {
                this.датаИспрСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКСчФПрод {
            get {
                return this.номКСчФПродField;
            }
            set {
                this.номКСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаКСчФПрод {
            get {
                return this.датаКСчФПродField;
            }
            set {
                this.датаКСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрКСчФ {
            get {
                return this.номИспрКСчФField;
            }
            set {
                this.номИспрКСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрКСчФ {
            get {
                return this.датаИспрКСчФField;
            }
            set {
                this.датаИспрКСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд КодВидСд {
            get {
                return this.кодВидСдField;
            }
            set {
                this.кодВидСдField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВ {
            get {
                return this.оКВField;
            }
            set {
                this.оКВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимТовСчФВс {
            get {
                return this.стоимТовСчФВсField;
            }
            set {
                this.стоимТовСчФВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНДССчФ {
            get {
                return this.сумНДССчФField;
            }
            set {
                this.сумНДССчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумНДССчФSpecified {
            get {
                return this.сумНДССчФFieldSpecified;
            }
            set {
                this.сумНДССчФFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РазСтКСчФУм {
            get {
                return this.разСтКСчФУмField;
            }
            set {
                this.разСтКСчФУмField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РазСтКСчФУмSpecified {
            get {
                return this.разСтКСчФУмFieldSpecified;
            }
            set {
                this.разСтКСчФУмFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РазСтКСчФУв {
            get {
                return this.разСтКСчФУвField;
            }
            set {
                this.разСтКСчФУвField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РазСтКСчФУвSpecified {
            get {
                return this.разСтКСчФУвFieldSpecified;
            }
            set {
                this.разСтКСчФУвFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РазНДСКСчФУм {
            get {
                return this.разНДСКСчФУмField;
            }
            set {
                this.разНДСКСчФУмField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РазНДСКСчФУмSpecified {
            get {
                return this.разНДСКСчФУмFieldSpecified;
            }
            set {
                this.разНДСКСчФУмFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РазНДСКСчФУв {
            get {
                return this.разНДСКСчФУвField;
            }
            set {
                this.разНДСКСчФУвField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РазНДСКСчФУвSpecified {
            get {
                return this.разНДСКСчФУвFieldSpecified;
            }
            set {
                this.разНДСКСчФУвFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПрилТребНДССведРазд12ВыстСчФ_1735 {
        
        private СпрКодОшТип спрКодОшField;
        
        private СвУчСдТип свПокупField;
        
        private ПериодЗапТип периодЗапField;
        
        private string номСчФField;
        
        private string датаСчФField;
        
        private string оКВField;
        
        private decimal стоимТовБНалВсField;
        
        private decimal сумНалПокупField;
        
        private decimal стоимТовСНалВсField;
        
        public СпрКодОшТип СпрКодОш {
            get {
                return this.спрКодОшField;
            }
            set {
                this.спрКодОшField = value;
            }
        }
        
        public СвУчСдТип СвПокуп {
            get {
                return this.свПокупField;
            }
            set {
                this.свПокупField = value;
            }
        }
        
        public ПериодЗапТип ПериодЗап {
            get {
                return this.периодЗапField;
            }
            set {
                this.периодЗапField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФ {
            get {
                return this.номСчФField;
            }
            set {
                this.номСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФ {
            get {
                return this.датаСчФField;
            }
            set {
                this.датаСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВ {
            get {
                return this.оКВField;
            }
            set {
                this.оКВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимТовБНалВс {
            get {
                return this.стоимТовБНалВсField;
            }
            set {
                this.стоимТовБНалВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНалПокуп {
            get {
                return this.сумНалПокупField;
            }
            set {
                this.сумНалПокупField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимТовСНалВс {
            get {
                return this.стоимТовСНалВсField;
            }
            set {
                this.стоимТовСНалВсField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПрилТребНДССведКССведКСОдин {
        
        private string номерКСField;
        
        private string формулНарушField;
        
        private string нормаЗаконField;
        
        private string ксField;
        
        private string данДекларField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерКС {
            get {
                return this.номерКСField;
            }
            set {
                this.номерКСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ФормулНаруш {
            get {
                return this.формулНарушField;
            }
            set {
                this.формулНарушField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НормаЗакон {
            get {
                return this.нормаЗаконField;
            }
            set {
                this.нормаЗаконField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КС {
            get {
                return this.ксField;
            }
            set {
                this.ксField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДанДеклар {
            get {
                return this.данДекларField;
            }
            set {
                this.данДекларField = value;
            }
        }
    }
}
