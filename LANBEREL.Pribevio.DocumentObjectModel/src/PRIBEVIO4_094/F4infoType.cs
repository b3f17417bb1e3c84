namespace LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_094 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fz122.pribevio.ru")]
    public class F4infoType {
        
        private PaymOrderType[] pAYM_ORDERField;
        
        private decimal ncField;
        
        private bool ncFieldSpecified;
        
        private decimal nC1Field;
        
        private bool nC1FieldSpecified;
        
        private decimal nC2Field;
        
        private bool nC2FieldSpecified;
        
        private decimal nC3Field;
        
        private bool nC3FieldSpecified;
        
        private decimal t1R3C2Field;
        
        private bool t1R3C2FieldSpecified;
        
        private decimal c1Field;
        
        private bool c1FieldSpecified;
        
        private decimal c2Field;
        
        private bool c2FieldSpecified;
        
        private decimal c3Field;
        
        private bool c3FieldSpecified;
        
        private decimal t1R5C2Field;
        
        private bool t1R5C2FieldSpecified;
        
        private decimal i1Field;
        
        private bool i1FieldSpecified;
        
        private decimal i2Field;
        
        private bool i2FieldSpecified;
        
        private decimal i3Field;
        
        private bool i3FieldSpecified;
        
        private decimal rATE_MISField;
        
        private bool rATE_MISFieldSpecified;
        
        private string rATE_DECField;
        
        private string rATE_INCField;
        
        private decimal t1R9C3Field;
        
        private bool t1R9C3FieldSpecified;
        
        private decimal t1R9C4Field;
        
        private bool t1R9C4FieldSpecified;
        
        private decimal t1R9C5Field;
        
        private bool t1R9C5FieldSpecified;
        
        private decimal t1R9C6Field;
        
        private bool t1R9C6FieldSpecified;
        
        private F4infoTypeIS_INV iS_INVField;
        
        private bool iS_INVFieldSpecified;
        
        private F4infoTypeIS_BUDJET iS_BUDJETField;
        
        private bool iS_BUDJETFieldSpecified;
        
        private string m1Field;
        
        private string m2Field;
        
        private string m3Field;
        
        private string m4Field;
        
        private string m5Field;
        
        private string aTT_C1Field;
        
        private string aTT_C2Field;
        
        private string aTT_CL1Field;
        
        private string aTT_CL2Field;
        
        private string aTT_CL31Field;
        
        private string aTT_CL32Field;
        
        private string aTT_CL33Field;
        
        private string aTT_CL34Field;
        
        private string aTT_CL4Field;
        
        private string mED_C1Field;
        
        private string mED_C2Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PAYM_ORDER")]
        public PaymOrderType[] PAYM_ORDER {
            get {
                return this.pAYM_ORDERField;
            }
            set {
                this.pAYM_ORDERField = value;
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
        public decimal NC1 {
            get {
                return this.nC1Field;
            }
            set {
                this.nC1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NC1Specified {
            get {
                return this.nC1FieldSpecified;
            }
            set {
                this.nC1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal NC2 {
            get {
                return this.nC2Field;
            }
            set {
                this.nC2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NC2Specified {
            get {
                return this.nC2FieldSpecified;
            }
            set {
                this.nC2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal NC3 {
            get {
                return this.nC3Field;
            }
            set {
                this.nC3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NC3Specified {
            get {
                return this.nC3FieldSpecified;
            }
            set {
                this.nC3FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T1R3C2 {
            get {
                return this.t1R3C2Field;
            }
            set {
                this.t1R3C2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T1R3C2Specified {
            get {
                return this.t1R3C2FieldSpecified;
            }
            set {
                this.t1R3C2FieldSpecified = value;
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
        public decimal T1R5C2 {
            get {
                return this.t1R5C2Field;
            }
            set {
                this.t1R5C2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T1R5C2Specified {
            get {
                return this.t1R5C2FieldSpecified;
            }
            set {
                this.t1R5C2FieldSpecified = value;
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
        public decimal RATE_MIS {
            get {
                return this.rATE_MISField;
            }
            set {
                this.rATE_MISField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RATE_MISSpecified {
            get {
                return this.rATE_MISFieldSpecified;
            }
            set {
                this.rATE_MISFieldSpecified = value;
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
        public decimal T1R9C3 {
            get {
                return this.t1R9C3Field;
            }
            set {
                this.t1R9C3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T1R9C3Specified {
            get {
                return this.t1R9C3FieldSpecified;
            }
            set {
                this.t1R9C3FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T1R9C4 {
            get {
                return this.t1R9C4Field;
            }
            set {
                this.t1R9C4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T1R9C4Specified {
            get {
                return this.t1R9C4FieldSpecified;
            }
            set {
                this.t1R9C4FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T1R9C5 {
            get {
                return this.t1R9C5Field;
            }
            set {
                this.t1R9C5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T1R9C5Specified {
            get {
                return this.t1R9C5FieldSpecified;
            }
            set {
                this.t1R9C5FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T1R9C6 {
            get {
                return this.t1R9C6Field;
            }
            set {
                this.t1R9C6Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T1R9C6Specified {
            get {
                return this.t1R9C6FieldSpecified;
            }
            set {
                this.t1R9C6FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public F4infoTypeIS_INV IS_INV {
            get {
                return this.iS_INVField;
            }
            set {
                this.iS_INVField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IS_INVSpecified {
            get {
                return this.iS_INVFieldSpecified;
            }
            set {
                this.iS_INVFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public F4infoTypeIS_BUDJET IS_BUDJET {
            get {
                return this.iS_BUDJETField;
            }
            set {
                this.iS_BUDJETField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IS_BUDJETSpecified {
            get {
                return this.iS_BUDJETFieldSpecified;
            }
            set {
                this.iS_BUDJETFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string M1 {
            get {
                return this.m1Field;
            }
            set {
                this.m1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string M2 {
            get {
                return this.m2Field;
            }
            set {
                this.m2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string M3 {
            get {
                return this.m3Field;
            }
            set {
                this.m3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string M4 {
            get {
                return this.m4Field;
            }
            set {
                this.m4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string M5 {
            get {
                return this.m5Field;
            }
            set {
                this.m5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ATT_C1 {
            get {
                return this.aTT_C1Field;
            }
            set {
                this.aTT_C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ATT_C2 {
            get {
                return this.aTT_C2Field;
            }
            set {
                this.aTT_C2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ATT_CL1 {
            get {
                return this.aTT_CL1Field;
            }
            set {
                this.aTT_CL1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ATT_CL2 {
            get {
                return this.aTT_CL2Field;
            }
            set {
                this.aTT_CL2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ATT_CL31 {
            get {
                return this.aTT_CL31Field;
            }
            set {
                this.aTT_CL31Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ATT_CL32 {
            get {
                return this.aTT_CL32Field;
            }
            set {
                this.aTT_CL32Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ATT_CL33 {
            get {
                return this.aTT_CL33Field;
            }
            set {
                this.aTT_CL33Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ATT_CL34 {
            get {
                return this.aTT_CL34Field;
            }
            set {
                this.aTT_CL34Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ATT_CL4 {
            get {
                return this.aTT_CL4Field;
            }
            set {
                this.aTT_CL4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string MED_C1 {
            get {
                return this.mED_C1Field;
            }
            set {
                this.mED_C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string MED_C2 {
            get {
                return this.mED_C2Field;
            }
            set {
                this.mED_C2Field = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fz122.pribevio.ru")]
    public enum F4infoTypeIS_INV {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fz122.pribevio.ru")]
    public enum F4infoTypeIS_BUDJET {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }
}
