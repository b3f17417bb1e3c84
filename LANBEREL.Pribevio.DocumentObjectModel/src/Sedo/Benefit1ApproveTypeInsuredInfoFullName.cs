using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel.Sedo
{
    /// <summary>
    /// ФИО застрахованного
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeInsuredInfoFullName : FullName
    {
        private bool editableField;

        private bool editableFieldSpecified;

        private bool requiredField;

        private bool requiredFieldSpecified;

        /// <summary>
        /// ** Поле * * ПАРАМЕТР РЕДАКТИРУЕМОСТИ В ВЕБ-СЕРВИСЕ РАЙВМРЕССТРА (TRUE) ** Поле * * ПАРАМЕТР ОБЯЗАТЕЛЬНОСТИ ЗАПОЛНЕНИЯ В ВЕБ-СЕРВИСЕ РАЙВМРЕССТРА
        /// </summary>
        public Benefit1ApproveTypeInsuredInfoFullName()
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
    }

    /// <summary>
    /// ФИО
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
    public partial class FullName
    {
        /// <remarks/>
        public string lastName { get; set; }

        /// <remarks/>
        public string firstName { get; set; }

        /// <remarks/>
        public string middleName { get; set; }
    }
}
