namespace LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2012
{
    using LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2013;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class F4infoType {
        
        private PaymOrderType[] pAYM_ORDERField;
        
        private string t5R1C4Field;
        
        private string t5R1C14Field;
        
        private decimal t5R1C3Field;
        
        private bool t5R1C3FieldSpecified;
        
        private string t5R1C6Field;
        
        private string t5R1C16Field;
        
        private decimal t5R1C5Field;
        
        private bool t5R1C5FieldSpecified;
        
        private string t5R1C8Field;
        
        private string t5R1C18Field;
        
        private decimal t5R1C7Field;
        
        private bool t5R1C7FieldSpecified;
        
        private string t5R1C10Field;
        
        private string t5R1C20Field;
        
        private decimal t5R1C9Field;
        
        private bool t5R1C9FieldSpecified;
        
        private string t5R1C12Field;
        
        private string t5R1C22Field;
        
        private decimal t5R1C11Field;
        
        private bool t5R1C11FieldSpecified;
        
        private string t5R2C4Field;
        
        private string t5R2C14Field;
        
        private decimal t5R2C3Field;
        
        private bool t5R2C3FieldSpecified;
        
        private string t5R2C6Field;
        
        private string t5R2C16Field;
        
        private decimal t5R2C5Field;
        
        private bool t5R2C5FieldSpecified;
        
        private string t5R2C10Field;
        
        private string t5R2C20Field;
        
        private decimal t5R2C9Field;
        
        private bool t5R2C9FieldSpecified;
        
        private string t5R2C12Field;
        
        private string t5R2C22Field;
        
        private decimal t5R2C11Field;
        
        private bool t5R2C11FieldSpecified;
        
        private string t5R3C4Field;
        
        private string t5R3C6Field;
        
        private string t5R3C10Field;
        
        private string t5R31C4Field;
        
        private string t5R31C14Field;
        
        private decimal t5R31C3Field;
        
        private bool t5R31C3FieldSpecified;
        
        private string t5R31C6Field;
        
        private string t5R31C16Field;
        
        private decimal t5R31C5Field;
        
        private bool t5R31C5FieldSpecified;
        
        private string t5R31C10Field;
        
        private string t5R31C20Field;
        
        private decimal t5R31C9Field;
        
        private bool t5R31C9FieldSpecified;
        
        private string t5R32C4Field;
        
        private string t5R32C14Field;
        
        private decimal t5R32C3Field;
        
        private bool t5R32C3FieldSpecified;
        
        private string t5R32C6Field;
        
        private string t5R32C16Field;
        
        private decimal t5R32C5Field;
        
        private bool t5R32C5FieldSpecified;
        
        private string t5R32C10Field;
        
        private string t5R32C20Field;
        
        private decimal t5R32C9Field;
        
        private bool t5R32C9FieldSpecified;
        
        private string t5R4C4Field;
        
        private string t5R4C14Field;
        
        private decimal t5R4C3Field;
        
        private bool t5R4C3FieldSpecified;
        
        private string t5R4C6Field;
        
        private string t5R4C16Field;
        
        private decimal t5R4C5Field;
        
        private bool t5R4C5FieldSpecified;
        
        private string t5R4C10Field;
        
        private string t5R4C20Field;
        
        private decimal t5R4C9Field;
        
        private bool t5R4C9FieldSpecified;
        
        private decimal t1R3C2Field;
        
        private bool t1R3C2FieldSpecified;
        
        private decimal t1R5C2Field;
        
        private bool t1R5C2FieldSpecified;
        
        private decimal c1Field;
        
        private bool c1FieldSpecified;
        
        private decimal c2Field;
        
        private bool c2FieldSpecified;
        
        private decimal c3Field;
        
        private bool c3FieldSpecified;
        
        private decimal i1Field;
        
        private bool i1FieldSpecified;
        
        private decimal i2Field;
        
        private bool i2FieldSpecified;
        
        private decimal i3Field;
        
        private bool i3FieldSpecified;
        
        private decimal ncField;
        
        private bool ncFieldSpecified;
        
        private decimal nC1Field;
        
        private bool nC1FieldSpecified;
        
        private decimal nC2Field;
        
        private bool nC2FieldSpecified;
        
        private decimal nC3Field;
        
        private bool nC3FieldSpecified;
        
        private decimal rATE_MISField;
        
        private bool rATE_MISFieldSpecified;
        
        private string rATE_DECField;
        
        private System.DateTime iNC_DATEField;
        
        private bool iNC_DATEFieldSpecified;
        
        private string rATE_INCField;
        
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
        
        private decimal t7R19C1Field;
        
        private bool t7R19C1FieldSpecified;
        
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
        
        private string m1Field;
        
        private string m2Field;
        
        private string m3Field;
        
        private string m5Field;
        
        [System.Xml.Serialization.XmlElementAttribute("PAYM_ORDER")]
        public PaymOrderType[] PAYM_ORDER {
            get {
                return this.pAYM_ORDERField;
            }
            set {
                this.pAYM_ORDERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R1C4 {
            get {
                return this.t5R1C4Field;
            }
            set {
                this.t5R1C4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R1C14 {
            get {
                return this.t5R1C14Field;
            }
            set {
                this.t5R1C14Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R1C3 {
            get {
                return this.t5R1C3Field;
            }
            set {
                this.t5R1C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R1C3Specified {
            get {
                return this.t5R1C3FieldSpecified;
            }
            set {
                this.t5R1C3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R1C6 {
            get {
                return this.t5R1C6Field;
            }
            set {
                this.t5R1C6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R1C16 {
            get {
                return this.t5R1C16Field;
            }
            set {
                this.t5R1C16Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R1C5 {
            get {
                return this.t5R1C5Field;
            }
            set {
                this.t5R1C5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R1C5Specified {
            get {
                return this.t5R1C5FieldSpecified;
            }
            set {
                this.t5R1C5FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R1C8 {
            get {
                return this.t5R1C8Field;
            }
            set {
                this.t5R1C8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R1C18 {
            get {
                return this.t5R1C18Field;
            }
            set {
                this.t5R1C18Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R1C7 {
            get {
                return this.t5R1C7Field;
            }
            set {
                this.t5R1C7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R1C7Specified {
            get {
                return this.t5R1C7FieldSpecified;
            }
            set {
                this.t5R1C7FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R1C10 {
            get {
                return this.t5R1C10Field;
            }
            set {
                this.t5R1C10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R1C20 {
            get {
                return this.t5R1C20Field;
            }
            set {
                this.t5R1C20Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R1C9 {
            get {
                return this.t5R1C9Field;
            }
            set {
                this.t5R1C9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R1C9Specified {
            get {
                return this.t5R1C9FieldSpecified;
            }
            set {
                this.t5R1C9FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R1C12 {
            get {
                return this.t5R1C12Field;
            }
            set {
                this.t5R1C12Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R1C22 {
            get {
                return this.t5R1C22Field;
            }
            set {
                this.t5R1C22Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R1C11 {
            get {
                return this.t5R1C11Field;
            }
            set {
                this.t5R1C11Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R1C11Specified {
            get {
                return this.t5R1C11FieldSpecified;
            }
            set {
                this.t5R1C11FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R2C4 {
            get {
                return this.t5R2C4Field;
            }
            set {
                this.t5R2C4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R2C14 {
            get {
                return this.t5R2C14Field;
            }
            set {
                this.t5R2C14Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R2C3 {
            get {
                return this.t5R2C3Field;
            }
            set {
                this.t5R2C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R2C3Specified {
            get {
                return this.t5R2C3FieldSpecified;
            }
            set {
                this.t5R2C3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R2C6 {
            get {
                return this.t5R2C6Field;
            }
            set {
                this.t5R2C6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R2C16 {
            get {
                return this.t5R2C16Field;
            }
            set {
                this.t5R2C16Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R2C5 {
            get {
                return this.t5R2C5Field;
            }
            set {
                this.t5R2C5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R2C5Specified {
            get {
                return this.t5R2C5FieldSpecified;
            }
            set {
                this.t5R2C5FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R2C10 {
            get {
                return this.t5R2C10Field;
            }
            set {
                this.t5R2C10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R2C20 {
            get {
                return this.t5R2C20Field;
            }
            set {
                this.t5R2C20Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R2C9 {
            get {
                return this.t5R2C9Field;
            }
            set {
                this.t5R2C9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R2C9Specified {
            get {
                return this.t5R2C9FieldSpecified;
            }
            set {
                this.t5R2C9FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R2C12 {
            get {
                return this.t5R2C12Field;
            }
            set {
                this.t5R2C12Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R2C22 {
            get {
                return this.t5R2C22Field;
            }
            set {
                this.t5R2C22Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R2C11 {
            get {
                return this.t5R2C11Field;
            }
            set {
                this.t5R2C11Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R2C11Specified {
            get {
                return this.t5R2C11FieldSpecified;
            }
            set {
                this.t5R2C11FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R3C4 {
            get {
                return this.t5R3C4Field;
            }
            set {
                this.t5R3C4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R3C6 {
            get {
                return this.t5R3C6Field;
            }
            set {
                this.t5R3C6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R3C10 {
            get {
                return this.t5R3C10Field;
            }
            set {
                this.t5R3C10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R31C4 {
            get {
                return this.t5R31C4Field;
            }
            set {
                this.t5R31C4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R31C14 {
            get {
                return this.t5R31C14Field;
            }
            set {
                this.t5R31C14Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R31C3 {
            get {
                return this.t5R31C3Field;
            }
            set {
                this.t5R31C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R31C3Specified {
            get {
                return this.t5R31C3FieldSpecified;
            }
            set {
                this.t5R31C3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R31C6 {
            get {
                return this.t5R31C6Field;
            }
            set {
                this.t5R31C6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R31C16 {
            get {
                return this.t5R31C16Field;
            }
            set {
                this.t5R31C16Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R31C5 {
            get {
                return this.t5R31C5Field;
            }
            set {
                this.t5R31C5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R31C5Specified {
            get {
                return this.t5R31C5FieldSpecified;
            }
            set {
                this.t5R31C5FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R31C10 {
            get {
                return this.t5R31C10Field;
            }
            set {
                this.t5R31C10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R31C20 {
            get {
                return this.t5R31C20Field;
            }
            set {
                this.t5R31C20Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R31C9 {
            get {
                return this.t5R31C9Field;
            }
            set {
                this.t5R31C9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R31C9Specified {
            get {
                return this.t5R31C9FieldSpecified;
            }
            set {
                this.t5R31C9FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R32C4 {
            get {
                return this.t5R32C4Field;
            }
            set {
                this.t5R32C4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R32C14 {
            get {
                return this.t5R32C14Field;
            }
            set {
                this.t5R32C14Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R32C3 {
            get {
                return this.t5R32C3Field;
            }
            set {
                this.t5R32C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R32C3Specified {
            get {
                return this.t5R32C3FieldSpecified;
            }
            set {
                this.t5R32C3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R32C6 {
            get {
                return this.t5R32C6Field;
            }
            set {
                this.t5R32C6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R32C16 {
            get {
                return this.t5R32C16Field;
            }
            set {
                this.t5R32C16Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R32C5 {
            get {
                return this.t5R32C5Field;
            }
            set {
                this.t5R32C5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R32C5Specified {
            get {
                return this.t5R32C5FieldSpecified;
            }
            set {
                this.t5R32C5FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R32C10 {
            get {
                return this.t5R32C10Field;
            }
            set {
                this.t5R32C10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R32C20 {
            get {
                return this.t5R32C20Field;
            }
            set {
                this.t5R32C20Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R32C9 {
            get {
                return this.t5R32C9Field;
            }
            set {
                this.t5R32C9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R32C9Specified {
            get {
                return this.t5R32C9FieldSpecified;
            }
            set {
                this.t5R32C9FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R4C4 {
            get {
                return this.t5R4C4Field;
            }
            set {
                this.t5R4C4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R4C14 {
            get {
                return this.t5R4C14Field;
            }
            set {
                this.t5R4C14Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R4C3 {
            get {
                return this.t5R4C3Field;
            }
            set {
                this.t5R4C3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R4C3Specified {
            get {
                return this.t5R4C3FieldSpecified;
            }
            set {
                this.t5R4C3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R4C6 {
            get {
                return this.t5R4C6Field;
            }
            set {
                this.t5R4C6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R4C16 {
            get {
                return this.t5R4C16Field;
            }
            set {
                this.t5R4C16Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R4C5 {
            get {
                return this.t5R4C5Field;
            }
            set {
                this.t5R4C5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R4C5Specified {
            get {
                return this.t5R4C5FieldSpecified;
            }
            set {
                this.t5R4C5FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R4C10 {
            get {
                return this.t5R4C10Field;
            }
            set {
                this.t5R4C10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T5R4C20 {
            get {
                return this.t5R4C20Field;
            }
            set {
                this.t5R4C20Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T5R4C9 {
            get {
                return this.t5R4C9Field;
            }
            set {
                this.t5R4C9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T5R4C9Specified {
            get {
                return this.t5R4C9FieldSpecified;
            }
            set {
                this.t5R4C9FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T1R3C2 {
            get {
                return this.t1R3C2Field;
            }
            set {
                this.t1R3C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T1R3C2Specified {
            get {
                return this.t1R3C2FieldSpecified;
            }
            set {
                this.t1R3C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T1R5C2 {
            get {
                return this.t1R5C2Field;
            }
            set {
                this.t1R5C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T1R5C2Specified {
            get {
                return this.t1R5C2FieldSpecified;
            }
            set {
                this.t1R5C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal C1 {
            get {
                return this.c1Field;
            }
            set {
                this.c1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C1Specified {
            get {
                return this.c1FieldSpecified;
            }
            set {
                this.c1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal C2 {
            get {
                return this.c2Field;
            }
            set {
                this.c2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C2Specified {
            get {
                return this.c2FieldSpecified;
            }
            set {
                this.c2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal C3 {
            get {
                return this.c3Field;
            }
            set {
                this.c3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C3Specified {
            get {
                return this.c3FieldSpecified;
            }
            set {
                this.c3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal I1 {
            get {
                return this.i1Field;
            }
            set {
                this.i1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool I1Specified {
            get {
                return this.i1FieldSpecified;
            }
            set {
                this.i1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal I2 {
            get {
                return this.i2Field;
            }
            set {
                this.i2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool I2Specified {
            get {
                return this.i2FieldSpecified;
            }
            set {
                this.i2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal I3 {
            get {
                return this.i3Field;
            }
            set {
                this.i3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool I3Specified {
            get {
                return this.i3FieldSpecified;
            }
            set {
                this.i3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal NC {
            get {
                return this.ncField;
            }
            set {
                this.ncField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NCSpecified {
            get {
                return this.ncFieldSpecified;
            }
            set {
                this.ncFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal NC1 {
            get {
                return this.nC1Field;
            }
            set {
                this.nC1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NC1Specified {
            get {
                return this.nC1FieldSpecified;
            }
            set {
                this.nC1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal NC2 {
            get {
                return this.nC2Field;
            }
            set {
                this.nC2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NC2Specified {
            get {
                return this.nC2FieldSpecified;
            }
            set {
                this.nC2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal NC3 {
            get {
                return this.nC3Field;
            }
            set {
                this.nC3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NC3Specified {
            get {
                return this.nC3FieldSpecified;
            }
            set {
                this.nC3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal RATE_MIS {
            get {
                return this.rATE_MISField;
            }
            set {
                this.rATE_MISField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RATE_MISSpecified {
            get {
                return this.rATE_MISFieldSpecified;
            }
            set {
                this.rATE_MISFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RATE_DEC {
            get {
                return this.rATE_DECField;
            }
            set {
                this.rATE_DECField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime INC_DATE {
            get {
                return this.iNC_DATEField;
            }
            set {
                this.iNC_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INC_DATESpecified {
            get {
                return this.iNC_DATEFieldSpecified;
            }
            set {
                this.iNC_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RATE_INC {
            get {
                return this.rATE_INCField;
            }
            set {
                this.rATE_INCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R1C1 {
            get {
                return this.t7R1C1Field;
            }
            set {
                this.t7R1C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R1C1Specified {
            get {
                return this.t7R1C1FieldSpecified;
            }
            set {
                this.t7R1C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R3C1 {
            get {
                return this.t7R3C1Field;
            }
            set {
                this.t7R3C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R3C1Specified {
            get {
                return this.t7R3C1FieldSpecified;
            }
            set {
                this.t7R3C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R5C1 {
            get {
                return this.t7R5C1Field;
            }
            set {
                this.t7R5C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R5C1Specified {
            get {
                return this.t7R5C1FieldSpecified;
            }
            set {
                this.t7R5C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R6C1 {
            get {
                return this.t7R6C1Field;
            }
            set {
                this.t7R6C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R6C1Specified {
            get {
                return this.t7R6C1FieldSpecified;
            }
            set {
                this.t7R6C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R7C1 {
            get {
                return this.t7R7C1Field;
            }
            set {
                this.t7R7C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R7C1Specified {
            get {
                return this.t7R7C1FieldSpecified;
            }
            set {
                this.t7R7C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R9C1 {
            get {
                return this.t7R9C1Field;
            }
            set {
                this.t7R9C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R9C1Specified {
            get {
                return this.t7R9C1FieldSpecified;
            }
            set {
                this.t7R9C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R13C1 {
            get {
                return this.t7R13C1Field;
            }
            set {
                this.t7R13C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R13C1Specified {
            get {
                return this.t7R13C1FieldSpecified;
            }
            set {
                this.t7R13C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R11C1 {
            get {
                return this.t7R11C1Field;
            }
            set {
                this.t7R11C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R11C1Specified {
            get {
                return this.t7R11C1FieldSpecified;
            }
            set {
                this.t7R11C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R16C1 {
            get {
                return this.t7R16C1Field;
            }
            set {
                this.t7R16C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R16C1Specified {
            get {
                return this.t7R16C1FieldSpecified;
            }
            set {
                this.t7R16C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R17C61 {
            get {
                return this.t7R17C61Field;
            }
            set {
                this.t7R17C61Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R17C61Specified {
            get {
                return this.t7R17C61FieldSpecified;
            }
            set {
                this.t7R17C61FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R18C1 {
            get {
                return this.t7R18C1Field;
            }
            set {
                this.t7R18C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R18C1Specified {
            get {
                return this.t7R18C1FieldSpecified;
            }
            set {
                this.t7R18C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R19C1 {
            get {
                return this.t7R19C1Field;
            }
            set {
                this.t7R19C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R19C1Specified {
            get {
                return this.t7R19C1FieldSpecified;
            }
            set {
                this.t7R19C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R21C1 {
            get {
                return this.t7R21C1Field;
            }
            set {
                this.t7R21C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R21C1Specified {
            get {
                return this.t7R21C1FieldSpecified;
            }
            set {
                this.t7R21C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R23C1 {
            get {
                return this.t7R23C1Field;
            }
            set {
                this.t7R23C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R23C1Specified {
            get {
                return this.t7R23C1FieldSpecified;
            }
            set {
                this.t7R23C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R24C1 {
            get {
                return this.t7R24C1Field;
            }
            set {
                this.t7R24C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R24C1Specified {
            get {
                return this.t7R24C1FieldSpecified;
            }
            set {
                this.t7R24C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R25C1 {
            get {
                return this.t7R25C1Field;
            }
            set {
                this.t7R25C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R25C1Specified {
            get {
                return this.t7R25C1FieldSpecified;
            }
            set {
                this.t7R25C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R27C1 {
            get {
                return this.t7R27C1Field;
            }
            set {
                this.t7R27C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R27C1Specified {
            get {
                return this.t7R27C1FieldSpecified;
            }
            set {
                this.t7R27C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R29C1 {
            get {
                return this.t7R29C1Field;
            }
            set {
                this.t7R29C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R29C1Specified {
            get {
                return this.t7R29C1FieldSpecified;
            }
            set {
                this.t7R29C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R30C1 {
            get {
                return this.t7R30C1Field;
            }
            set {
                this.t7R30C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R30C1Specified {
            get {
                return this.t7R30C1FieldSpecified;
            }
            set {
                this.t7R30C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R31C1 {
            get {
                return this.t7R31C1Field;
            }
            set {
                this.t7R31C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R31C1Specified {
            get {
                return this.t7R31C1FieldSpecified;
            }
            set {
                this.t7R31C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R38C1 {
            get {
                return this.t7R38C1Field;
            }
            set {
                this.t7R38C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R38C1Specified {
            get {
                return this.t7R38C1FieldSpecified;
            }
            set {
                this.t7R38C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R34C1 {
            get {
                return this.t7R34C1Field;
            }
            set {
                this.t7R34C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R34C1Specified {
            get {
                return this.t7R34C1FieldSpecified;
            }
            set {
                this.t7R34C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T7R35C1 {
            get {
                return this.t7R35C1Field;
            }
            set {
                this.t7R35C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T7R35C1Specified {
            get {
                return this.t7R35C1FieldSpecified;
            }
            set {
                this.t7R35C1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R3C1 {
            get {
                return this.t6R3C1Field;
            }
            set {
                this.t6R3C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R3C2 {
            get {
                return this.t6R3C2Field;
            }
            set {
                this.t6R3C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R3C2Specified {
            get {
                return this.t6R3C2FieldSpecified;
            }
            set {
                this.t6R3C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R13C1 {
            get {
                return this.t6R13C1Field;
            }
            set {
                this.t6R13C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R13C2 {
            get {
                return this.t6R13C2Field;
            }
            set {
                this.t6R13C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R13C2Specified {
            get {
                return this.t6R13C2FieldSpecified;
            }
            set {
                this.t6R13C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R4C1 {
            get {
                return this.t6R4C1Field;
            }
            set {
                this.t6R4C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R4C2 {
            get {
                return this.t6R4C2Field;
            }
            set {
                this.t6R4C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R4C2Specified {
            get {
                return this.t6R4C2FieldSpecified;
            }
            set {
                this.t6R4C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R8C1 {
            get {
                return this.t6R8C1Field;
            }
            set {
                this.t6R8C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R8C2 {
            get {
                return this.t6R8C2Field;
            }
            set {
                this.t6R8C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R8C2Specified {
            get {
                return this.t6R8C2FieldSpecified;
            }
            set {
                this.t6R8C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R14C1 {
            get {
                return this.t6R14C1Field;
            }
            set {
                this.t6R14C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R14C2 {
            get {
                return this.t6R14C2Field;
            }
            set {
                this.t6R14C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R14C2Specified {
            get {
                return this.t6R14C2FieldSpecified;
            }
            set {
                this.t6R14C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R9C1 {
            get {
                return this.t6R9C1Field;
            }
            set {
                this.t6R9C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R9C2 {
            get {
                return this.t6R9C2Field;
            }
            set {
                this.t6R9C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R9C2Specified {
            get {
                return this.t6R9C2FieldSpecified;
            }
            set {
                this.t6R9C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R5C1 {
            get {
                return this.t6R5C1Field;
            }
            set {
                this.t6R5C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R5C2 {
            get {
                return this.t6R5C2Field;
            }
            set {
                this.t6R5C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R5C2Specified {
            get {
                return this.t6R5C2FieldSpecified;
            }
            set {
                this.t6R5C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T6R6C1 {
            get {
                return this.t6R6C1Field;
            }
            set {
                this.t6R6C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R6C2 {
            get {
                return this.t6R6C2Field;
            }
            set {
                this.t6R6C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R6C2Specified {
            get {
                return this.t6R6C2FieldSpecified;
            }
            set {
                this.t6R6C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal T6R10C2 {
            get {
                return this.t6R10C2Field;
            }
            set {
                this.t6R10C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool T6R10C2Specified {
            get {
                return this.t6R10C2FieldSpecified;
            }
            set {
                this.t6R10C2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string M1 {
            get {
                return this.m1Field;
            }
            set {
                this.m1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string M2 {
            get {
                return this.m2Field;
            }
            set {
                this.m2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string M3 {
            get {
                return this.m3Field;
            }
            set {
                this.m3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string M5 {
            get {
                return this.m5Field;
            }
            set {
                this.m5Field = value;
            }
        }
    }
}
