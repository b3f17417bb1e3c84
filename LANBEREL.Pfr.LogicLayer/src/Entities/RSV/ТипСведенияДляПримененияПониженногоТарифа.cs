namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипСведенияДляПримененияПониженногоТарифа
    {

        private ulong количествоРаботниковИнвалидовField;

        private bool количествоРаботниковИнвалидовFieldSpecified;

        private ТипСведенияОработникеИнвалиде[] сведенияОработникеИнвалидеField;

        private ТипРасчетСумм итогоВыплатField;

        private bool сведенияОработникеИнвалидеFieldSpecified;

        private bool итогоВыплатFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоРаботниковИнвалидов
        {
            get
            {
                return this.количествоРаботниковИнвалидовField;
            }
            set
            {
                this.количествоРаботниковИнвалидовField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоРаботниковИнвалидовSpecified
        {
            get
            {
                return this.количествоРаботниковИнвалидовFieldSpecified;
            }
            set
            {
                this.количествоРаботниковИнвалидовFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведенияОработникеИнвалиде", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияОработникеИнвалиде[] СведенияОработникеИнвалиде
        {
            get
            {
                return this.сведенияОработникеИнвалидеField;
            }
            set
            {
                this.сведенияОработникеИнвалидеField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетСумм ИтогоВыплат
        {
            get
            {
                return this.итогоВыплатField;
            }
            set
            {
                this.итогоВыплатField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияОработникеИнвалидеSpecified
        {
            get
            {
                return this.сведенияОработникеИнвалидеFieldSpecified;
            }
            set
            {
                this.сведенияОработникеИнвалидеFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоВыплатSpecified
        {
            get
            {
                return this.итогоВыплатFieldSpecified;
            }
            set
            {
                this.итогоВыплатFieldSpecified = value;
            }
        }
    }
}
