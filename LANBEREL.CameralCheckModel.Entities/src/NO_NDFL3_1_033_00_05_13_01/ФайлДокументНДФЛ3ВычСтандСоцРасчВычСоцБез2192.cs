namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ВычСтандСоцРасчВычСоцБез2192 {
        
        private decimal сумБлагЦелField;
        
        private bool сумБлагЦелFieldSpecified;
        
        private decimal сумОбучField;
        
        private bool сумОбучFieldSpecified;
        
        private decimal сумЛеченField;
        
        private bool сумЛеченFieldSpecified;
        
        private decimal итогВычСоциалField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумБлагЦел {
            get {
                return this.сумБлагЦелField;
            }
            set {
                this.сумБлагЦелField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумБлагЦелSpecified {
            get {
                return this.сумБлагЦелFieldSpecified;
            }
            set {
                this.сумБлагЦелFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумОбуч {
            get {
                return this.сумОбучField;
            }
            set {
                this.сумОбучField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумОбучSpecified {
            get {
                return this.сумОбучFieldSpecified;
            }
            set {
                this.сумОбучFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумЛечен {
            get {
                return this.сумЛеченField;
            }
            set {
                this.сумЛеченField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумЛеченSpecified {
            get {
                return this.сумЛеченFieldSpecified;
            }
            set {
                this.сумЛеченFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ИтогВычСоциал {
            get {
                return this.итогВычСоциалField;
            }
            set {
                this.итогВычСоциалField = value;
            }
        }
    }
}
