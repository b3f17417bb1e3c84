using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel.Sedo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeInsuredInfo
    {
        private Benefit1ApproveTypeInsuredInfoCategory categoryField;

        private Benefit1ApproveTypeInsuredInfoSnils snilsField;

        private Benefit1ApproveTypeInsuredInfoInn innField;

        private Benefit1ApproveTypeInsuredInfoFullName fullNameField;

        private Benefit1ApproveTypeInsuredInfoBirthDate birthDateField;

        private Benefit1ApproveTypeInsuredInfoGender genderField;

        private Benefit1ApproveTypeInsuredInfoTaxpayer taxpayerField;

        private Benefit1ApproveTypeInsuredInfoID idField;

        private Benefit1ApproveTypeInsuredInfoWorkContract workContractField;

        /// <summary>
        /// Категория ЗЛ
        /// </summary>
        public Benefit1ApproveTypeInsuredInfoCategory category
        {
            get
            {
                return this.categoryField;
            }
            set
            {
                this.categoryField = value;
            }
        }

        /// <summary>
        /// СНИЛС (!!! Тип из ФСС)
        /// </summary>
        public Benefit1ApproveTypeInsuredInfoSnils snils
        {
            get
            {
                return this.snilsField;
            }
            set
            {
                this.snilsField = value;
            }
        }

        /// <summary>
        /// ИНН
        /// 
        /// БЕЗ ИНН
        /// </summary>
        [XmlElementAttribute(IsNullable = true)]
        public Benefit1ApproveTypeInsuredInfoInn inn
        {
            get
            {
                return this.innField;
            }
            set
            {
                this.innField = value;
            }
        }

        /// <summary>
        /// ФИО застрахованного
        /// </summary>
        [XmlElementAttribute(IsNullable = true)]
        public Benefit1ApproveTypeInsuredInfoFullName fullName
        {
            get
            {
                return this.fullNameField;
            }
            set
            {
                this.fullNameField = value;
            }
        }

        /// <summary>
        /// Дата рождения
        /// 
        /// БЕЗ ДАТЫ РОЖДЕНИЯ
        /// </summary>
        [XmlElementAttribute(IsNullable = true)]
        public Benefit1ApproveTypeInsuredInfoBirthDate birthDate
        {
            get
            {
                return this.birthDateField;
            }
            set
            {
                this.birthDateField = value;
            }
        }

        /// <summary>
        /// Пол
        /// 
        /// БЕЗ ПОЛА
        /// </summary>
        [XmlElementAttribute(IsNullable = true)]
        public Benefit1ApproveTypeInsuredInfoGender gender
        {
            get
            {
                return this.genderField;
            }
            set
            {
                this.genderField = value;
            }
        }

        /// <summary>
        /// Гражданство
        /// 
        /// БЕЗ ГРАЖДАНСТВА
        /// </summary>
        [XmlElementAttribute(IsNullable = true)]
        public Benefit1ApproveTypeInsuredInfoTaxpayer taxpayer
        {
            get
            {
                return this.taxpayerField;
            }
            set
            {
                this.taxpayerField = value;
            }
        }

        /// <summary>
        /// Документ, удостоверяющий личность застрахованного.  
        /// 
        /// БЕЗ ПАСПОРТА
        /// </summary>
        [XmlElementAttribute(IsNullable = true)]
        public Benefit1ApproveTypeInsuredInfoID id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <summary>
        /// Сведения о трудовом договоре застрахованного
        /// 
        /// БЕЗ РАБОТЫ
        /// </summary>
        [XmlElementAttribute(IsNullable = true)]
        public Benefit1ApproveTypeInsuredInfoWorkContract workContract
        {
            get
            {
                return this.workContractField;
            }
            set
            {
                this.workContractField = value;
            }
        }
    }

    /// <summary>
    /// СНИЛС
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeInsuredInfoSnils
    {
        public Benefit1ApproveTypeInsuredInfoSnils()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlTextAttribute()]
        public string Value { get; set; }
    }

    /// <summary>
    /// ИНН
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeInsuredInfoInn
    {
        public Benefit1ApproveTypeInsuredInfoInn()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlTextAttribute()]
        public string Value { get; set; }
    }

    /// <summary>
    /// Пол
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeInsuredInfoGender
    {
        public Benefit1ApproveTypeInsuredInfoGender()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlTextAttribute()]
        public string Value { get; set; }
    }

    /// <summary>
    /// Гражданство: элементы выбора переносятся как есть
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeInsuredInfoTaxpayer
    {
        public Benefit1ApproveTypeInsuredInfoTaxpayer()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        public string taxpayerStatus { get; set; }

        /// <remarks/>
        public string countryCode { get; set; }

        /// <remarks/>
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Items { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public string[] ItemsElementName { get; set; }
    }

    /// <summary>
    /// Документ, удостоверяющий личность
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeInsuredInfoID
    {
        public Benefit1ApproveTypeInsuredInfoID()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        public string type { get; set; }

        /// <remarks/>
        public string series { get; set; }

        /// <remarks/>
        public string num { get; set; }

        /// <remarks/>
        [XmlElementAttribute(DataType = "date")]
        public System.DateTime issueDate { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool issueDateSpecified { get; set; }

        /// <remarks/>
        public string dept { get; set; }

        /// <remarks/>
        [XmlElementAttribute(DataType = "date")]
        public System.DateTime endDate { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool endDateSpecified { get; set; }
    }

    /// <summary>
    /// Трудовой договор
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeInsuredInfoWorkContract
    {
        public Benefit1ApproveTypeInsuredInfoWorkContract()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlElementAttribute(DataType = "date")]
        public System.DateTime begin { get; set; }

        /// <remarks/>
        [XmlElementAttribute(DataType = "date")]
        public System.DateTime end { get; set; }
    }
}
