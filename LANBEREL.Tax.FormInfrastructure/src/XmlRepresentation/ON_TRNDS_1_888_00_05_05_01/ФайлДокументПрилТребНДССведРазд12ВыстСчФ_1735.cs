namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_05_01 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведРазд12ВыстСчФ_1735 {
        
        private СпрКодОшТип[] спрКодОшField;
        
        private СвУчСдТип свПокупField;
        
        private ПериодЗапТип[] периодЗапField;
        
        private string номСчФField;
        
        private string датаСчФField;
        
        private string оКВField;
        
        private decimal стоимТовБНалВсField;
        
        private decimal сумНалПокупField;
        
        private decimal стоимТовСНалВсField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СпрКодОш")]
        public СпрКодОшТип[] СпрКодОш {
            get {
                return this.спрКодОшField;
            }
            set {
                this.спрКодОшField = value;
            }
        }
        
        /// <remarks/>
        public СвУчСдТип СвПокуп {
            get {
                return this.свПокупField;
            }
            set {
                this.свПокупField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ПериодЗап")]
        public ПериодЗапТип[] ПериодЗап {
            get {
                return this.периодЗапField;
            }
            set {
                this.периодЗапField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФ {
            get {
                return this.номСчФField;
            }
            set {
                this.номСчФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФ {
            get {
                return this.датаСчФField;
            }
            set {
                this.датаСчФField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВ {
            get {
                return this.оКВField;
            }
            set {
                this.оКВField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимТовБНалВс {
            get {
                return this.стоимТовБНалВсField;
            }
            set {
                this.стоимТовБНалВсField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНалПокуп {
            get {
                return this.сумНалПокупField;
            }
            set {
                this.сумНалПокупField = value;
            }
        }
        
        /// <remarks/>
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
}
