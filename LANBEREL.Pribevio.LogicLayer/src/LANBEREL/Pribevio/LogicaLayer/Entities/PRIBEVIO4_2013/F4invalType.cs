using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2013
{
    [SerializableAttribute()]
    [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class F4invalType
    {
        private string lNAMEField;
        private string fNAMEField;
        private string mNAMEField;
        private System.DateTime mSEDATEField;
        private System.DateTime mSEDATEFField;
        private bool mSEDATEFFieldSpecified;
        private decimal sField;
        private bool sFieldSpecified;
        private decimal s1Field;
        private bool s1FieldSpecified;
        private decimal s2Field;
        private bool s2FieldSpecified;
        private decimal s3Field;
        private bool s3FieldSpecified;
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string LNAME { get { return this.lNAMEField; } set { this.lNAMEField = value; } }
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string FNAME { get { return this.fNAMEField; } set { this.fNAMEField = value; } }
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string MNAME { get { return this.mNAMEField; } set { this.mNAMEField = value; } }
        /// <remarks/>
        [XmlAttributeAttribute(DataType = "date")]
        public System.DateTime MSEDATE { get { return this.mSEDATEField; } set { this.mSEDATEField = value; } }
        /// <remarks/>
        [XmlAttributeAttribute(DataType = "date")]
        public System.DateTime MSEDATEF { get { return this.mSEDATEFField; } set { this.mSEDATEFField = value; } }
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool MSEDATEFSpecified { get { return this.mSEDATEFFieldSpecified; } set { this.mSEDATEFFieldSpecified = value; } }
        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal S { get { return this.sField; } set { this.sField = value; } }
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool SSpecified { get { return this.sFieldSpecified; } set { this.sFieldSpecified = value; } }
        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal S1 { get { return this.s1Field; } set { this.s1Field = value; } }
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool S1Specified { get { return this.s1FieldSpecified; } set { this.s1FieldSpecified = value; } }
        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal S2 { get { return this.s2Field; } set { this.s2Field = value; } }
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool S2Specified { get { return this.s2FieldSpecified; } set { this.s2FieldSpecified = value; } }
        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal S3 { get { return this.s3Field; } set { this.s3Field = value; } }
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool S3Specified { get { return this.s3FieldSpecified; } set { this.s3FieldSpecified = value; } }
    }
}
