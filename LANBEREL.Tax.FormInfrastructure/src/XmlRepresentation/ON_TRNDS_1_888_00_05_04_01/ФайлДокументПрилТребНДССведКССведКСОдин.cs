namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_04_01
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведКССведКСОдин {
        
        private string номерКСField;
        
        private string формулНарушField;
        
        private string нормаЗаконField;
        
        private string ксField;
        
        private string данДекларField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерКС {
            get {
                return this.номерКСField;
            }
            set {
                this.номерКСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ФормулНаруш {
            get {
                return this.формулНарушField;
            }
            set {
                this.формулНарушField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НормаЗакон {
            get {
                return this.нормаЗаконField;
            }
            set {
                this.нормаЗаконField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КС {
            get {
                return this.ксField;
            }
            set {
                this.ксField = value;
            }
        }
        
        /// <remarks/>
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
