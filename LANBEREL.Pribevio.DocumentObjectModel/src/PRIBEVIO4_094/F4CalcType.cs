namespace LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_094 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fz122.pribevio.ru")]
    public class F4CalcType {
        
        private string vED_NAMEField;
        
        private string oKVED_PField;
        
        private string sUBDIV_NAMEField;
        
        private decimal rATE_MIS_PField;
        
        private bool rATE_MIS_PFieldSpecified;
        
        private decimal rATE_DEC_PField;
        
        private bool rATE_DEC_PFieldSpecified;
        
        private decimal rATE_INC_PField;
        
        private bool rATE_INC_PFieldSpecified;
        
        private decimal mIS_ALL_PField;
        
        private bool mIS_ALL_PFieldSpecified;
        
        private decimal fOT_PField;
        
        private bool fOT_PFieldSpecified;
        
        private decimal fOTINV_PField;
        
        private bool fOTINV_PFieldSpecified;
        
        private decimal fOT_PBField;
        
        private bool fOT_PBFieldSpecified;
        
        private decimal fOTINV_PBField;
        
        private bool fOTINV_PBFieldSpecified;
        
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
        
        private decimal iCTField;
        
        private bool iCTFieldSpecified;
        
        private decimal iCT_BField;
        
        private bool iCT_BFieldSpecified;
        
        private decimal iCT_M3Field;
        
        private bool iCT_M3FieldSpecified;
        
        private decimal iC1Field;
        
        private bool iC1FieldSpecified;
        
        private decimal iC2Field;
        
        private bool iC2FieldSpecified;
        
        private decimal iC3Field;
        
        private bool iC3FieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VED_NAME {
            get {
                return this.vED_NAMEField;
            }
            set {
                this.vED_NAMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OKVED_P {
            get {
                return this.oKVED_PField;
            }
            set {
                this.oKVED_PField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SUBDIV_NAME {
            get {
                return this.sUBDIV_NAMEField;
            }
            set {
                this.sUBDIV_NAMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal RATE_MIS_P {
            get {
                return this.rATE_MIS_PField;
            }
            set {
                this.rATE_MIS_PField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RATE_MIS_PSpecified {
            get {
                return this.rATE_MIS_PFieldSpecified;
            }
            set {
                this.rATE_MIS_PFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal RATE_DEC_P {
            get {
                return this.rATE_DEC_PField;
            }
            set {
                this.rATE_DEC_PField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RATE_DEC_PSpecified {
            get {
                return this.rATE_DEC_PFieldSpecified;
            }
            set {
                this.rATE_DEC_PFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal RATE_INC_P {
            get {
                return this.rATE_INC_PField;
            }
            set {
                this.rATE_INC_PField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RATE_INC_PSpecified {
            get {
                return this.rATE_INC_PFieldSpecified;
            }
            set {
                this.rATE_INC_PFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal MIS_ALL_P {
            get {
                return this.mIS_ALL_PField;
            }
            set {
                this.mIS_ALL_PField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MIS_ALL_PSpecified {
            get {
                return this.mIS_ALL_PFieldSpecified;
            }
            set {
                this.mIS_ALL_PFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FOT_P {
            get {
                return this.fOT_PField;
            }
            set {
                this.fOT_PField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FOT_PSpecified {
            get {
                return this.fOT_PFieldSpecified;
            }
            set {
                this.fOT_PFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FOTINV_P {
            get {
                return this.fOTINV_PField;
            }
            set {
                this.fOTINV_PField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FOTINV_PSpecified {
            get {
                return this.fOTINV_PFieldSpecified;
            }
            set {
                this.fOTINV_PFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FOT_PB {
            get {
                return this.fOT_PBField;
            }
            set {
                this.fOT_PBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FOT_PBSpecified {
            get {
                return this.fOT_PBFieldSpecified;
            }
            set {
                this.fOT_PBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FOTINV_PB {
            get {
                return this.fOTINV_PBField;
            }
            set {
                this.fOTINV_PBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FOTINV_PBSpecified {
            get {
                return this.fOTINV_PBFieldSpecified;
            }
            set {
                this.fOTINV_PBFieldSpecified = value;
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
        public decimal ICT {
            get {
                return this.iCTField;
            }
            set {
                this.iCTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ICTSpecified {
            get {
                return this.iCTFieldSpecified;
            }
            set {
                this.iCTFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ICT_B {
            get {
                return this.iCT_BField;
            }
            set {
                this.iCT_BField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ICT_BSpecified {
            get {
                return this.iCT_BFieldSpecified;
            }
            set {
                this.iCT_BFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ICT_M3 {
            get {
                return this.iCT_M3Field;
            }
            set {
                this.iCT_M3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ICT_M3Specified {
            get {
                return this.iCT_M3FieldSpecified;
            }
            set {
                this.iCT_M3FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IC1 {
            get {
                return this.iC1Field;
            }
            set {
                this.iC1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IC1Specified {
            get {
                return this.iC1FieldSpecified;
            }
            set {
                this.iC1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IC2 {
            get {
                return this.iC2Field;
            }
            set {
                this.iC2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IC2Specified {
            get {
                return this.iC2FieldSpecified;
            }
            set {
                this.iC2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IC3 {
            get {
                return this.iC3Field;
            }
            set {
                this.iC3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IC3Specified {
            get {
                return this.iC3FieldSpecified;
            }
            set {
                this.iC3FieldSpecified = value;
            }
        }
    }
}
