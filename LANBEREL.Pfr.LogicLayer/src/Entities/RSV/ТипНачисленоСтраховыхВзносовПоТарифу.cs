namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = true)]
    public class ТипНачисленоСтраховыхВзносовПоТарифу
    {
        private ТипПоказательРасчетСумм начисленоНаОПСстраховаяField;
        private ТипПоказательРасчетСумм начисленоНаОПСнакопительнаяField;
        private ТипПоказательРасчетСумм начисленоФФОМСField;
        private ТипПоказательРасчетСумм начисленоТФОМСField;
        private bool начисленоНаОПСстраховаяFieldSpecified;
        private bool начисленоНаОПСнакопительнаяFieldSpecified;
        private bool начисленоФФОМСFieldSpecified;
        private bool начисленоТФОМСFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НачисленоНаОПСстраховая
        {
            get { return начисленоНаОПСстраховаяField; }
            set { начисленоНаОПСстраховаяField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НачисленоНаОПСнакопительная
        {
            get { return начисленоНаОПСнакопительнаяField; }
            set { начисленоНаОПСнакопительнаяField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НачисленоФФОМС
        {
            get { return начисленоФФОМСField; }
            set { начисленоФФОМСField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НачисленоТФОМС
        {
            get { return начисленоТФОМСField; }
            set { начисленоТФОМСField = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоНаОПСстраховаяSpecified
        {
            get { return начисленоНаОПСстраховаяFieldSpecified; }
            set { начисленоНаОПСстраховаяFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоНаОПСнакопительнаяSpecified
        {
            get { return начисленоНаОПСнакопительнаяFieldSpecified; }
            set { начисленоНаОПСнакопительнаяFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоФФОМСSpecified
        {
            get { return начисленоФФОМСFieldSpecified; }
            set { начисленоФФОМСFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоТФОМСSpecified
        {
            get { return начисленоТФОМСFieldSpecified; }
            set { начисленоТФОМСFieldSpecified = value; }
        }
    }
}
