namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипСведенияОработникеИнвалиде
    {

        private ulong номерППField;

        private ТипФИО фИОField;

        private string датаВыдачиСправкиField;

        private string датаОкончанияДействияField;

        private ТипРасчетСумм суммыВыплатИвознагражденийField;

        private bool номерППFieldSpecified;

        private bool фИОFieldSpecified;

        private bool датаВыдачиСправкиFieldSpecified;

        private bool датаОкончанияДействияFieldSpecified;

        private bool суммыВыплатИвознагражденийFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong НомерПП
        {
            get
            {
                return this.номерППField;
            }
            set
            {
                this.номерППField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипФИО ФИО
        {
            get
            {
                return this.фИОField;
            }
            set
            {
                this.фИОField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаВыдачиСправки
        {
            get
            {
                return this.датаВыдачиСправкиField;
            }
            set
            {
                this.датаВыдачиСправкиField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаОкончанияДействия
        {
            get
            {
                return this.датаОкончанияДействияField;
            }
            set
            {
                this.датаОкончанияДействияField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетСумм СуммыВыплатИвознаграждений
        {
            get
            {
                return this.суммыВыплатИвознагражденийField;
            }
            set
            {
                this.суммыВыплатИвознагражденийField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерППSpecified
        {
            get
            {
                return this.номерППFieldSpecified;
            }
            set
            {
                this.номерППFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ФИОSpecified
        {
            get
            {
                return this.фИОFieldSpecified;
            }
            set
            {
                this.фИОFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаВыдачиСправкиSpecified
        {
            get
            {
                return this.датаВыдачиСправкиFieldSpecified;
            }
            set
            {
                this.датаВыдачиСправкиFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаОкончанияДействияSpecified
        {
            get
            {
                return this.датаОкончанияДействияFieldSpecified;
            }
            set
            {
                this.датаОкончанияДействияFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммыВыплатИвознагражденийSpecified
        {
            get
            {
                return this.суммыВыплатИвознагражденийFieldSpecified;
            }
            set
            {
                this.суммыВыплатИвознагражденийFieldSpecified = value;
            }
        }
    }
}
