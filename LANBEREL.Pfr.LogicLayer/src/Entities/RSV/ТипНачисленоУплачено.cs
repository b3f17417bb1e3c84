namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипНачисленоУплачено
    {
        private ТипРасчетПоНачисленнымИуплаченным всегоСначалаРасчетногоПериодаField;
        private ТипРасчетПоНачисленнымИуплаченным последниеТриМесяца1Field;
        private ТипРасчетПоНачисленнымИуплаченным последниеТриМесяца2Field;
        private ТипРасчетПоНачисленнымИуплаченным последниеТриМесяца3Field;
        private ТипРасчетПоНачисленнымИуплаченным последниеТриМесяцаИтогоField;
        private bool всегоСначалаРасчетногоПериодаFieldSpecified;
        private bool последниеТриМесяца1FieldSpecified;
        private bool последниеТриМесяца2FieldSpecified;
        private bool последниеТриМесяца3FieldSpecified;
        private bool последниеТриМесяцаИтогоFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным ВсегоСначалаРасчетногоПериода
        {
            get { return всегоСначалаРасчетногоПериодаField; }
            set { всегоСначалаРасчетногоПериодаField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным ПоследниеТриМесяца1
        {
            get { return последниеТриМесяца1Field; }
            set { последниеТриМесяца1Field = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным ПоследниеТриМесяца2
        {
            get { return последниеТриМесяца2Field; }
            set { последниеТриМесяца2Field = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным ПоследниеТриМесяца3
        {
            get { return последниеТриМесяца3Field; }
            set { последниеТриМесяца3Field = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным ПоследниеТриМесяцаИтого
        {
            get { return последниеТриМесяцаИтогоField; }
            set { последниеТриМесяцаИтогоField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсегоСначалаРасчетногоПериодаSpecified
        {
            get { return всегоСначалаРасчетногоПериодаFieldSpecified; }
            set { всегоСначалаРасчетногоПериодаFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца1Specified
        {
            get { return последниеТриМесяца1FieldSpecified; }
            set { последниеТриМесяца1FieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца2Specified
        {
            get { return последниеТриМесяца2FieldSpecified; }
            set { последниеТриМесяца2FieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца3Specified
        {
            get { return последниеТриМесяца3FieldSpecified; }
            set { последниеТриМесяца3FieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяцаИтогоSpecified
        {
            get { return последниеТриМесяцаИтогоFieldSpecified; }
            set { последниеТриМесяцаИтогоFieldSpecified = value; }
        }
    }
}
