namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипНачисленоУплачено2012
    {
        private ТипРасчетПоНачисленнымИуплаченным2012 всегоСначалаРасчетногоПериода2012Field;
        private ТипРасчетПоНачисленнымИуплаченным2012 последниеТриМесяца1с2012Field;
        private ТипРасчетПоНачисленнымИуплаченным2012 последниеТриМесяца2с2012Field;
        private ТипРасчетПоНачисленнымИуплаченным2012 последниеТриМесяца3с2012Field;
        private ТипРасчетПоНачисленнымИуплаченным2012 последниеТриМесяцаИтого2012Field;
        private bool всегоСначалаРасчетногоПериода2012FieldSpecified;
        private bool последниеТриМесяца1с2012FieldSpecified;
        private bool последниеТриМесяца2с2012FieldSpecified;
        private bool последниеТриМесяца3с2012FieldSpecified;
        private bool последниеТриМесяцаИтого2012FieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2012 ВсегоСначалаРасчетногоПериода2012
        {
            get { return всегоСначалаРасчетногоПериода2012Field; }
            set { всегоСначалаРасчетногоПериода2012Field = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2012 ПоследниеТриМесяца1с2012
        {
            get { return последниеТриМесяца1с2012Field; }
            set { последниеТриМесяца1с2012Field = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2012 ПоследниеТриМесяца2с2012
        {
            get { return последниеТриМесяца2с2012Field; }
            set { последниеТриМесяца2с2012Field = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2012 ПоследниеТриМесяца3с2012
        {
            get { return последниеТриМесяца3с2012Field; }
            set { последниеТриМесяца3с2012Field = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2012 ПоследниеТриМесяцаИтого2012
        {
            get { return последниеТриМесяцаИтого2012Field; }
            set { последниеТриМесяцаИтого2012Field = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсегоСначалаРасчетногоПериода2012Specified
        {
            get { return всегоСначалаРасчетногоПериода2012FieldSpecified; }
            set { всегоСначалаРасчетногоПериода2012FieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца1с2012Specified
        {
            get { return последниеТриМесяца1с2012FieldSpecified; }
            set { последниеТриМесяца1с2012FieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца2с2012Specified
        {
            get { return последниеТриМесяца2с2012FieldSpecified; }
            set { последниеТриМесяца2с2012FieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца3с2012Specified
        {
            get { return последниеТриМесяца3с2012FieldSpecified; }
            set { последниеТриМесяца3с2012FieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяцаИтого2012Specified
        {
            get { return последниеТриМесяцаИтого2012FieldSpecified; }
            set { последниеТриМесяцаИтого2012FieldSpecified = value; }
        }
    }
}
