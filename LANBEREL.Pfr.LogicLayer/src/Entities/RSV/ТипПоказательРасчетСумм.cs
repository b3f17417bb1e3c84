namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипПоказательРасчетСумм
    {
        private string кодСтрокиField;
        private ТипРасчетСумм расчетСуммField;
        private bool кодСтрокиFieldSpecified;
        private bool расчетСуммFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string КодСтроки
        {
            get { return кодСтрокиField; }
            set { кодСтрокиField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетСумм РасчетСумм
        {
            get { return расчетСуммField; }
            set { расчетСуммField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified
        {
            get { return кодСтрокиFieldSpecified; }
            set { кодСтрокиFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасчетСуммSpecified
        {
            get { return расчетСуммFieldSpecified; }
            set { расчетСуммFieldSpecified = value; }
        }
    }
}
