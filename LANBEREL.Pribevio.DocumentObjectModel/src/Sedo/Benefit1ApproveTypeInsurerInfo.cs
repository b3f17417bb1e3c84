using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel.Sedo
{
    /// <summary>
    /// Сведения о страхователе
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeInsurerInfo
    {
        private Benefit1ApproveTypeInsurerInfoRegNum regNumField;

        private Benefit1ApproveTypeInsurerInfoPartTime partTimeField;

        private Benefit1ApproveTypeInsurerInfoParentNo parentNoField;

        /// <remarks/>
        public Benefit1ApproveTypeInsurerInfoRegNum regNum
        {
            get
            {
                return this.regNumField;
            }
            set
            {
                this.regNumField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(IsNullable = true)]
        public Benefit1ApproveTypeInsurerInfoPartTime partTime
        {
            get
            {
                return this.partTimeField;
            }
            set
            {
                this.partTimeField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(IsNullable = true)]
        public Benefit1ApproveTypeInsurerInfoParentNo parentNo
        {
            get
            {
                return this.parentNoField;
            }
            set
            {
                this.parentNoField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeInsurerInfoPartTime
    {
        private bool editableField;

        private bool editableFieldSpecified;

        private bool requiredField;

        private bool requiredFieldSpecified;

        private PartTimeType valueField;

        /// <summary>
        /// ** Поле * * ПАРАМЕТР РЕДАКТИРУЕМОСТИ В ВЕБ-СЕРВИСЕ РАЙВМРЕССТРА (TRUE) ** Поле * * ПАРАМЕТР ОБЯЗАТЕЛЬНОСТИ ЗАПОЛНЕНИЯ В ВЕБ-СЕРВИСЕ РАЙВМРЕССТРА
        /// </summary>
        public Benefit1ApproveTypeInsurerInfoPartTime()
        {
            this.editableField = true;
            this.requiredField = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable
        {
            get
            {
                return this.editableField;
            }
            set
            {
                this.editableField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified
        {
            get
            {
                return this.editableFieldSpecified;
            }
            set
            {
                this.editableFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required
        {
            get
            {
                return this.requiredField;
            }
            set
            {
                this.requiredField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified
        {
            get
            {
                return this.requiredFieldSpecified;
            }
            set
            {
                this.requiredFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlText()]
        public PartTimeType Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <summary>
    /// Регистрационный номер страхователя
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeInsurerInfoRegNum
    {
        public Benefit1ApproveTypeInsurerInfoRegNum()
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
    /// Код подчиненности
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeInsurerInfoParentNo
    {
        public Benefit1ApproveTypeInsurerInfoParentNo()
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
    /// Вид работы (значения в программе не используются)
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
    public enum PartTimeType
    {
    }
}
