#pragma warning disable 1591

namespace LANBEREL.Pribevio.DocumentObjectMode.ELN {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public class ROWSET {
        
        private ROWSETROW[] rOWField;
        
        private string versionField;
        
        private string softwareField;
        
        private string version_softwareField;
        
        private string authorField;
        
        private string phoneField;
        
        private string emailField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ROW")]
        public ROWSETROW[] ROW {
            get {
                return this.rOWField;
            }
            set {
                this.rOWField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string software {
            get {
                return this.softwareField;
            }
            set {
                this.softwareField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string version_software {
            get {
                return this.version_softwareField;
            }
            set {
                this.version_softwareField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string author {
            get {
                return this.authorField;
            }
            set {
                this.authorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public class ROWSETROW {
        
        private string lN_CODEField;
        
        private string sNILSField;
        
        private string iNN_PERSONField;
        
        private string eMPLOYERField;
        
        private int eMPL_FLAGField;
        
        private string eMPL_REG_NOField;
        
        private string eMPL_PARENT_NOField;
        
        private string eMPL_REG_NO2Field;
        
        private string aPPROVE1Field;
        
        private string aPPROVE2Field;
        
        private double bASE_AVG_SALField;
        
        private bool bASE_AVG_SALFieldSpecified;
        
        private double bASE_AVG_DAILY_SALField;
        
        private bool bASE_AVG_DAILY_SALFieldSpecified;
        
        private System.Nullable<int> iNSUR_YYField;
        
        private System.Nullable<int> iNSUR_MMField;
        
        private System.Nullable<int> nOT_INSUR_YYField;
        
        private System.Nullable<int> nOT_INSUR_MMField;
        
        private string cALC_CONDITION1Field;
        
        private string cALC_CONDITION2Field;
        
        private string cALC_CONDITION3Field;
        
        private string cALC_CONDITION4Field;
        
        private System.Nullable<System.DateTime> fORM1_DTField;
        
        private System.Nullable<System.DateTime> rETURN_DATE_EMPLField;
        
        private System.Nullable<System.DateTime> dT1_LNField;
        
        private System.Nullable<System.DateTime> dT2_LNField;
        
        private double eMPL_PAYMENTField;
        
        private bool eMPL_PAYMENTFieldSpecified;
        
        private double pribeVio_PAYMENTField;
        
        private bool pribeVio_PAYMENTFieldSpecified;
        
        private double pAYMENTField;
        
        private bool pAYMENTFieldSpecified;
        
        private string cORRECTION_REASONField;
        
        private string cORRECTION_NOTEField;
        
        private string lN_HASHField;
        
        private string idField;
        
        /// <remarks/>
        public string LN_CODE {
            get {
                return this.lN_CODEField;
            }
            set {
                this.lN_CODEField = value;
            }
        }
        
        /// <remarks/>
        public string SNILS {
            get {
                return this.sNILSField;
            }
            set {
                this.sNILSField = value;
            }
        }
        
        /// <remarks/>
        public string INN_PERSON {
            get {
                return this.iNN_PERSONField;
            }
            set {
                this.iNN_PERSONField = value;
            }
        }
        
        /// <remarks/>
        public string EMPLOYER {
            get {
                return this.eMPLOYERField;
            }
            set {
                this.eMPLOYERField = value;
            }
        }
        
        /// <remarks/>
        public int EMPL_FLAG {
            get {
                return this.eMPL_FLAGField;
            }
            set {
                this.eMPL_FLAGField = value;
            }
        }
        
        /// <remarks/>
        public string EMPL_REG_NO {
            get {
                return this.eMPL_REG_NOField;
            }
            set {
                this.eMPL_REG_NOField = value;
            }
        }
        
        /// <remarks/>
        public string EMPL_PARENT_NO {
            get {
                return this.eMPL_PARENT_NOField;
            }
            set {
                this.eMPL_PARENT_NOField = value;
            }
        }
        
        /// <remarks/>
        public string EMPL_REG_NO2 {
            get {
                return this.eMPL_REG_NO2Field;
            }
            set {
                this.eMPL_REG_NO2Field = value;
            }
        }
        
        /// <remarks/>
        public string APPROVE1 {
            get {
                return this.aPPROVE1Field;
            }
            set {
                this.aPPROVE1Field = value;
            }
        }
        
        /// <remarks/>
        public string APPROVE2 {
            get {
                return this.aPPROVE2Field;
            }
            set {
                this.aPPROVE2Field = value;
            }
        }
        
        /// <remarks/>
        public double BASE_AVG_SAL {
            get {
                return this.bASE_AVG_SALField;
            }
            set {
                this.bASE_AVG_SALField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BASE_AVG_SALSpecified {
            get {
                return this.bASE_AVG_SALFieldSpecified;
            }
            set {
                this.bASE_AVG_SALFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double BASE_AVG_DAILY_SAL {
            get {
                return this.bASE_AVG_DAILY_SALField;
            }
            set {
                this.bASE_AVG_DAILY_SALField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BASE_AVG_DAILY_SALSpecified {
            get {
                return this.bASE_AVG_DAILY_SALFieldSpecified;
            }
            set {
                this.bASE_AVG_DAILY_SALFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> INSUR_YY {
            get {
                return this.iNSUR_YYField;
            }
            set {
                this.iNSUR_YYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> INSUR_MM {
            get {
                return this.iNSUR_MMField;
            }
            set {
                this.iNSUR_MMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> NOT_INSUR_YY {
            get {
                return this.nOT_INSUR_YYField;
            }
            set {
                this.nOT_INSUR_YYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> NOT_INSUR_MM {
            get {
                return this.nOT_INSUR_MMField;
            }
            set {
                this.nOT_INSUR_MMField = value;
            }
        }
        
        /// <remarks/>
        public string CALC_CONDITION1 {
            get {
                return this.cALC_CONDITION1Field;
            }
            set {
                this.cALC_CONDITION1Field = value;
            }
        }
        
        /// <remarks/>
        public string CALC_CONDITION2 {
            get {
                return this.cALC_CONDITION2Field;
            }
            set {
                this.cALC_CONDITION2Field = value;
            }
        }
        
        /// <remarks/>
        public string CALC_CONDITION3 {
            get {
                return this.cALC_CONDITION3Field;
            }
            set {
                this.cALC_CONDITION3Field = value;
            }
        }
        
        /// <remarks/>
        public string CALC_CONDITION4 {
            get {
                return this.cALC_CONDITION4Field;
            }
            set {
                this.cALC_CONDITION4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> FORM1_DT {
            get {
                return this.fORM1_DTField;
            }
            set {
                this.fORM1_DTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> RETURN_DATE_EMPL {
            get {
                return this.rETURN_DATE_EMPLField;
            }
            set {
                this.rETURN_DATE_EMPLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> DT1_LN {
            get {
                return this.dT1_LNField;
            }
            set {
                this.dT1_LNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> DT2_LN {
            get {
                return this.dT2_LNField;
            }
            set {
                this.dT2_LNField = value;
            }
        }
        
        /// <remarks/>
        public double EMPL_PAYMENT {
            get {
                return this.eMPL_PAYMENTField;
            }
            set {
                this.eMPL_PAYMENTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EMPL_PAYMENTSpecified {
            get {
                return this.eMPL_PAYMENTFieldSpecified;
            }
            set {
                this.eMPL_PAYMENTFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double PRIBEVIO_PAYMENT {
            get {
                return this.pribeVio_PAYMENTField;
            }
            set {
                this.pribeVio_PAYMENTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRIBEVIO_PAYMENTSpecified {
            get {
                return this.pribeVio_PAYMENTFieldSpecified;
            }
            set {
                this.pribeVio_PAYMENTFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double PAYMENT {
            get {
                return this.pAYMENTField;
            }
            set {
                this.pAYMENTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PAYMENTSpecified {
            get {
                return this.pAYMENTFieldSpecified;
            }
            set {
                this.pAYMENTFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string CORRECTION_REASON {
            get {
                return this.cORRECTION_REASONField;
            }
            set {
                this.cORRECTION_REASONField = value;
            }
        }
        
        /// <remarks/>
        public string CORRECTION_NOTE {
            get {
                return this.cORRECTION_NOTEField;
            }
            set {
                this.cORRECTION_NOTEField = value;
            }
        }
        
        /// <remarks/>
        public string LN_HASH {
            get {
                return this.lN_HASHField;
            }
            set {
                this.lN_HASHField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.x" +
            "sd")]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public class SendWSResult {
        
        private string rEQUEST_IDField;
        
        private int sTATUSField;
        
        private string mESSField;
        
        private INFO iNFOField;
        
        /// <remarks/>
        public string REQUEST_ID {
            get {
                return this.rEQUEST_IDField;
            }
            set {
                this.rEQUEST_IDField = value;
            }
        }
        
        /// <remarks/>
        public int STATUS {
            get {
                return this.sTATUSField;
            }
            set {
                this.sTATUSField = value;
            }
        }
        
        /// <remarks/>
        public string MESS {
            get {
                return this.mESSField;
            }
            set {
                this.mESSField = value;
            }
        }
        
        /// <remarks/>
        public INFO INFO {
            get {
                return this.iNFOField;
            }
            set {
                this.iNFOField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public class INFOROW {
        
        private string rOW_NOField;
        
        private string lN_CODEField;
        
        private string lN_HASHField;
        
        private string lN_STATEField;
        
        private int sTATUSField;
        
        private INFOROWERROR[] eRRORSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", IsNullable=true)]
        public string ROW_NO {
            get {
                return this.rOW_NOField;
            }
            set {
                this.rOW_NOField = value;
            }
        }
        
        /// <remarks/>
        public string LN_CODE {
            get {
                return this.lN_CODEField;
            }
            set {
                this.lN_CODEField = value;
            }
        }
        
        /// <remarks/>
        public string LN_HASH {
            get {
                return this.lN_HASHField;
            }
            set {
                this.lN_HASHField = value;
            }
        }
        
        /// <remarks/>
        public string LN_STATE {
            get {
                return this.lN_STATEField;
            }
            set {
                this.lN_STATEField = value;
            }
        }
        
        /// <remarks/>
        public int STATUS {
            get {
                return this.sTATUSField;
            }
            set {
                this.sTATUSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ERROR", IsNullable=false)]
        public INFOROWERROR[] ERRORS {
            get {
                return this.eRRORSField;
            }
            set {
                this.eRRORSField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public class INFO {
        
        private INFOROW[] rOWField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ROW")]
        public INFOROW[] ROW {
            get {
                return this.rOWField;
            }
            set {
                this.rOWField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public class INFOROWERROR {
    }
}

#pragma warning restore 1591
