using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel.Sedo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    [XmlRootAttribute("benefit2Approve", Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01", IsNullable = false)]
    public partial class Benefit2ApproveType
    {
        public Benefit2ApproveTypeElnInfo elnInfo { get; set; }

        public Benefit2ApproveTypeInsurerInfo insurerInfo { get; set; }

        public Benefit2ApproveTypeInsuredInfo insuredInfo { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit2ApproveTypeReceivePayment receivePayment { get; set; }

        public Benefit2ApproveTypeCalculationData calculationData { get; set; }

        public Benefit2ApproveTypeNotice notice { get; set; }

        public Benefit2ApproveTypeVacation vacation { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeCalculationData
    {
        public int baseCalcDays { get; set; }

        [XmlArrayItemAttribute("calcCondition", IsNullable = false)]
        public Benefit2ApproveTypeCalculationDataCalcCondition[] calcConditionList { get; set; }

        public bool causeRadiation { get; set; }

        [XmlIgnoreAttribute()]
        public bool causeRadiationSpecified { get; set; }

        public Benefit2ApproveTypeCalculationDataExperience experience { get; set; }

        public Benefit2ApproveTypeCalculationDataKfReg kfReg { get; set; }

        public Benefit2ApproveTypeCalculationDataKfShortDays kfShortDays { get; set; }

        public Benefit2ApproveTypeCalculationDataYears years { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeCalculationDataCalcCondition
    {
        public Benefit2ApproveTypeCalculationDataCalcCondition()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeCalculationDataExperience
    {
        public Benefit2ApproveTypeCalculationDataExperience()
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

        public Benefit2ApproveTypeCalculationDataExperienceInsurYY insurYY { get; set; }

        public Benefit2ApproveTypeCalculationDataExperienceInsurMM insurMM { get; set; }

        public Benefit2ApproveTypeCalculationDataExperienceNotInsurYY notInsurYY { get; set; }

        public Benefit2ApproveTypeCalculationDataExperienceNotInsurMM notInsurMM { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeCalculationDataExperienceInsurMM
    {
        public Benefit2ApproveTypeCalculationDataExperienceInsurMM()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeCalculationDataExperienceInsurYY
    {
        public Benefit2ApproveTypeCalculationDataExperienceInsurYY()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeCalculationDataExperienceNotInsurMM
    {
        public Benefit2ApproveTypeCalculationDataExperienceNotInsurMM()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeCalculationDataExperienceNotInsurYY
    {
        public Benefit2ApproveTypeCalculationDataExperienceNotInsurYY()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeCalculationDataKfReg
    {
        public Benefit2ApproveTypeCalculationDataKfReg()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeCalculationDataKfShortDays
    {
        public Benefit2ApproveTypeCalculationDataKfShortDays()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeCalculationDataYears
    {
        public bool changeYear { get; set; }

        [XmlIgnoreAttribute()]
        public bool changeYearSpecified { get; set; }

        [XmlElementAttribute("year")]
        public Benefit2ApproveTypeCalculationDataYearsYear[] year { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeCalculationDataYearsYear
    {
        public Benefit2ApproveTypeCalculationDataYearsYearCalc calc { get; set; }

        public Benefit2ApproveTypeCalculationDataYearsYearBaseSum baseSum { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeCalculationDataYearsYearBaseSum
    {
        public Benefit2ApproveTypeCalculationDataYearsYearBaseSum()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeCalculationDataYearsYearCalc
    {
        public Benefit2ApproveTypeCalculationDataYearsYearCalc()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeElnInfo
    {
        public Benefit2ApproveTypeElnInfo()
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

        public Benefit2ApproveTypeElnInfoCode code { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeElnInfoCode
    {
        public Benefit2ApproveTypeElnInfoCode()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeInsuredInfo
    {
        public Benefit2ApproveTypeInsuredInfoCategory category { get; set; }

        public Benefit2ApproveTypeInsuredInfoSnils snils { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit2ApproveTypeInsuredInfoInn inn { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit2ApproveTypeInsuredInfoFullName fullName { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit2ApproveTypeInsuredInfoBirthDate birthDate { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit2ApproveTypeInsuredInfoGender gender { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit2ApproveTypeInsuredInfoTaxpayer taxpayer { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit2ApproveTypeInsuredInfoID id { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeInsuredInfoBirthDate
    {
        public Benefit2ApproveTypeInsuredInfoBirthDate()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeInsuredInfoCategory
    {
        public Benefit2ApproveTypeInsuredInfoCategory()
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
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeInsuredInfoFullName : FullName
    {
        public Benefit2ApproveTypeInsuredInfoFullName()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeInsuredInfoGender
    {
        public Benefit2ApproveTypeInsuredInfoGender()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeInsuredInfoID
    {
        public Benefit2ApproveTypeInsuredInfoID()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeInsuredInfoInn
    {
        public Benefit2ApproveTypeInsuredInfoInn()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeInsuredInfoSnils
    {
        public Benefit2ApproveTypeInsuredInfoSnils()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeInsuredInfoTaxpayer
    {
        public Benefit2ApproveTypeInsuredInfoTaxpayer()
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

        public string taxpayerStatus { get; set; }

        public string countryCode { get; set; }

        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Items { get; set; }

        [XmlIgnoreAttribute()]
        public string[] ItemsElementName { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeInsurerInfo
    {
        public Benefit2ApproveTypeInsurerInfoRegNum regNum { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit2ApproveTypeInsurerInfoPartTime partTime { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit2ApproveTypeInsurerInfoParentNo parentNo { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeInsurerInfoParentNo
    {
        public Benefit2ApproveTypeInsurerInfoParentNo()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeInsurerInfoPartTime
    {
        public Benefit2ApproveTypeInsurerInfoPartTime()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeInsurerInfoRegNum
    {
        public Benefit2ApproveTypeInsurerInfoRegNum()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeNotice
    {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeReceivePayment
    {
        public Benefit2ApproveTypeReceivePayment()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
    public partial class Benefit2ApproveTypeVacation
    {
        public Benefit2ApproveTypeVacation()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlElement(DataType = "date")]
        public System.DateTime beginDate { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlElement(DataType = "date")]
        public System.DateTime endDate { get; set; }

        [XmlElement(DataType = "date")]
        public System.DateTime issueDate { get; set; }

        public string num { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }
    }
}
