namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипРасчетСумм
    {
        private decimal суммаВсегоСначалаРасчетногоПериодаField;
        private decimal суммаПоследние1месяцField;
        private decimal суммаПоследние2месяцField;
        private decimal суммаПоследние3месяцField;
        private bool суммаВсегоСначалаРасчетногоПериодаFieldSpecified;
        private bool суммаПоследние1месяцFieldSpecified;
        private bool суммаПоследние2месяцFieldSpecified;
        private bool суммаПоследние3месяцFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаВсегоСначалаРасчетногоПериода
        {
            get { return суммаВсегоСначалаРасчетногоПериодаField; }
            set { суммаВсегоСначалаРасчетногоПериодаField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаПоследние1месяц
        {
            get { return суммаПоследние1месяцField; }
            set { суммаПоследние1месяцField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаПоследние2месяц
        {
            get { return суммаПоследние2месяцField; }
            set { суммаПоследние2месяцField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаПоследние3месяц
        {
            get { return суммаПоследние3месяцField; }
            set { суммаПоследние3месяцField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВсегоСначалаРасчетногоПериодаSpecified
        {
            get { return суммаВсегоСначалаРасчетногоПериодаFieldSpecified; }
            set { суммаВсегоСначалаРасчетногоПериодаFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаПоследние1месяцSpecified
        {
            get { return суммаПоследние1месяцFieldSpecified; }
            set { суммаПоследние1месяцFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаПоследние2месяцSpecified
        {
            get { return суммаПоследние2месяцFieldSpecified; }
            set { суммаПоследние2месяцFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаПоследние3месяцSpecified
        {
            get { return суммаПоследние3месяцFieldSpecified; }
            set { суммаПоследние3месяцFieldSpecified = value; }
        }
    }
}
