namespace LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_2017_93 {
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ComponentModel;
    using System;
    
    
    /// <summary>
    /// Основные данные о договоре обязательного страхования от несчастных случаев на производстве и профессиональных заболеваний
    /// </summary>
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://fz122.pribevio.ru")]
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public class F4DogovType {
        
        private string rEG_NUM_PField;
        
        private string iNN_PField;
        
        private string oKVED_PField;
        
        private string wRK_PField;
        
        private decimal fOT_PField;
        
        private bool fOT_PFieldSpecified;
        
        private decimal fOTINV_PField;
        
        private bool fOTINV_PFieldSpecified;
        
        private decimal c1Field;
        
        private bool c1FieldSpecified;
        
        private decimal i1Field;
        
        private bool i1FieldSpecified;
        
        private decimal c2Field;
        
        private bool c2FieldSpecified;
        
        private decimal i2Field;
        
        private bool i2FieldSpecified;
        
        private decimal c3Field;
        
        private bool c3FieldSpecified;
        
        private decimal i3Field;
        
        private bool i3FieldSpecified;
        
        private decimal rATE_MIS_PField;
        
        private decimal mIS_ALL_PField;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string REG_NUM_P {
            get {
                return this.rEG_NUM_PField;
            }
            set {
                this.rEG_NUM_PField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string INN_P {
            get {
                return this.iNN_PField;
            }
            set {
                this.iNN_PField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string OKVED_P {
            get {
                return this.oKVED_PField;
            }
            set {
                this.oKVED_PField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string WRK_P {
            get {
                return this.wRK_PField;
            }
            set {
                this.wRK_PField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal FOT_P {
            get {
                return this.fOT_PField;
            }
            set {
                this.fOT_PField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool FOT_PSpecified {
            get {
                return this.fOT_PFieldSpecified;
            }
            set {
                this.fOT_PFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal FOTINV_P {
            get {
                return this.fOTINV_PField;
            }
            set {
                this.fOTINV_PField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool FOTINV_PSpecified {
            get {
                return this.fOTINV_PFieldSpecified;
            }
            set {
                this.fOTINV_PFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal C1 {
            get {
                return this.c1Field;
            }
            set {
                this.c1Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool C1Specified {
            get {
                return this.c1FieldSpecified;
            }
            set {
                this.c1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal I1 {
            get {
                return this.i1Field;
            }
            set {
                this.i1Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool I1Specified {
            get {
                return this.i1FieldSpecified;
            }
            set {
                this.i1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal C2 {
            get {
                return this.c2Field;
            }
            set {
                this.c2Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool C2Specified {
            get {
                return this.c2FieldSpecified;
            }
            set {
                this.c2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal I2 {
            get {
                return this.i2Field;
            }
            set {
                this.i2Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool I2Specified {
            get {
                return this.i2FieldSpecified;
            }
            set {
                this.i2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal C3 {
            get {
                return this.c3Field;
            }
            set {
                this.c3Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool C3Specified {
            get {
                return this.c3FieldSpecified;
            }
            set {
                this.c3FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal I3 {
            get {
                return this.i3Field;
            }
            set {
                this.i3Field = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool I3Specified {
            get {
                return this.i3FieldSpecified;
            }
            set {
                this.i3FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal RATE_MIS_P {
            get {
                return this.rATE_MIS_PField;
            }
            set {
                this.rATE_MIS_PField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal MIS_ALL_P {
            get {
                return this.mIS_ALL_PField;
            }
            set {
                this.mIS_ALL_PField = value;
            }
        }
    }
}
