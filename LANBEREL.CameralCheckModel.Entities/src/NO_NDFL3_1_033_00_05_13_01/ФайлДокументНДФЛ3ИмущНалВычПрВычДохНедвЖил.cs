namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ИмущНалВычПрВычДохНедвЖил {
        
        private decimal вычПродИмущField;
        
        private bool вычПродИмущFieldSpecified;
        
        private decimal расхПриобИмущField;
        
        private bool расхПриобИмущFieldSpecified;
        
        private decimal вычПродИмущДолField;
        
        private bool вычПродИмущДолFieldSpecified;
        
        private decimal расхПриобИмущДолField;
        
        private bool расхПриобИмущДолFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычПродИмущ {
            get {
                return this.вычПродИмущField;
            }
            set {
                this.вычПродИмущField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычПродИмущSpecified {
            get {
                return this.вычПродИмущFieldSpecified;
            }
            set {
                this.вычПродИмущFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхПриобИмущ {
            get {
                return this.расхПриобИмущField;
            }
            set {
                this.расхПриобИмущField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхПриобИмущSpecified {
            get {
                return this.расхПриобИмущFieldSpecified;
            }
            set {
                this.расхПриобИмущFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычПродИмущДол {
            get {
                return this.вычПродИмущДолField;
            }
            set {
                this.вычПродИмущДолField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычПродИмущДолSpecified {
            get {
                return this.вычПродИмущДолFieldSpecified;
            }
            set {
                this.вычПродИмущДолFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхПриобИмущДол {
            get {
                return this.расхПриобИмущДолField;
            }
            set {
                this.расхПриобИмущДолField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхПриобИмущДолSpecified {
            get {
                return this.расхПриобИмущДолFieldSpecified;
            }
            set {
                this.расхПриобИмущДолFieldSpecified = value;
            }
        }
    }
}
