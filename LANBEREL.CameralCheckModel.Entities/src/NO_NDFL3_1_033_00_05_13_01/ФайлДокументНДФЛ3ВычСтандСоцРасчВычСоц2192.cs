namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ВычСтандСоцРасчВычСоц2192 {
        
        private decimal сумОбучField;
        
        private bool сумОбучFieldSpecified;
        
        private decimal сумЛеченField;
        
        private bool сумЛеченFieldSpecified;
        
        private decimal сумЛичСтрахField;
        
        private bool сумЛичСтрахFieldSpecified;
        
        private decimal сумПенсСтрахField;
        
        private bool сумПенсСтрахFieldSpecified;
        
        private decimal сумОценКвалифField;
        
        private bool сумОценКвалифFieldSpecified;
        
        private decimal общСумРасхField;
        
        private bool общСумРасхFieldSpecified;
        
        private decimal общСНВОтчПерНАField;
        
        private bool общСНВОтчПерНАFieldSpecified;
        
        private decimal общВычСоциалField;
        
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
        public decimal СумЛичСтрах {
            get {
                return this.сумЛичСтрахField;
            }
            set {
                this.сумЛичСтрахField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумЛичСтрахSpecified {
            get {
                return this.сумЛичСтрахFieldSpecified;
            }
            set {
                this.сумЛичСтрахFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумПенсСтрах {
            get {
                return this.сумПенсСтрахField;
            }
            set {
                this.сумПенсСтрахField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумПенсСтрахSpecified {
            get {
                return this.сумПенсСтрахFieldSpecified;
            }
            set {
                this.сумПенсСтрахFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумОценКвалиф {
            get {
                return this.сумОценКвалифField;
            }
            set {
                this.сумОценКвалифField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумОценКвалифSpecified {
            get {
                return this.сумОценКвалифFieldSpecified;
            }
            set {
                this.сумОценКвалифFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОбщСумРасх {
            get {
                return this.общСумРасхField;
            }
            set {
                this.общСумРасхField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОбщСумРасхSpecified {
            get {
                return this.общСумРасхFieldSpecified;
            }
            set {
                this.общСумРасхFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОбщСНВОтчПерНА {
            get {
                return this.общСНВОтчПерНАField;
            }
            set {
                this.общСНВОтчПерНАField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОбщСНВОтчПерНАSpecified {
            get {
                return this.общСНВОтчПерНАFieldSpecified;
            }
            set {
                this.общСНВОтчПерНАFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОбщВычСоциал {
            get {
                return this.общВычСоциалField;
            }
            set {
                this.общВычСоциалField = value;
            }
        }
    }
}
