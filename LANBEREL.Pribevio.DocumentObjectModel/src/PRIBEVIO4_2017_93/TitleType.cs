namespace LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_2017_93 {
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ComponentModel;
    using System;
    
    
    /// <summary>
    /// Титульный лист расчетной ведомости
    /// </summary>
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://fz122.pribevio.ru")]
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public class TitleType {
        
        private string rEG_NUMField;
        
        private string kPS_NUMField;
        
        private string yEAR_NUMField;
        
        private TitleTypeQUART_NUM qUART_NUMField;
        
        private string numCorrField;
        
        private string numDotField;
        
        private TitleTypeLIKV lIKVField;
        
        private bool lIKVFieldSpecified;
        
        private string nAMEField;
        
        private string iNNField;
        
        private string kPPField;
        
        private string oGRNField;
        
        private string pHONEField;
        
        private string cADDRField;
        
        private string eMAILField;
        
        private string oKVEDField;
        
        private string t1R1C2Field;
        
        private string t1R4C2Field;
        
        private string t1R6C2Field;
        
        private TitleTypeUpoln upolnField;
        
        private bool upolnFieldSpecified;
        
        private string cEOField;
        
        private System.DateTime cRE_DATEField;
        
        private bool cRE_DATEFieldSpecified;
        
        private string upolnDocField;

        public TitleType()
        {
            this.numDotField = "0";
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string REG_NUM {
            get {
                return this.rEG_NUMField;
            }
            set {
                this.rEG_NUMField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string KPS_NUM {
            get {
                return this.kPS_NUMField;
            }
            set {
                this.kPS_NUMField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="gYear")]
        public string YEAR_NUM {
            get {
                return this.yEAR_NUMField;
            }
            set {
                this.yEAR_NUMField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public TitleTypeQUART_NUM QUART_NUM {
            get {
                return this.qUART_NUMField;
            }
            set {
                this.qUART_NUMField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string NumCorr {
            get {
                return this.numCorrField;
            }
            set {
                this.numCorrField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        [DefaultValueAttribute("0")]
        public string NumDot {
            get {
                return this.numDotField;
            }
            set {
                this.numDotField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public TitleTypeLIKV LIKV {
            get {
                return this.lIKVField;
            }
            set {
                this.lIKVField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool LIKVSpecified {
            get {
                return this.lIKVFieldSpecified;
            }
            set {
                this.lIKVFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string NAME {
            get {
                return this.nAMEField;
            }
            set {
                this.nAMEField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string INN {
            get {
                return this.iNNField;
            }
            set {
                this.iNNField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string KPP {
            get {
                return this.kPPField;
            }
            set {
                this.kPPField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string OGRN {
            get {
                return this.oGRNField;
            }
            set {
                this.oGRNField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string PHONE {
            get {
                return this.pHONEField;
            }
            set {
                this.pHONEField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string CADDR {
            get {
                return this.cADDRField;
            }
            set {
                this.cADDRField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string EMAIL {
            get {
                return this.eMAILField;
            }
            set {
                this.eMAILField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string OKVED {
            get {
                return this.oKVEDField;
            }
            set {
                this.oKVEDField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string T1R1C2 {
            get {
                return this.t1R1C2Field;
            }
            set {
                this.t1R1C2Field = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string T1R4C2 {
            get {
                return this.t1R4C2Field;
            }
            set {
                this.t1R4C2Field = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string T1R6C2 {
            get {
                return this.t1R6C2Field;
            }
            set {
                this.t1R6C2Field = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public TitleTypeUpoln Upoln {
            get {
                return this.upolnField;
            }
            set {
                this.upolnField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool UpolnSpecified {
            get {
                return this.upolnFieldSpecified;
            }
            set {
                this.upolnFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string CEO {
            get {
                return this.cEOField;
            }
            set {
                this.cEOField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="date")]
        public System.DateTime CRE_DATE {
            get {
                return this.cRE_DATEField;
            }
            set {
                this.cRE_DATEField = value;
            }
        }
        
        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool CRE_DATESpecified {
            get {
                return this.cRE_DATEFieldSpecified;
            }
            set {
                this.cRE_DATEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string UpolnDoc {
            get {
                return this.upolnDocField;
            }
            set {
                this.upolnDocField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fz122.pribevio.ru")]
    public enum TitleTypeQUART_NUM {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("9")]
        Item9,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("12")]
        Item12,
    }


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fz122.pribevio.ru")]
    public enum TitleTypeLIKV {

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
    public enum TitleTypeUpoln {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
    }
}
