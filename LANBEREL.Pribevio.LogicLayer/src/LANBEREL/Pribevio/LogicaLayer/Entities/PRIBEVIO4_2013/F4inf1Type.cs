namespace LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2013 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class F4inf1Type {
        
        private PaymOrderType[] pAYM_ORDERField;

        private F4invalType[] f4INVALField;

        private string oKVEDField;

        private decimal s2R1Field;

        private bool s2R1FieldSpecified;

        private decimal s2R3Field;

        private bool s2R3FieldSpecified;

        private decimal ch1Field;

        private bool ch1FieldSpecified;

        private decimal ch2Field;

        private bool ch2FieldSpecified;

        private decimal ch3Field;

        private bool ch3FieldSpecified;

        private decimal n0Field;

        private bool n0FieldSpecified;

        private decimal n1Field;

        private bool n1FieldSpecified;

        private decimal n2Field;

        private bool n2FieldSpecified;

        private decimal n3Field;

        private bool n3FieldSpecified;

        private decimal s2R2Field;

        private bool s2R2FieldSpecified;

        private decimal nRe0Field;

        private bool nRe0FieldSpecified;

        private decimal nRe1Field;

        private bool nRe1FieldSpecified;

        private decimal nRe2Field;

        private bool nRe2FieldSpecified;

        private decimal s2R13Field;

        private bool s2R13FieldSpecified;

        private decimal s2F0Field;

        private bool s2F0FieldSpecified;

        private decimal s2F1Field;

        private bool s2F1FieldSpecified;

        private decimal s2F2Field;

        private bool s2F2FieldSpecified;

        private decimal s2R16Field;

        private bool s2R16FieldSpecified;

        private decimal s2NField;

        private bool s2NFieldSpecified;

        private decimal pribevioDebtField;

        private bool pribevioDebtFieldSpecified;

        private decimal s2R18Field;

        private bool s2R18FieldSpecified;

        private decimal s2R19Field;

        private bool s2R19FieldSpecified;

        private decimal s2R20Field;

        private bool s2R20FieldSpecified;

        private decimal s2R21Field;

        private bool s2R21FieldSpecified;

        private decimal re1Field;

        private bool re1FieldSpecified;

        private decimal re2Field;

        private bool re2FieldSpecified;

        private decimal re3Field;

        private bool re3FieldSpecified;

        private decimal s2R27Field;

        private bool s2R27FieldSpecified;

        private decimal s2R29Field;

        private bool s2R29FieldSpecified;

        private decimal s2R30Field;

        private bool s2R30FieldSpecified;

        private decimal s2R26Field;

        private bool s2R26FieldSpecified;

        private decimal s2R32Field;

        private bool s2R32FieldSpecified;

        private decimal insDebtField;

        private bool insDebtFieldSpecified;

        private decimal insDelDebtField;

        private bool insDelDebtFieldSpecified;

        private string s3QCaseField;

        private string s3R1C1Field;

        private decimal s3R1C2Field;

        private bool s3R1C2FieldSpecified;

        private decimal s3R1C3Field;

        private bool s3R1C3FieldSpecified;

        private string s3QCase2Field;

        private string s3R2C1Field;

        private decimal s3R2C2Field;

        private bool s3R2C2FieldSpecified;

        private decimal s3R2C3Field;

        private bool s3R2C3FieldSpecified;

        private string s3QCase4Field;

        private string s3R4C1Field;

        private decimal s3R4C2Field;

        private bool s3R4C2FieldSpecified;

        private decimal s3R4C3Field;

        private bool s3R4C3FieldSpecified;

        private string s3QCase3Field;

        private string s3R41C1Field;

        private decimal s3R41C2Field;

        private bool s3R41C2FieldSpecified;

        private decimal s3R41C3Field;

        private bool s3R41C3FieldSpecified;

        private string s3R5C1Field;

        private decimal s3R5C2Field;

        private bool s3R5C2FieldSpecified;

        private string s3R6C1Field;

        private decimal s3R6C2Field;

        private bool s3R6C2FieldSpecified;

        private string s3RCP7Field;

        private string s3RCP71Field;

        private string s3R71C1Field;

        private decimal s3R71C2Field;

        private bool s3R71C2FieldSpecified;

        private decimal s3R71C3Field;

        private bool s3R71C3FieldSpecified;

        private string s3RCP72Field;

        private string s3R72C1Field;

        private decimal s3R72C2Field;

        private bool s3R72C2FieldSpecified;

        private decimal s3R72C3Field;

        private bool s3R72C3FieldSpecified;

        private string s3R3C1Field;

        private decimal s3R3C2Field;

        private bool s3R3C2FieldSpecified;

        private decimal s3R3C3Field;

        private bool s3R3C3FieldSpecified;

        private string s3R8C1Field;

        private decimal s3R8C2Field;

        private bool s3R8C2FieldSpecified;

        private decimal s3R8C3Field;

        private bool s3R8C3FieldSpecified;

        private decimal s1Field;

        private bool s1FieldSpecified;

        private decimal s2Field;

        private bool s2FieldSpecified;

        private decimal s3Field;

        private bool s3FieldSpecified;

        private decimal s4Field;

        private bool s4FieldSpecified;

        private decimal s6Field;

        private bool s6FieldSpecified;

        private decimal s7Field;

        private bool s7FieldSpecified;

        private decimal s1_1Field;

        private bool s1_1FieldSpecified;

        private decimal s2_1Field;

        private bool s2_1FieldSpecified;

        private decimal s3_1Field;

        private bool s3_1FieldSpecified;

        private decimal s4_1Field;

        private bool s4_1FieldSpecified;

        private decimal s6_1Field;

        private bool s6_1FieldSpecified;

        private decimal s7_1Field;

        private bool s7_1FieldSpecified;

        private decimal s1_2Field;

        private bool s1_2FieldSpecified;

        private decimal s2_2Field;

        private bool s2_2FieldSpecified;

        private decimal s3_2Field;

        private bool s3_2FieldSpecified;

        private decimal s4_2Field;

        private bool s4_2FieldSpecified;

        private decimal s6_2Field;

        private bool s6_2FieldSpecified;

        private decimal s7_2Field;

        private bool s7_2FieldSpecified;

        private decimal s1_3Field;

        private bool s1_3FieldSpecified;

        private decimal s2_3Field;

        private bool s2_3FieldSpecified;

        private decimal s3_3Field;

        private bool s3_3FieldSpecified;

        private decimal s4_3Field;

        private bool s4_3FieldSpecified;

        private decimal s6_3Field;

        private bool s6_3FieldSpecified;

        private decimal s7_3Field;

        private bool s7_3FieldSpecified;

        private string iOO_CField;

        private string iOO_C1Field;

        private string iOO_C2Field;

        private string iOO_C3Field;

        private string iOO_CIField;

        private string iOO_CI1Field;

        private string iOO_CI2Field;

        private string iOO_CI3Field;

        private string iUK_CField;

        private string iUK_C1Field;

        private string iUK_C2Field;

        private string iUK_C3Field;

        private string iUK_CIField;

        private string iUK_CI1Field;

        private string iUK_CI2Field;

        private string iUK_CI3Field;

        private decimal iUK_SField;

        private bool iUK_SFieldSpecified;

        private decimal iUK_S1Field;

        private bool iUK_S1FieldSpecified;

        private decimal iUK_S2Field;

        private bool iUK_S2FieldSpecified;

        private decimal iUK_S3Field;

        private bool iUK_S3FieldSpecified;

        private decimal iUK_SIField;

        private bool iUK_SIFieldSpecified;

        private decimal iUK_SI1Field;

        private bool iUK_SI1FieldSpecified;

        private decimal iUK_SI2Field;

        private bool iUK_SI2FieldSpecified;

        private decimal iUK_SI3Field;

        private bool iUK_SI3FieldSpecified;

        private string iT_WRK_CNTField;

        private string iT2WRK_CNTField;

        private decimal iT_PRF_ALLField;

        private bool iT_PRF_ALLFieldSpecified;

        private decimal iT2PRF_ALLField;

        private bool iT2PRF_ALLFieldSpecified;

        private decimal iT_PRF_SPCField;

        private bool iT_PRF_SPCFieldSpecified;

        private decimal iT2PRF_SPCField;

        private bool iT2PRF_SPCFieldSpecified;

        private System.DateTime iT_ACC_DTField;

        private bool iT_ACC_DTFieldSpecified;

        private string iT_ACC_NMField;

        private decimal oKV_S1Field;

        private bool oKV_S1FieldSpecified;

        private decimal oKV_S2Field;

        private bool oKV_S2FieldSpecified;

        private decimal cUL_SP1Field;

        private bool cUL_SP1FieldSpecified;

        private decimal cUL_S1Field;

        private bool cUL_S1FieldSpecified;

        private decimal cUL_SP2Field;

        private bool cUL_SP2FieldSpecified;

        private decimal cUL_S2Field;

        private bool cUL_S2FieldSpecified;

        private decimal cUL_SP3Field;

        private bool cUL_SP3FieldSpecified;

        private decimal cUL_S3Field;

        private bool cUL_S3FieldSpecified;

        private decimal cUL_SP4Field;

        private bool cUL_SP4FieldSpecified;

        private decimal cUL_S4Field;

        private bool cUL_S4FieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("PAYM_ORDER", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PaymOrderType[] PAYM_ORDER {
            get {
                return this.pAYM_ORDERField;
            }
            set {
                this.pAYM_ORDERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("F4INVAL", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public F4invalType[] F4INVAL {
            get {
                return this.f4INVALField;
            }
            set {
                this.f4INVALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OKVED {
            get {
                return this.oKVEDField;
            }
            set {
                this.oKVEDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2R1 {
            get {
                return this.s2R1Field;
            }
            set {
                this.s2R1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2R1Specified {
            get {
                return this.s2R1FieldSpecified;
            }
            set {
                this.s2R1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2R3 {
            get {
                return this.s2R3Field;
            }
            set {
                this.s2R3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2R3Specified {
            get {
                return this.s2R3FieldSpecified;
            }
            set {
                this.s2R3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Ch1 {
            get {
                return this.ch1Field;
            }
            set {
                this.ch1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Ch1Specified {
            get {
                return this.ch1FieldSpecified;
            }
            set {
                this.ch1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Ch2 {
            get {
                return this.ch2Field;
            }
            set {
                this.ch2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Ch2Specified {
            get {
                return this.ch2FieldSpecified;
            }
            set {
                this.ch2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Ch3 {
            get {
                return this.ch3Field;
            }
            set {
                this.ch3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Ch3Specified {
            get {
                return this.ch3FieldSpecified;
            }
            set {
                this.ch3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal N0 {
            get {
                return this.n0Field;
            }
            set {
                this.n0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool N0Specified {
            get {
                return this.n0FieldSpecified;
            }
            set {
                this.n0FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal N1 {
            get {
                return this.n1Field;
            }
            set {
                this.n1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool N1Specified {
            get {
                return this.n1FieldSpecified;
            }
            set {
                this.n1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal N2 {
            get {
                return this.n2Field;
            }
            set {
                this.n2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool N2Specified {
            get {
                return this.n2FieldSpecified;
            }
            set {
                this.n2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal N3 {
            get {
                return this.n3Field;
            }
            set {
                this.n3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool N3Specified {
            get {
                return this.n3FieldSpecified;
            }
            set {
                this.n3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2R2 {
            get {
                return this.s2R2Field;
            }
            set {
                this.s2R2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2R2Specified {
            get {
                return this.s2R2FieldSpecified;
            }
            set {
                this.s2R2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal NRe0 {
            get {
                return this.nRe0Field;
            }
            set {
                this.nRe0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NRe0Specified {
            get {
                return this.nRe0FieldSpecified;
            }
            set {
                this.nRe0FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal NRe1 {
            get {
                return this.nRe1Field;
            }
            set {
                this.nRe1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NRe1Specified {
            get {
                return this.nRe1FieldSpecified;
            }
            set {
                this.nRe1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal NRe2 {
            get {
                return this.nRe2Field;
            }
            set {
                this.nRe2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NRe2Specified {
            get {
                return this.nRe2FieldSpecified;
            }
            set {
                this.nRe2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2R13 {
            get {
                return this.s2R13Field;
            }
            set {
                this.s2R13Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2R13Specified {
            get {
                return this.s2R13FieldSpecified;
            }
            set {
                this.s2R13FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2F0 {
            get {
                return this.s2F0Field;
            }
            set {
                this.s2F0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2F0Specified {
            get {
                return this.s2F0FieldSpecified;
            }
            set {
                this.s2F0FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2F1 {
            get {
                return this.s2F1Field;
            }
            set {
                this.s2F1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2F1Specified {
            get {
                return this.s2F1FieldSpecified;
            }
            set {
                this.s2F1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2F2 {
            get {
                return this.s2F2Field;
            }
            set {
                this.s2F2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2F2Specified {
            get {
                return this.s2F2FieldSpecified;
            }
            set {
                this.s2F2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2R16 {
            get {
                return this.s2R16Field;
            }
            set {
                this.s2R16Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2R16Specified {
            get {
                return this.s2R16FieldSpecified;
            }
            set {
                this.s2R16FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2N {
            get {
                return this.s2NField;
            }
            set {
                this.s2NField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2NSpecified {
            get {
                return this.s2NFieldSpecified;
            }
            set {
                this.s2NFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PribevioDebt {
            get {
                return this.pribevioDebtField;
            }
            set {
                this.pribevioDebtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PribevioDebtSpecified {
            get {
                return this.pribevioDebtFieldSpecified;
            }
            set {
                this.pribevioDebtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2R18 {
            get {
                return this.s2R18Field;
            }
            set {
                this.s2R18Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2R18Specified {
            get {
                return this.s2R18FieldSpecified;
            }
            set {
                this.s2R18FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2R19 {
            get {
                return this.s2R19Field;
            }
            set {
                this.s2R19Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2R19Specified {
            get {
                return this.s2R19FieldSpecified;
            }
            set {
                this.s2R19FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2R20 {
            get {
                return this.s2R20Field;
            }
            set {
                this.s2R20Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2R20Specified {
            get {
                return this.s2R20FieldSpecified;
            }
            set {
                this.s2R20FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2R21 {
            get {
                return this.s2R21Field;
            }
            set {
                this.s2R21Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2R21Specified {
            get {
                return this.s2R21FieldSpecified;
            }
            set {
                this.s2R21FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Re1 {
            get {
                return this.re1Field;
            }
            set {
                this.re1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Re1Specified {
            get {
                return this.re1FieldSpecified;
            }
            set {
                this.re1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Re2 {
            get {
                return this.re2Field;
            }
            set {
                this.re2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Re2Specified {
            get {
                return this.re2FieldSpecified;
            }
            set {
                this.re2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Re3 {
            get {
                return this.re3Field;
            }
            set {
                this.re3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Re3Specified {
            get {
                return this.re3FieldSpecified;
            }
            set {
                this.re3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2R27 {
            get {
                return this.s2R27Field;
            }
            set {
                this.s2R27Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2R27Specified {
            get {
                return this.s2R27FieldSpecified;
            }
            set {
                this.s2R27FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2R29 {
            get {
                return this.s2R29Field;
            }
            set {
                this.s2R29Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2R29Specified {
            get {
                return this.s2R29FieldSpecified;
            }
            set {
                this.s2R29FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2R30 {
            get {
                return this.s2R30Field;
            }
            set {
                this.s2R30Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2R30Specified {
            get {
                return this.s2R30FieldSpecified;
            }
            set {
                this.s2R30FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2R26 {
            get {
                return this.s2R26Field;
            }
            set {
                this.s2R26Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2R26Specified {
            get {
                return this.s2R26FieldSpecified;
            }
            set {
                this.s2R26FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2R32 {
            get {
                return this.s2R32Field;
            }
            set {
                this.s2R32Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2R32Specified {
            get {
                return this.s2R32FieldSpecified;
            }
            set {
                this.s2R32FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal InsDebt {
            get {
                return this.insDebtField;
            }
            set {
                this.insDebtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsDebtSpecified {
            get {
                return this.insDebtFieldSpecified;
            }
            set {
                this.insDebtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal InsDelDebt {
            get {
                return this.insDelDebtField;
            }
            set {
                this.insDelDebtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsDelDebtSpecified {
            get {
                return this.insDelDebtFieldSpecified;
            }
            set {
                this.insDelDebtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3QCase {
            get {
                return this.s3QCaseField;
            }
            set {
                this.s3QCaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3R1C1 {
            get {
                return this.s3R1C1Field;
            }
            set {
                this.s3R1C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R1C2 {
            get {
                return this.s3R1C2Field;
            }
            set {
                this.s3R1C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R1C2Specified {
            get {
                return this.s3R1C2FieldSpecified;
            }
            set {
                this.s3R1C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R1C3 {
            get {
                return this.s3R1C3Field;
            }
            set {
                this.s3R1C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R1C3Specified {
            get {
                return this.s3R1C3FieldSpecified;
            }
            set {
                this.s3R1C3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3QCase2 {
            get {
                return this.s3QCase2Field;
            }
            set {
                this.s3QCase2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3R2C1 {
            get {
                return this.s3R2C1Field;
            }
            set {
                this.s3R2C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R2C2 {
            get {
                return this.s3R2C2Field;
            }
            set {
                this.s3R2C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R2C2Specified {
            get {
                return this.s3R2C2FieldSpecified;
            }
            set {
                this.s3R2C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R2C3 {
            get {
                return this.s3R2C3Field;
            }
            set {
                this.s3R2C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R2C3Specified {
            get {
                return this.s3R2C3FieldSpecified;
            }
            set {
                this.s3R2C3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3QCase4 {
            get {
                return this.s3QCase4Field;
            }
            set {
                this.s3QCase4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3R4C1 {
            get {
                return this.s3R4C1Field;
            }
            set {
                this.s3R4C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R4C2 {
            get {
                return this.s3R4C2Field;
            }
            set {
                this.s3R4C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R4C2Specified {
            get {
                return this.s3R4C2FieldSpecified;
            }
            set {
                this.s3R4C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R4C3 {
            get {
                return this.s3R4C3Field;
            }
            set {
                this.s3R4C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R4C3Specified {
            get {
                return this.s3R4C3FieldSpecified;
            }
            set {
                this.s3R4C3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3QCase3 {
            get {
                return this.s3QCase3Field;
            }
            set {
                this.s3QCase3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3R41C1 {
            get {
                return this.s3R41C1Field;
            }
            set {
                this.s3R41C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R41C2 {
            get {
                return this.s3R41C2Field;
            }
            set {
                this.s3R41C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R41C2Specified {
            get {
                return this.s3R41C2FieldSpecified;
            }
            set {
                this.s3R41C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R41C3 {
            get {
                return this.s3R41C3Field;
            }
            set {
                this.s3R41C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R41C3Specified {
            get {
                return this.s3R41C3FieldSpecified;
            }
            set {
                this.s3R41C3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3R5C1 {
            get {
                return this.s3R5C1Field;
            }
            set {
                this.s3R5C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R5C2 {
            get {
                return this.s3R5C2Field;
            }
            set {
                this.s3R5C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R5C2Specified {
            get {
                return this.s3R5C2FieldSpecified;
            }
            set {
                this.s3R5C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3R6C1 {
            get {
                return this.s3R6C1Field;
            }
            set {
                this.s3R6C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R6C2 {
            get {
                return this.s3R6C2Field;
            }
            set {
                this.s3R6C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R6C2Specified {
            get {
                return this.s3R6C2FieldSpecified;
            }
            set {
                this.s3R6C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3RCP7 {
            get {
                return this.s3RCP7Field;
            }
            set {
                this.s3RCP7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3RCP71 {
            get {
                return this.s3RCP71Field;
            }
            set {
                this.s3RCP71Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3R71C1 {
            get {
                return this.s3R71C1Field;
            }
            set {
                this.s3R71C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R71C2 {
            get {
                return this.s3R71C2Field;
            }
            set {
                this.s3R71C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R71C2Specified {
            get {
                return this.s3R71C2FieldSpecified;
            }
            set {
                this.s3R71C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R71C3 {
            get {
                return this.s3R71C3Field;
            }
            set {
                this.s3R71C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R71C3Specified {
            get {
                return this.s3R71C3FieldSpecified;
            }
            set {
                this.s3R71C3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3RCP72 {
            get {
                return this.s3RCP72Field;
            }
            set {
                this.s3RCP72Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3R72C1 {
            get {
                return this.s3R72C1Field;
            }
            set {
                this.s3R72C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R72C2 {
            get {
                return this.s3R72C2Field;
            }
            set {
                this.s3R72C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R72C2Specified {
            get {
                return this.s3R72C2FieldSpecified;
            }
            set {
                this.s3R72C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R72C3 {
            get {
                return this.s3R72C3Field;
            }
            set {
                this.s3R72C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R72C3Specified {
            get {
                return this.s3R72C3FieldSpecified;
            }
            set {
                this.s3R72C3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3R3C1 {
            get {
                return this.s3R3C1Field;
            }
            set {
                this.s3R3C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R3C2 {
            get {
                return this.s3R3C2Field;
            }
            set {
                this.s3R3C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R3C2Specified {
            get {
                return this.s3R3C2FieldSpecified;
            }
            set {
                this.s3R3C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R3C3 {
            get {
                return this.s3R3C3Field;
            }
            set {
                this.s3R3C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R3C3Specified {
            get {
                return this.s3R3C3FieldSpecified;
            }
            set {
                this.s3R3C3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string S3R8C1 {
            get {
                return this.s3R8C1Field;
            }
            set {
                this.s3R8C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R8C2 {
            get {
                return this.s3R8C2Field;
            }
            set {
                this.s3R8C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R8C2Specified {
            get {
                return this.s3R8C2FieldSpecified;
            }
            set {
                this.s3R8C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3R8C3 {
            get {
                return this.s3R8C3Field;
            }
            set {
                this.s3R8C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3R8C3Specified {
            get {
                return this.s3R8C3FieldSpecified;
            }
            set {
                this.s3R8C3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S1 {
            get {
                return this.s1Field;
            }
            set {
                this.s1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S1Specified {
            get {
                return this.s1FieldSpecified;
            }
            set {
                this.s1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2 {
            get {
                return this.s2Field;
            }
            set {
                this.s2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2Specified {
            get {
                return this.s2FieldSpecified;
            }
            set {
                this.s2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3 {
            get {
                return this.s3Field;
            }
            set {
                this.s3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3Specified {
            get {
                return this.s3FieldSpecified;
            }
            set {
                this.s3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S4 {
            get {
                return this.s4Field;
            }
            set {
                this.s4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S4Specified {
            get {
                return this.s4FieldSpecified;
            }
            set {
                this.s4FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S6 {
            get {
                return this.s6Field;
            }
            set {
                this.s6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S6Specified {
            get {
                return this.s6FieldSpecified;
            }
            set {
                this.s6FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S7 {
            get {
                return this.s7Field;
            }
            set {
                this.s7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S7Specified {
            get {
                return this.s7FieldSpecified;
            }
            set {
                this.s7FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S1_1 {
            get {
                return this.s1_1Field;
            }
            set {
                this.s1_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S1_1Specified {
            get {
                return this.s1_1FieldSpecified;
            }
            set {
                this.s1_1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2_1 {
            get {
                return this.s2_1Field;
            }
            set {
                this.s2_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2_1Specified {
            get {
                return this.s2_1FieldSpecified;
            }
            set {
                this.s2_1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3_1 {
            get {
                return this.s3_1Field;
            }
            set {
                this.s3_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3_1Specified {
            get {
                return this.s3_1FieldSpecified;
            }
            set {
                this.s3_1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S4_1 {
            get {
                return this.s4_1Field;
            }
            set {
                this.s4_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S4_1Specified {
            get {
                return this.s4_1FieldSpecified;
            }
            set {
                this.s4_1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S6_1 {
            get {
                return this.s6_1Field;
            }
            set {
                this.s6_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S6_1Specified {
            get {
                return this.s6_1FieldSpecified;
            }
            set {
                this.s6_1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S7_1 {
            get {
                return this.s7_1Field;
            }
            set {
                this.s7_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S7_1Specified {
            get {
                return this.s7_1FieldSpecified;
            }
            set {
                this.s7_1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S1_2 {
            get {
                return this.s1_2Field;
            }
            set {
                this.s1_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S1_2Specified {
            get {
                return this.s1_2FieldSpecified;
            }
            set {
                this.s1_2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2_2 {
            get {
                return this.s2_2Field;
            }
            set {
                this.s2_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2_2Specified {
            get {
                return this.s2_2FieldSpecified;
            }
            set {
                this.s2_2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3_2 {
            get {
                return this.s3_2Field;
            }
            set {
                this.s3_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3_2Specified {
            get {
                return this.s3_2FieldSpecified;
            }
            set {
                this.s3_2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S4_2 {
            get {
                return this.s4_2Field;
            }
            set {
                this.s4_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S4_2Specified {
            get {
                return this.s4_2FieldSpecified;
            }
            set {
                this.s4_2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S6_2 {
            get {
                return this.s6_2Field;
            }
            set {
                this.s6_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S6_2Specified {
            get {
                return this.s6_2FieldSpecified;
            }
            set {
                this.s6_2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S7_2 {
            get {
                return this.s7_2Field;
            }
            set {
                this.s7_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S7_2Specified {
            get {
                return this.s7_2FieldSpecified;
            }
            set {
                this.s7_2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S1_3 {
            get {
                return this.s1_3Field;
            }
            set {
                this.s1_3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S1_3Specified {
            get {
                return this.s1_3FieldSpecified;
            }
            set {
                this.s1_3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S2_3 {
            get {
                return this.s2_3Field;
            }
            set {
                this.s2_3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S2_3Specified {
            get {
                return this.s2_3FieldSpecified;
            }
            set {
                this.s2_3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S3_3 {
            get {
                return this.s3_3Field;
            }
            set {
                this.s3_3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S3_3Specified {
            get {
                return this.s3_3FieldSpecified;
            }
            set {
                this.s3_3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S4_3 {
            get {
                return this.s4_3Field;
            }
            set {
                this.s4_3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S4_3Specified {
            get {
                return this.s4_3FieldSpecified;
            }
            set {
                this.s4_3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S6_3 {
            get {
                return this.s6_3Field;
            }
            set {
                this.s6_3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S6_3Specified {
            get {
                return this.s6_3FieldSpecified;
            }
            set {
                this.s6_3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal S7_3 {
            get {
                return this.s7_3Field;
            }
            set {
                this.s7_3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool S7_3Specified {
            get {
                return this.s7_3FieldSpecified;
            }
            set {
                this.s7_3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IOO_C {
            get {
                return this.iOO_CField;
            }
            set {
                this.iOO_CField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IOO_C1 {
            get {
                return this.iOO_C1Field;
            }
            set {
                this.iOO_C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IOO_C2 {
            get {
                return this.iOO_C2Field;
            }
            set {
                this.iOO_C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IOO_C3 {
            get {
                return this.iOO_C3Field;
            }
            set {
                this.iOO_C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IOO_CI {
            get {
                return this.iOO_CIField;
            }
            set {
                this.iOO_CIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IOO_CI1 {
            get {
                return this.iOO_CI1Field;
            }
            set {
                this.iOO_CI1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IOO_CI2 {
            get {
                return this.iOO_CI2Field;
            }
            set {
                this.iOO_CI2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IOO_CI3 {
            get {
                return this.iOO_CI3Field;
            }
            set {
                this.iOO_CI3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IUK_C {
            get {
                return this.iUK_CField;
            }
            set {
                this.iUK_CField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IUK_C1 {
            get {
                return this.iUK_C1Field;
            }
            set {
                this.iUK_C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IUK_C2 {
            get {
                return this.iUK_C2Field;
            }
            set {
                this.iUK_C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IUK_C3 {
            get {
                return this.iUK_C3Field;
            }
            set {
                this.iUK_C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IUK_CI {
            get {
                return this.iUK_CIField;
            }
            set {
                this.iUK_CIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IUK_CI1 {
            get {
                return this.iUK_CI1Field;
            }
            set {
                this.iUK_CI1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IUK_CI2 {
            get {
                return this.iUK_CI2Field;
            }
            set {
                this.iUK_CI2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IUK_CI3 {
            get {
                return this.iUK_CI3Field;
            }
            set {
                this.iUK_CI3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IUK_S {
            get {
                return this.iUK_SField;
            }
            set {
                this.iUK_SField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IUK_SSpecified {
            get {
                return this.iUK_SFieldSpecified;
            }
            set {
                this.iUK_SFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IUK_S1 {
            get {
                return this.iUK_S1Field;
            }
            set {
                this.iUK_S1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IUK_S1Specified {
            get {
                return this.iUK_S1FieldSpecified;
            }
            set {
                this.iUK_S1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IUK_S2 {
            get {
                return this.iUK_S2Field;
            }
            set {
                this.iUK_S2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IUK_S2Specified {
            get {
                return this.iUK_S2FieldSpecified;
            }
            set {
                this.iUK_S2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IUK_S3 {
            get {
                return this.iUK_S3Field;
            }
            set {
                this.iUK_S3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IUK_S3Specified {
            get {
                return this.iUK_S3FieldSpecified;
            }
            set {
                this.iUK_S3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IUK_SI {
            get {
                return this.iUK_SIField;
            }
            set {
                this.iUK_SIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IUK_SISpecified {
            get {
                return this.iUK_SIFieldSpecified;
            }
            set {
                this.iUK_SIFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IUK_SI1 {
            get {
                return this.iUK_SI1Field;
            }
            set {
                this.iUK_SI1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IUK_SI1Specified {
            get {
                return this.iUK_SI1FieldSpecified;
            }
            set {
                this.iUK_SI1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IUK_SI2 {
            get {
                return this.iUK_SI2Field;
            }
            set {
                this.iUK_SI2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IUK_SI2Specified {
            get {
                return this.iUK_SI2FieldSpecified;
            }
            set {
                this.iUK_SI2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IUK_SI3 {
            get {
                return this.iUK_SI3Field;
            }
            set {
                this.iUK_SI3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IUK_SI3Specified {
            get {
                return this.iUK_SI3FieldSpecified;
            }
            set {
                this.iUK_SI3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IT_WRK_CNT {
            get {
                return this.iT_WRK_CNTField;
            }
            set {
                this.iT_WRK_CNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string IT2WRK_CNT {
            get {
                return this.iT2WRK_CNTField;
            }
            set {
                this.iT2WRK_CNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IT_PRF_ALL {
            get {
                return this.iT_PRF_ALLField;
            }
            set {
                this.iT_PRF_ALLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IT_PRF_ALLSpecified {
            get {
                return this.iT_PRF_ALLFieldSpecified;
            }
            set {
                this.iT_PRF_ALLFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IT2PRF_ALL {
            get {
                return this.iT2PRF_ALLField;
            }
            set {
                this.iT2PRF_ALLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IT2PRF_ALLSpecified {
            get {
                return this.iT2PRF_ALLFieldSpecified;
            }
            set {
                this.iT2PRF_ALLFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IT_PRF_SPC {
            get {
                return this.iT_PRF_SPCField;
            }
            set {
                this.iT_PRF_SPCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IT_PRF_SPCSpecified {
            get {
                return this.iT_PRF_SPCFieldSpecified;
            }
            set {
                this.iT_PRF_SPCFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal IT2PRF_SPC {
            get {
                return this.iT2PRF_SPCField;
            }
            set {
                this.iT2PRF_SPCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IT2PRF_SPCSpecified {
            get {
                return this.iT2PRF_SPCFieldSpecified;
            }
            set {
                this.iT2PRF_SPCFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime IT_ACC_DT {
            get {
                return this.iT_ACC_DTField;
            }
            set {
                this.iT_ACC_DTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IT_ACC_DTSpecified {
            get {
                return this.iT_ACC_DTFieldSpecified;
            }
            set {
                this.iT_ACC_DTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IT_ACC_NM {
            get {
                return this.iT_ACC_NMField;
            }
            set {
                this.iT_ACC_NMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal OKV_S1 {
            get {
                return this.oKV_S1Field;
            }
            set {
                this.oKV_S1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OKV_S1Specified {
            get {
                return this.oKV_S1FieldSpecified;
            }
            set {
                this.oKV_S1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal OKV_S2 {
            get {
                return this.oKV_S2Field;
            }
            set {
                this.oKV_S2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OKV_S2Specified {
            get {
                return this.oKV_S2FieldSpecified;
            }
            set {
                this.oKV_S2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CUL_SP1 {
            get {
                return this.cUL_SP1Field;
            }
            set {
                this.cUL_SP1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CUL_SP1Specified {
            get {
                return this.cUL_SP1FieldSpecified;
            }
            set {
                this.cUL_SP1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CUL_S1 {
            get {
                return this.cUL_S1Field;
            }
            set {
                this.cUL_S1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CUL_S1Specified {
            get {
                return this.cUL_S1FieldSpecified;
            }
            set {
                this.cUL_S1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CUL_SP2 {
            get {
                return this.cUL_SP2Field;
            }
            set {
                this.cUL_SP2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CUL_SP2Specified {
            get {
                return this.cUL_SP2FieldSpecified;
            }
            set {
                this.cUL_SP2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CUL_S2 {
            get {
                return this.cUL_S2Field;
            }
            set {
                this.cUL_S2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CUL_S2Specified {
            get {
                return this.cUL_S2FieldSpecified;
            }
            set {
                this.cUL_S2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CUL_SP3 {
            get {
                return this.cUL_SP3Field;
            }
            set {
                this.cUL_SP3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CUL_SP3Specified {
            get {
                return this.cUL_SP3FieldSpecified;
            }
            set {
                this.cUL_SP3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CUL_S3 {
            get {
                return this.cUL_S3Field;
            }
            set {
                this.cUL_S3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CUL_S3Specified {
            get {
                return this.cUL_S3FieldSpecified;
            }
            set {
                this.cUL_S3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CUL_SP4 {
            get {
                return this.cUL_SP4Field;
            }
            set {
                this.cUL_SP4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CUL_SP4Specified {
            get {
                return this.cUL_SP4FieldSpecified;
            }
            set {
                this.cUL_SP4FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CUL_S4 {
            get {
                return this.cUL_S4Field;
            }
            set {
                this.cUL_S4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CUL_S4Specified {
            get {
                return this.cUL_S4FieldSpecified;
            }
            set {
                this.cUL_S4FieldSpecified = value;
            }
        }
    }
}
