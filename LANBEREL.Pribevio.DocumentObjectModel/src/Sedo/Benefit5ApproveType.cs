using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel.Sedo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    [XmlRootAttribute("benefit5Approve", Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01", IsNullable = false)]
    public partial class Benefit5ApproveType
    {
        public Benefit5ApproveTypeInsurerInfo insurerInfo { get; set; }

        public Benefit5ApproveTypeInsuredInfo insuredInfo { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit5ApproveTypeReceivePayment receivePayment { get; set; }

        public Benefit5ApproveTypeCalculationData calculationData { get; set; }

        public Benefit5ApproveTypeNotice notice { get; set; }

        public Benefit5ApproveTypeBaseDocuments baseDocuments { get; set; }

        public Benefit5ApproveTypeChildInfo childInfo { get; set; }

        public Benefit5ApproveTypeChildSer childSer { get; set; }

        public bool motherOut { get; set; }

        public Benefit5ApproveTypeOtherChild otherChild { get; set; }

        public Benefit5ApproveTypeRefNpay refNpay { get; set; }

        public Benefit5ApproveTypeWardInfo wardInfo { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeBaseDocuments
    {
        public string identifyDocument { get; set; }

        public string vacation { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeCalculationData
    {
        public int baseCalcDays { get; set; }

        [XmlArrayItemAttribute("calcCondition", IsNullable = false)]
        public Benefit5ApproveTypeCalculationDataCalcCondition[] calcConditionList { get; set; }

        public bool causeRadiation { get; set; }

        [XmlIgnoreAttribute()]
        public bool causeRadiationSpecified { get; set; }

        public Benefit5ApproveTypeCalculationDataExperience experience { get; set; }

        public Benefit5ApproveTypeCalculationDataKfReg kfReg { get; set; }

        public Benefit5ApproveTypeCalculationDataKfShortDays kfShortDays { get; set; }

        public Benefit5ApproveTypeCalculationDataYears years { get; set; }

        public int? liveCond { get; set; }

        public Benefit5ApproveTypeCalculationDataMultipart multipart { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeCalculationDataCalcCondition
    {
        public Benefit5ApproveTypeCalculationDataCalcCondition()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute()]
        public string Value { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeCalculationDataExperience
    {
        public Benefit5ApproveTypeCalculationDataExperienceInsurYY insurYY { get; set; }

        public Benefit5ApproveTypeCalculationDataExperienceInsurMM insurMM { get; set; }

        public Benefit5ApproveTypeCalculationDataExperienceNotInsurYY notInsurYY { get; set; }

        public Benefit5ApproveTypeCalculationDataExperienceNotInsurMM notInsurMM { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeCalculationDataExperienceInsurMM
    {
        public Benefit5ApproveTypeCalculationDataExperienceInsurMM()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute()]
        public int Value { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeCalculationDataExperienceInsurYY
    {
        public Benefit5ApproveTypeCalculationDataExperienceInsurYY()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute()]
        public int Value { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeCalculationDataExperienceNotInsurMM
    {
        public Benefit5ApproveTypeCalculationDataExperienceNotInsurMM()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute()]
        public int Value { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeCalculationDataExperienceNotInsurYY
    {
        public Benefit5ApproveTypeCalculationDataExperienceNotInsurYY()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute()]
        public int Value { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeCalculationDataKfReg
    {
        public Benefit5ApproveTypeCalculationDataKfReg()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute()]
        public decimal Value { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeCalculationDataKfShortDays
    {
        public Benefit5ApproveTypeCalculationDataKfShortDays()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute()]
        public decimal Value { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeCalculationDataMultipart
    {
        public decimal avgSal { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeCalculationDataYears
    {
        public bool changeYear { get; set; }

        [XmlIgnoreAttribute()]
        public bool changeYearSpecified { get; set; }

        [XmlElementAttribute("year")]
        public Benefit5ApproveTypeCalculationDataYearsYear[] year { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeCalculationDataYearsYear
    {
        public Benefit5ApproveTypeCalculationDataYearsYearCalc calc { get; set; }

        public Benefit5ApproveTypeCalculationDataYearsYearBaseSum baseSum { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeCalculationDataYearsYearBaseSum
    {
        public Benefit5ApproveTypeCalculationDataYearsYearBaseSum()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute()]
        public decimal Value { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeCalculationDataYearsYearCalc
    {
        public Benefit5ApproveTypeCalculationDataYearsYearCalc()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute()]
        public int Value { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeChildInfo
    {
        [XmlElement(DataType = "date")]
        public System.DateTime birthDate { get; set; }

        public FullName fullName { get; set; }

        public string snils { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeChildSer
    {
        public Benefit5ApproveTypeChildSer()
        {
            this.editable = true;
            this.required = true;
        }

        public string Value { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsuredInfo
    {
        public Benefit5ApproveTypeInsuredInfoCategory category { get; set; }

        public Benefit5ApproveTypeInsuredInfoSnils snils { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit5ApproveTypeInsuredInfoInn inn { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit5ApproveTypeInsuredInfoFullName fullName { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit5ApproveTypeInsuredInfoBirthDate birthDate { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit5ApproveTypeInsuredInfoGender gender { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit5ApproveTypeInsuredInfoTaxpayer taxpayer { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit5ApproveTypeInsuredInfoID id { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit5ApproveTypeInsuredInfoWorkContract workContract { get; set; }

        public Benefit5ApproveTypeInsuredInfoChildRelType childRelType { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsuredInfoBirthDate
    {
        public Benefit5ApproveTypeInsuredInfoBirthDate()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute(DataType = "date")]
        public System.DateTime Value { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsuredInfoCategory
    {
        public Benefit5ApproveTypeInsuredInfoCategory()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlText()]
        public InsuredCategoriesType Value { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsuredInfoChildRelType
    {
        public Benefit5ApproveTypeInsuredInfoChildRelType()
        {
            this.editable = true;
            this.required = true;
        }

        public string Value { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsuredInfoFullName : FullName
    {
        public Benefit5ApproveTypeInsuredInfoFullName()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsuredInfoGender
    {
        public Benefit5ApproveTypeInsuredInfoGender()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute()]
        public string Value { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsuredInfoID
    {
        public Benefit5ApproveTypeInsuredInfoID()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        public string type { get; set; }

        public string series { get; set; }

        public string num { get; set; }

        [XmlElementAttribute(DataType = "date")]
        public System.DateTime issueDate { get; set; }

        [XmlIgnoreAttribute()]
        public bool issueDateSpecified { get; set; }

        public string dept { get; set; }

        [XmlElementAttribute(DataType = "date")]
        public System.DateTime endDate { get; set; }

        [XmlIgnoreAttribute()]
        public bool endDateSpecified { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsuredInfoInn
    {
        public Benefit5ApproveTypeInsuredInfoInn()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute()]
        public string Value { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsuredInfoSnils
    {
        public Benefit5ApproveTypeInsuredInfoSnils()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute()]
        public string Value { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsuredInfoTaxpayer
    {
        public Benefit5ApproveTypeInsuredInfoTaxpayerTaxpayerStatus taxpayerStatus { get; set; }

        public Benefit5ApproveTypeInsuredInfoTaxpayerCountryCode countryCode { get; set; }

        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Items { get; set; }

        [XmlIgnoreAttribute()]
        public string[] ItemsElementName { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsuredInfoTaxpayerCountryCode
    {
        public Benefit5ApproveTypeInsuredInfoTaxpayerCountryCode()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlText()]
        public string Value { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsuredInfoTaxpayerTaxpayerStatus
    {
        public Benefit5ApproveTypeInsuredInfoTaxpayerTaxpayerStatus()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlText()]
        public string Value { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsuredInfoWorkContract
    {
        public Benefit5ApproveTypeInsuredInfoWorkContract()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlElementAttribute(DataType = "date")]
        public System.DateTime begin { get; set; }

        [XmlElementAttribute(DataType = "date")]
        public System.DateTime end { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsurerInfo
    {
        public Benefit5ApproveTypeInsurerInfoRegNum regNum { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit5ApproveTypeInsurerInfoPartTime partTime { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit5ApproveTypeInsurerInfoParentNo parentNo { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsurerInfoParentNo
    {
        public Benefit5ApproveTypeInsurerInfoParentNo()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute()]
        public string Value { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsurerInfoPartTime
    {
        public Benefit5ApproveTypeInsurerInfoPartTime()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlText()]
        public PartTimeType Value { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeInsurerInfoRegNum
    {
        public Benefit5ApproveTypeInsurerInfoRegNum()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlTextAttribute()]
        public string Value { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeNotice
    {
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeOtherChild
    {
        public bool otherChildFlagBirth { get; set; }

        public bool otherChildFlagDeath { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeReceivePayment
    {
        public Benefit5ApproveTypeReceivePayment()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Items { get; set; }

        [XmlIgnoreAttribute()]
        public string[] ItemsElementName { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeRefNpay
    {
        public Benefit5ApproveTypeRefNpayIssueDate issueDate { get; set; }

        public Benefit5ApproveTypeRefNpayNum num { get; set; }

        public Benefit5ApproveTypeRefNpayRefType refType { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeRefNpayIssueDate
    {
        public Benefit5ApproveTypeRefNpayIssueDate()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlText(DataType = "date")]
        public System.DateTime Value { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeRefNpayNum
    {
        public Benefit5ApproveTypeRefNpayNum()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlText()]
        public string Value { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeRefNpayRefType
    {
        public Benefit5ApproveTypeRefNpayRefType()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeWardInfo
    {
        public Benefit5ApproveTypeWardInfo()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        public Benefit5ApproveTypeWardInfoIssueDate issueDate { get; set; }

        public Benefit5ApproveTypeWardInfoNum num { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        public string type { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeWardInfoIssueDate
    {
        public Benefit5ApproveTypeWardInfoIssueDate()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlText(DataType = "date")]
        public System.DateTime Value { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
    public partial class Benefit5ApproveTypeWardInfoNum
    {
        public Benefit5ApproveTypeWardInfoNum()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlText()]
        public string Value { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }
    }
}
