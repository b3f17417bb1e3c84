namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипНачисленоУплачено2013
    {
        private ТипРасчетПоНачисленнымИуплаченным2013 всегоСначалаРасчетногоПериода2013Field;
        private ТипРасчетПоНачисленнымИуплаченным2013 последниеТриМесяца1с2013Field;
        private ТипРасчетПоНачисленнымИуплаченным2013 последниеТриМесяца2с2013Field;
        private ТипРасчетПоНачисленнымИуплаченным2013 последниеТриМесяца3с2013Field;
        private ТипРасчетПоНачисленнымИуплаченным2013 последниеТриМесяцаИтого2013Field;
        private bool всегоСначалаРасчетногоПериода2013FieldSpecified;
        private bool последниеТриМесяца1с2013FieldSpecified;
        private bool последниеТриМесяца2с2013FieldSpecified;
        private bool последниеТриМесяца3с2013FieldSpecified;
        private bool последниеТриМесяцаИтого2013FieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2013 ВсегоСначалаРасчетногоПериода2013
        {
            get { return всегоСначалаРасчетногоПериода2013Field; }
            set { всегоСначалаРасчетногоПериода2013Field = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2013 ПоследниеТриМесяца1с2013
        {
            get { return последниеТриМесяца1с2013Field; }
            set { последниеТриМесяца1с2013Field = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2013 ПоследниеТриМесяца2с2013
        {
            get { return последниеТриМесяца2с2013Field; }
            set { последниеТриМесяца2с2013Field = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2013 ПоследниеТриМесяца3с2013
        {
            get { return последниеТриМесяца3с2013Field; }
            set { последниеТриМесяца3с2013Field = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2013 ПоследниеТриМесяцаИтого2013
        {
            get { return последниеТриМесяцаИтого2013Field; }
            set { последниеТриМесяцаИтого2013Field = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсегоСначалаРасчетногоПериода2013Specified
        {
            get { return всегоСначалаРасчетногоПериода2013FieldSpecified; }
            set { всегоСначалаРасчетногоПериода2013FieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца1с2013Specified
        {
            get { return последниеТриМесяца1с2013FieldSpecified; }
            set { последниеТриМесяца1с2013FieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца2с2013Specified
        {
            get { return последниеТриМесяца2с2013FieldSpecified; }
            set { последниеТриМесяца2с2013FieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца3с2013Specified
        {
            get { return последниеТриМесяца3с2013FieldSpecified; }
            set { последниеТриМесяца3с2013FieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяцаИтого2013Specified
        {
            get { return последниеТриМесяцаИтого2013FieldSpecified; }
            set { последниеТриМесяцаИтого2013FieldSpecified = value; }
        }
    }
}
