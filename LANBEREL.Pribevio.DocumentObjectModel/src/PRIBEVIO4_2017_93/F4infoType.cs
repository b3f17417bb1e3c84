namespace LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_2017_93 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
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
        
        private string rATE_DECField;
        
        private string rATE_INCField;
        
        private System.DateTime iNC_DATEField;
        
        private bool iNC_DATEFieldSpecified;
        
        private F4infoTypeIS_INV iS_INVField;
        
        private bool iS_INVFieldSpecified;
        
        private F4infoTypeIS_BUDJET iS_BUDJETField;
        
        private bool iS_BUDJETFieldSpecified;
        
        private decimal t7R1C1Field;
        
        private bool t7R1C1FieldSpecified;
        
        private decimal t7R3C1Field;
        
        private bool t7R3C1FieldSpecified;
        
        private decimal t7R5C1Field;
        
        private bool t7R5C1FieldSpecified;
        
        private decimal t7R6C1Field;
        
        private bool t7R6C1FieldSpecified;
        
        private decimal t7R7C1Field;
        
        private bool t7R7C1FieldSpecified;
        
        private decimal t7R9C1Field;
        
        private bool t7R9C1FieldSpecified;
        
        private decimal t7R13C1Field;
        
        private bool t7R13C1FieldSpecified;
        
        private decimal t7R11C1Field;
        
        private bool t7R11C1FieldSpecified;
        
        private decimal t7R16C1Field;
        
        private bool t7R16C1FieldSpecified;
        
        private decimal t7R17C61Field;
        
        private bool t7R17C61FieldSpecified;
        
        private decimal t7R18C1Field;
        
        private bool t7R18C1FieldSpecified;
        
        private decimal t7R39C1Field;
        
        private bool t7R39C1FieldSpecified;
        
        private decimal t7R19C1Field;
        
        private bool t7R19C1FieldSpecified;
        
        private decimal t7R40C1Field;
        
        private bool t7R40C1FieldSpecified;
        
        private decimal t7R21C1Field;
        
        private bool t7R21C1FieldSpecified;
        
        private decimal t7R23C1Field;
        
        private bool t7R23C1FieldSpecified;
        
        private decimal t7R24C1Field;
        
        private bool t7R24C1FieldSpecified;
        
        private decimal t7R25C1Field;
        
        private bool t7R25C1FieldSpecified;
        
        private decimal t7R27C1Field;
        
        private bool t7R27C1FieldSpecified;
        
        private decimal t7R29C1Field;
        
        private bool t7R29C1FieldSpecified;
        
        private decimal t7R30C1Field;
        
        private bool t7R30C1FieldSpecified;
        
        private decimal t7R31C1Field;
        
        private bool t7R31C1FieldSpecified;
        
        private decimal t7R38C1Field;
        
        private bool t7R38C1FieldSpecified;
        
        private decimal t7R34C1Field;
        
        private bool t7R34C1FieldSpecified;
        
        private decimal t7R35C1Field;
        
        private bool t7R35C1FieldSpecified;
        
        private string t6R3C1Field;
        
        private decimal t6R3C2Field;
        
        private bool t6R3C2FieldSpecified;
        
        private string t6R13C1Field;
        
        private decimal t6R13C2Field;
        
        private bool t6R13C2FieldSpecified;
        
        private string t6R4C1Field;
        
        private decimal t6R4C2Field;
        
        private bool t6R4C2FieldSpecified;
        
        private string t6R8C1Field;
        
        private decimal t6R8C2Field;
        
        private bool t6R8C2FieldSpecified;
        
        private string t6R14C1Field;
        
        private decimal t6R14C2Field;
        
        private bool t6R14C2FieldSpecified;
        
        private string t6R9C1Field;
        
        private decimal t6R9C2Field;
        
        private bool t6R9C2FieldSpecified;
        
        private string t6R5C1Field;
        
        private decimal t6R5C2Field;
        
        private bool t6R5C2FieldSpecified;
        
        private string t6R6C1Field;
        
        private decimal t6R6C2Field;
        
        private bool t6R6C2FieldSpecified;
        
        private decimal t6R10C2Field;
        
        private bool t6R10C2FieldSpecified;
        
        private decimal t6R11C2Field;
        
        private bool t6R11C2FieldSpecified;
        
        private string m1Field;
        
        private string m2Field;
        
        private string m3Field;
        
        private string m5Field;
        
        private string aTT_C1Field;
        
        private string aTT_C2Field;
        
        private string aTT_CL3Field;
        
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
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime INC_DATE {
            get {
                return this.iNC_DATEField;
            }
            set {
                this.iNC_DATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INC_DATESpecified {
            get {
                return this.iNC_DATEFieldSpecified;
            }
            set {
                this.iNC_DATEFieldSpecified = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R1C1 {
            get {
                return this.t7R1C1Field;
            }
            set {
                this.t7R1C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R1C1Specified {
            get {
                return this.t7R1C1FieldSpecified;
            }
            set {
                this.t7R1C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R3C1 {
            get {
                return this.t7R3C1Field;
            }
            set {
                this.t7R3C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R3C1Specified {
            get {
                return this.t7R3C1FieldSpecified;
            }
            set {
                this.t7R3C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R5C1 {
            get {
                return this.t7R5C1Field;
            }
            set {
                this.t7R5C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R5C1Specified {
            get {
                return this.t7R5C1FieldSpecified;
            }
            set {
                this.t7R5C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R6C1 {
            get {
                return this.t7R6C1Field;
            }
            set {
                this.t7R6C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R6C1Specified {
            get {
                return this.t7R6C1FieldSpecified;
            }
            set {
                this.t7R6C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R7C1 {
            get {
                return this.t7R7C1Field;
            }
            set {
                this.t7R7C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R7C1Specified {
            get {
                return this.t7R7C1FieldSpecified;
            }
            set {
                this.t7R7C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R9C1 {
            get {
                return this.t7R9C1Field;
            }
            set {
                this.t7R9C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R9C1Specified {
            get {
                return this.t7R9C1FieldSpecified;
            }
            set {
                this.t7R9C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R13C1 {
            get {
                return this.t7R13C1Field;
            }
            set {
                this.t7R13C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R13C1Specified {
            get {
                return this.t7R13C1FieldSpecified;
            }
            set {
                this.t7R13C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R11C1 {
            get {
                return this.t7R11C1Field;
            }
            set {
                this.t7R11C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R11C1Specified {
            get {
                return this.t7R11C1FieldSpecified;
            }
            set {
                this.t7R11C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R16C1 {
            get {
                return this.t7R16C1Field;
            }
            set {
                this.t7R16C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R16C1Specified {
            get {
                return this.t7R16C1FieldSpecified;
            }
            set {
                this.t7R16C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R17C61 {
            get {
                return this.t7R17C61Field;
            }
            set {
                this.t7R17C61Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R17C61Specified {
            get {
                return this.t7R17C61FieldSpecified;
            }
            set {
                this.t7R17C61FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R18C1 {
            get {
                return this.t7R18C1Field;
            }
            set {
                this.t7R18C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R18C1Specified {
            get {
                return this.t7R18C1FieldSpecified;
            }
            set {
                this.t7R18C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R39C1 {
            get {
                return this.t7R39C1Field;
            }
            set {
                this.t7R39C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R39C1Specified {
            get {
                return this.t7R39C1FieldSpecified;
            }
            set {
                this.t7R39C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R19C1 {
            get {
                return this.t7R19C1Field;
            }
            set {
                this.t7R19C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R19C1Specified {
            get {
                return this.t7R19C1FieldSpecified;
            }
            set {
                this.t7R19C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R40C1 {
            get {
                return this.t7R40C1Field;
            }
            set {
                this.t7R40C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R40C1Specified {
            get {
                return this.t7R40C1FieldSpecified;
            }
            set {
                this.t7R40C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R21C1 {
            get {
                return this.t7R21C1Field;
            }
            set {
                this.t7R21C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R21C1Specified {
            get {
                return this.t7R21C1FieldSpecified;
            }
            set {
                this.t7R21C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R23C1 {
            get {
                return this.t7R23C1Field;
            }
            set {
                this.t7R23C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R23C1Specified {
            get {
                return this.t7R23C1FieldSpecified;
            }
            set {
                this.t7R23C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R24C1 {
            get {
                return this.t7R24C1Field;
            }
            set {
                this.t7R24C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R24C1Specified {
            get {
                return this.t7R24C1FieldSpecified;
            }
            set {
                this.t7R24C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R25C1 {
            get {
                return this.t7R25C1Field;
            }
            set {
                this.t7R25C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R25C1Specified {
            get {
                return this.t7R25C1FieldSpecified;
            }
            set {
                this.t7R25C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R27C1 {
            get {
                return this.t7R27C1Field;
            }
            set {
                this.t7R27C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R27C1Specified {
            get {
                return this.t7R27C1FieldSpecified;
            }
            set {
                this.t7R27C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R29C1 {
            get {
                return this.t7R29C1Field;
            }
            set {
                this.t7R29C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R29C1Specified {
            get {
                return this.t7R29C1FieldSpecified;
            }
            set {
                this.t7R29C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R30C1 {
            get {
                return this.t7R30C1Field;
            }
            set {
                this.t7R30C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R30C1Specified {
            get {
                return this.t7R30C1FieldSpecified;
            }
            set {
                this.t7R30C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R31C1 {
            get {
                return this.t7R31C1Field;
            }
            set {
                this.t7R31C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R31C1Specified {
            get {
                return this.t7R31C1FieldSpecified;
            }
            set {
                this.t7R31C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R38C1 {
            get {
                return this.t7R38C1Field;
            }
            set {
                this.t7R38C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R38C1Specified {
            get {
                return this.t7R38C1FieldSpecified;
            }
            set {
                this.t7R38C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R34C1 {
            get {
                return this.t7R34C1Field;
            }
            set {
                this.t7R34C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R34C1Specified {
            get {
                return this.t7R34C1FieldSpecified;
            }
            set {
                this.t7R34C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R35C1 {
            get {
                return this.t7R35C1Field;
            }
            set {
                this.t7R35C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R35C1Specified {
            get {
                return this.t7R35C1FieldSpecified;
            }
            set {
                this.t7R35C1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R3C1 {
            get {
                return this.t6R3C1Field;
            }
            set {
                this.t6R3C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R3C2 {
            get {
                return this.t6R3C2Field;
            }
            set {
                this.t6R3C2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R3C2Specified {
            get {
                return this.t6R3C2FieldSpecified;
            }
            set {
                this.t6R3C2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R13C1 {
            get {
                return this.t6R13C1Field;
            }
            set {
                this.t6R13C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R13C2 {
            get {
                return this.t6R13C2Field;
            }
            set {
                this.t6R13C2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R13C2Specified {
            get {
                return this.t6R13C2FieldSpecified;
            }
            set {
                this.t6R13C2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R4C1 {
            get {
                return this.t6R4C1Field;
            }
            set {
                this.t6R4C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R4C2 {
            get {
                return this.t6R4C2Field;
            }
            set {
                this.t6R4C2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R4C2Specified {
            get {
                return this.t6R4C2FieldSpecified;
            }
            set {
                this.t6R4C2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R8C1 {
            get {
                return this.t6R8C1Field;
            }
            set {
                this.t6R8C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R8C2 {
            get {
                return this.t6R8C2Field;
            }
            set {
                this.t6R8C2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R8C2Specified {
            get {
                return this.t6R8C2FieldSpecified;
            }
            set {
                this.t6R8C2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R14C1 {
            get {
                return this.t6R14C1Field;
            }
            set {
                this.t6R14C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R14C2 {
            get {
                return this.t6R14C2Field;
            }
            set {
                this.t6R14C2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R14C2Specified {
            get {
                return this.t6R14C2FieldSpecified;
            }
            set {
                this.t6R14C2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R9C1 {
            get {
                return this.t6R9C1Field;
            }
            set {
                this.t6R9C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R9C2 {
            get {
                return this.t6R9C2Field;
            }
            set {
                this.t6R9C2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R9C2Specified {
            get {
                return this.t6R9C2FieldSpecified;
            }
            set {
                this.t6R9C2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R5C1 {
            get {
                return this.t6R5C1Field;
            }
            set {
                this.t6R5C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R5C2 {
            get {
                return this.t6R5C2Field;
            }
            set {
                this.t6R5C2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R5C2Specified {
            get {
                return this.t6R5C2FieldSpecified;
            }
            set {
                this.t6R5C2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R6C1 {
            get {
                return this.t6R6C1Field;
            }
            set {
                this.t6R6C1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R6C2 {
            get {
                return this.t6R6C2Field;
            }
            set {
                this.t6R6C2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R6C2Specified {
            get {
                return this.t6R6C2FieldSpecified;
            }
            set {
                this.t6R6C2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R10C2 {
            get {
                return this.t6R10C2Field;
            }
            set {
                this.t6R10C2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R10C2Specified {
            get {
                return this.t6R10C2FieldSpecified;
            }
            set {
                this.t6R10C2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R11C2 {
            get {
                return this.t6R11C2Field;
            }
            set {
                this.t6R11C2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R11C2Specified {
            get {
                return this.t6R11C2FieldSpecified;
            }
            set {
                this.t6R11C2FieldSpecified = value;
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
        public string ATT_CL3 {
            get {
                return this.aTT_CL3Field;
            }
            set {
                this.aTT_CL3Field = value;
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fz122.pribevio.ru")]
    public enum F4infoTypeIS_BUDJET {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        ДАННЫЕ_ДЛЯ_БЮДЖЕТА,
    }
}
