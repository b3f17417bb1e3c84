namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ДоходОсвПрев {
        
        private decimal матПомРождField;
        
        private bool матПомРождFieldSpecified;
        
        private decimal стоимПодарField;
        
        private bool стоимПодарFieldSpecified;
        
        private decimal стоимПризField;
        
        private bool стоимПризFieldSpecified;
        
        private decimal матПомРабField;
        
        private bool матПомРабFieldSpecified;
        
        private decimal возмМедField;
        
        private bool возмМедFieldSpecified;
        
        private decimal призРеклField;
        
        private bool призРеклFieldSpecified;
        
        private decimal матПомИнвField;
        
        private bool матПомИнвFieldSpecified;
        
        private decimal выигрЛотерField;
        
        private bool выигрЛотерFieldSpecified;
        
        private decimal помПодарField;
        
        private bool помПодарFieldSpecified;
        
        private decimal допСВПенсField;
        
        private bool допСВПенсFieldSpecified;
        
        private decimal доходИнField;
        
        private bool доходИнFieldSpecified;
        
        private decimal дохНеНалОбщField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal МатПомРожд {
            get {
                return this.матПомРождField;
            }
            set {
                this.матПомРождField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МатПомРождSpecified {
            get {
                return this.матПомРождFieldSpecified;
            }
            set {
                this.матПомРождFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПодар {
            get {
                return this.стоимПодарField;
            }
            set {
                this.стоимПодарField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПодарSpecified {
            get {
                return this.стоимПодарFieldSpecified;
            }
            set {
                this.стоимПодарFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПриз {
            get {
                return this.стоимПризField;
            }
            set {
                this.стоимПризField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПризSpecified {
            get {
                return this.стоимПризFieldSpecified;
            }
            set {
                this.стоимПризFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal МатПомРаб {
            get {
                return this.матПомРабField;
            }
            set {
                this.матПомРабField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МатПомРабSpecified {
            get {
                return this.матПомРабFieldSpecified;
            }
            set {
                this.матПомРабFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВозмМед {
            get {
                return this.возмМедField;
            }
            set {
                this.возмМедField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВозмМедSpecified {
            get {
                return this.возмМедFieldSpecified;
            }
            set {
                this.возмМедFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПризРекл {
            get {
                return this.призРеклField;
            }
            set {
                this.призРеклField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПризРеклSpecified {
            get {
                return this.призРеклFieldSpecified;
            }
            set {
                this.призРеклFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal МатПомИнв {
            get {
                return this.матПомИнвField;
            }
            set {
                this.матПомИнвField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МатПомИнвSpecified {
            get {
                return this.матПомИнвFieldSpecified;
            }
            set {
                this.матПомИнвFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВыигрЛотер {
            get {
                return this.выигрЛотерField;
            }
            set {
                this.выигрЛотерField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВыигрЛотерSpecified {
            get {
                return this.выигрЛотерFieldSpecified;
            }
            set {
                this.выигрЛотерFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПомПодар {
            get {
                return this.помПодарField;
            }
            set {
                this.помПодарField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПомПодарSpecified {
            get {
                return this.помПодарFieldSpecified;
            }
            set {
                this.помПодарFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДопСВПенс {
            get {
                return this.допСВПенсField;
            }
            set {
                this.допСВПенсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДопСВПенсSpecified {
            get {
                return this.допСВПенсFieldSpecified;
            }
            set {
                this.допСВПенсFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДоходИн {
            get {
                return this.доходИнField;
            }
            set {
                this.доходИнField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоходИнSpecified {
            get {
                return this.доходИнFieldSpecified;
            }
            set {
                this.доходИнFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДохНеНалОбщ {
            get {
                return this.дохНеНалОбщField;
            }
            set {
                this.дохНеНалОбщField = value;
            }
        }
    }
}
