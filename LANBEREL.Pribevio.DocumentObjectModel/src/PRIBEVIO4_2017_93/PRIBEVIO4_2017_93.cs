namespace LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_2017_93 {
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fz122.pribevio.ru")]
    public partial class PaymOrderType {
        
        private string nUMField;
        
        private System.DateTime dtField;
        
        private decimal sUMField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NUM {
            get {
                return this.nUMField;
            }
            set {
                this.nUMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime DT {
            get {
                return this.dtField;
            }
            set {
                this.dtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SUM {
            get {
                return this.sUMField;
            }
            set {
                this.sUMField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fz122.pribevio.ru")]
    public partial class F4decodeType {
        
        private string oKVEDField;
        
        private string iD_RISCField;
        
        private decimal rATE_MISField;
        
        private string rATE_DECField;
        
        private string rATE_INCField;
        
        private decimal fOTField;
        
        private bool fOTFieldSpecified;
        
        private decimal c1Field;
        
        private bool c1FieldSpecified;
        
        private decimal c2Field;
        
        private bool c2FieldSpecified;
        
        private decimal c3Field;
        
        private bool c3FieldSpecified;
        
        private decimal fOTINVField;
        
        private bool fOTINVFieldSpecified;
        
        private decimal i1Field;
        
        private bool i1FieldSpecified;
        
        private decimal i2Field;
        
        private bool i2FieldSpecified;
        
        private decimal i3Field;
        
        private bool i3FieldSpecified;
        
        private decimal ncField;
        
        private bool ncFieldSpecified;
        
        private decimal rECKONField;
        
        private bool rECKONFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OKVED {
            get {
                return this.oKVEDField;
            }
            set {
                this.oKVEDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ID_RISC {
            get {
                return this.iD_RISCField;
            }
            set {
                this.iD_RISCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal RATE_MIS {
            get {
                return this.rATE_MISField;
            }
            set {
                this.rATE_MISField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RATE_DEC {
            get {
                return this.rATE_DECField;
            }
            set {
                this.rATE_DECField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RATE_INC {
            get {
                return this.rATE_INCField;
            }
            set {
                this.rATE_INCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FOT {
            get {
                return this.fOTField;
            }
            set {
                this.fOTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FOTSpecified {
            get {
                return this.fOTFieldSpecified;
            }
            set {
                this.fOTFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal C1 {
            get {
                return this.c1Field;
            }
            set {
                this.c1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C1Specified {
            get {
                return this.c1FieldSpecified;
            }
            set {
                this.c1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal C2 {
            get {
                return this.c2Field;
            }
            set {
                this.c2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C2Specified {
            get {
                return this.c2FieldSpecified;
            }
            set {
                this.c2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal C3 {
            get {
                return this.c3Field;
            }
            set {
                this.c3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C3Specified {
            get {
                return this.c3FieldSpecified;
            }
            set {
                this.c3FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FOTINV {
            get {
                return this.fOTINVField;
            }
            set {
                this.fOTINVField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FOTINVSpecified {
            get {
                return this.fOTINVFieldSpecified;
            }
            set {
                this.fOTINVFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal I1 {
            get {
                return this.i1Field;
            }
            set {
                this.i1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool I1Specified {
            get {
                return this.i1FieldSpecified;
            }
            set {
                this.i1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal I2 {
            get {
                return this.i2Field;
            }
            set {
                this.i2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool I2Specified {
            get {
                return this.i2FieldSpecified;
            }
            set {
                this.i2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal I3 {
            get {
                return this.i3Field;
            }
            set {
                this.i3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool I3Specified {
            get {
                return this.i3FieldSpecified;
            }
            set {
                this.i3FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal NC {
            get {
                return this.ncField;
            }
            set {
                this.ncField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NCSpecified {
            get {
                return this.ncFieldSpecified;
            }
            set {
                this.ncFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal RECKON {
            get {
                return this.rECKONField;
            }
            set {
                this.rECKONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RECKONSpecified {
            get {
                return this.rECKONFieldSpecified;
            }
            set {
                this.rECKONFieldSpecified = value;
            }
        }
    }
}
