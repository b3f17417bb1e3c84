using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel.Sedo
{
    /// <summary>
    /// Категория ЗЛ
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeInsuredInfoCategory
    {
        private bool editableField;

        private bool editableFieldSpecified;

        private bool requiredField;

        private bool requiredFieldSpecified;

        private InsuredCategoriesType valueField;

        /// <summary>
        /// ** Поле * * ПАРАМЕТР РЕДАКТИРУЕМОСТИ В ВЕБ-СЕРВИСЕ РАЙВМРЕССТРА (TRUE) ** Поле * * ПАРАМЕТР ОБЯЗАТЕЛЬНОСТИ ЗАПОЛНЕНИЯ В ВЕБ-СЕРВИСЕ РАЙВМРЕССТРА
        /// </summary>
        public Benefit1ApproveTypeInsuredInfoCategory()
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
        public InsuredCategoriesType Value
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
    /// Категория застрахованного (значения в программе не используются)
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
    public enum InsuredCategoriesType
    {
    }
}
