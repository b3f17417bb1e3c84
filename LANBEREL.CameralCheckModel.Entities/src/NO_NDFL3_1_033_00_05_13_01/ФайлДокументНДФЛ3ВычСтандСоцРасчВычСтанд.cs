namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ВычСтандСоцРасчВычСтанд {
        
        private decimal вычСт21811Field;
        
        private bool вычСт21811FieldSpecified;
        
        private decimal вычСт21812Field;
        
        private bool вычСт21812FieldSpecified;
        
        private decimal вычСтРебField;
        
        private bool вычСтРебFieldSpecified;
        
        private decimal вычСтРебЕдField;
        
        private bool вычСтРебЕдFieldSpecified;
        
        private decimal вычСтРебИнвField;
        
        private bool вычСтРебИнвFieldSpecified;
        
        private decimal вычСтРебИнвЕдField;
        
        private bool вычСтРебИнвЕдFieldSpecified;
        
        private decimal общВычСтандПерField;
        
        private bool общВычСтандПерFieldSpecified;
        
        private decimal общВычСтандДеклField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("ВычСт218.1.1")]
        public decimal ВычСт21811 {
            get {
                return this.вычСт21811Field;
            }
            set {
                this.вычСт21811Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычСт21811Specified {
            get {
                return this.вычСт21811FieldSpecified;
            }
            set {
                this.вычСт21811FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ВычСт218.1.2")]
        public decimal ВычСт21812 {
            get {
                return this.вычСт21812Field;
            }
            set {
                this.вычСт21812Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычСт21812Specified {
            get {
                return this.вычСт21812FieldSpecified;
            }
            set {
                this.вычСт21812FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычСтРеб {
            get {
                return this.вычСтРебField;
            }
            set {
                this.вычСтРебField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычСтРебSpecified {
            get {
                return this.вычСтРебFieldSpecified;
            }
            set {
                this.вычСтРебFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычСтРебЕд {
            get {
                return this.вычСтРебЕдField;
            }
            set {
                this.вычСтРебЕдField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычСтРебЕдSpecified {
            get {
                return this.вычСтРебЕдFieldSpecified;
            }
            set {
                this.вычСтРебЕдFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычСтРебИнв {
            get {
                return this.вычСтРебИнвField;
            }
            set {
                this.вычСтРебИнвField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычСтРебИнвSpecified {
            get {
                return this.вычСтРебИнвFieldSpecified;
            }
            set {
                this.вычСтРебИнвFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычСтРебИнвЕд {
            get {
                return this.вычСтРебИнвЕдField;
            }
            set {
                this.вычСтРебИнвЕдField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВычСтРебИнвЕдSpecified {
            get {
                return this.вычСтРебИнвЕдFieldSpecified;
            }
            set {
                this.вычСтРебИнвЕдFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОбщВычСтандПер {
            get {
                return this.общВычСтандПерField;
            }
            set {
                this.общВычСтандПерField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОбщВычСтандПерSpecified {
            get {
                return this.общВычСтандПерFieldSpecified;
            }
            set {
                this.общВычСтандПерFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОбщВычСтандДекл {
            get {
                return this.общВычСтандДеклField;
            }
            set {
                this.общВычСтандДеклField = value;
            }
        }
    }
}
