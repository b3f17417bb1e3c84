using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel.Sedo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    [XmlRootAttribute("benefit4Approve", Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01", IsNullable = false)]
    public partial class Benefit4ApproveType
    {
        public Benefit4ApproveTypeInsurerInfo insurerInfo { get; set; }

        public Benefit4ApproveTypeInsuredInfo insuredInfo { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit4ApproveTypeReceivePayment receivePayment { get; set; }

        public Benefit4ApproveTypeCalculationData calculationData { get; set; }

        public Benefit4ApproveTypeNotice notice { get; set; }

        public object Item { get; set; }

        public Benefit4ApproveTypeBirthInfo birthInfo { get; set; }

        public Benefit4ApproveTypeRefFamilyInfo refFamilyInfo { get; set; }

        public Benefit4ApproveTypeWardInfo wardInfo { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeBirthInfo
    {
        public Benefit4ApproveTypeBirthInfo()
        {
            this.editable = true;
            this.required = true;
        }

        public object Item { get; set; }

        [XmlElement(DataType = "date")]
        public System.DateTime birthDate { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        public FullName fullName { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        public string snils { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeCalculationData
    {
        public Benefit4ApproveTypeCalculationDataKfReg kfReg { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeCalculationDataKfReg
    {
        public Benefit4ApproveTypeCalculationDataKfReg()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsuredInfo
    {
        public Benefit4ApproveTypeInsuredInfoCategory category { get; set; }

        public Benefit4ApproveTypeInsuredInfoSnils snils { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit4ApproveTypeInsuredInfoInn inn { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit4ApproveTypeInsuredInfoFullName fullName { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit4ApproveTypeInsuredInfoBirthDate birthDate { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit4ApproveTypeInsuredInfoGender gender { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit4ApproveTypeInsuredInfoTaxpayer taxpayer { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit4ApproveTypeInsuredInfoID id { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit4ApproveTypeInsuredInfoWorkContract workContract { get; set; }

        public Benefit4ApproveTypeInsuredInfoChildRelType childRelType { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsuredInfoBirthDate
    {
        public Benefit4ApproveTypeInsuredInfoBirthDate()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsuredInfoCategory
    {
        public Benefit4ApproveTypeInsuredInfoCategory()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsuredInfoChildRelType
    {
        public Benefit4ApproveTypeInsuredInfoChildRelType()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsuredInfoFullName : FullName
    {
        public Benefit4ApproveTypeInsuredInfoFullName()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsuredInfoGender
    {
        public Benefit4ApproveTypeInsuredInfoGender()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsuredInfoID
    {
        public Benefit4ApproveTypeInsuredInfoID()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsuredInfoInn
    {
        public Benefit4ApproveTypeInsuredInfoInn()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsuredInfoSnils
    {
        public Benefit4ApproveTypeInsuredInfoSnils()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsuredInfoTaxpayer
    {
        public Benefit4ApproveTypeInsuredInfoTaxpayer()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsuredInfoWorkContract
    {
        public Benefit4ApproveTypeInsuredInfoWorkContract()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsurerInfo
    {
        public Benefit4ApproveTypeInsurerInfoRegNum regNum { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit4ApproveTypeInsurerInfoPartTime partTime { get; set; }

        [XmlElementAttribute(IsNullable = true)]
        public Benefit4ApproveTypeInsurerInfoParentNo parentNo { get; set; }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsurerInfoParentNo
    {
        public Benefit4ApproveTypeInsurerInfoParentNo()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsurerInfoPartTime
    {
        public Benefit4ApproveTypeInsurerInfoPartTime()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeInsurerInfoRegNum
    {
        public Benefit4ApproveTypeInsurerInfoRegNum()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeNotice
    {
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeReceivePayment
    {
        public Benefit4ApproveTypeReceivePayment()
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
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeRefFamilyInfo
    {
        [XmlElement(DataType = "date")]
        public System.DateTime issueDate { get; set; }

        public string num { get; set; }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
    public partial class Benefit4ApproveTypeWardInfo
    {
        public Benefit4ApproveTypeWardInfo()
        {
            this.editable = true;
            this.required = true;
        }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        [XmlElement(DataType = "date")]
        public System.DateTime issueDate { get; set; }

        public string num { get; set; }

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        public string type { get; set; }
    }
}
