namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2014 {
        
        private ТипРасчетСтраховыхВзносовПоУстановленномуТарифу2014[] раздел_2_1Field;
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_2 раздел_2_2Field;
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_3 раздел_2_3Field;
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4 раздел_2_4Field;
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5 раздел_2_5Field;
        
        private bool раздел_2_1FieldSpecified;
        
        private bool раздел_2_2FieldSpecified;
        
        private bool раздел_2_3FieldSpecified;
        
        private bool раздел_2_4FieldSpecified;
        
        private bool раздел_2_5FieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Раздел_2_1", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетСтраховыхВзносовПоУстановленномуТарифу2014[] Раздел_2_1 {
            get {
                return this.раздел_2_1Field;
            }
            set {
                this.раздел_2_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_2 Раздел_2_2 {
            get {
                return this.раздел_2_2Field;
            }
            set {
                this.раздел_2_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_3 Раздел_2_3 {
            get {
                return this.раздел_2_3Field;
            }
            set {
                this.раздел_2_3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4 Раздел_2_4 {
            get {
                return this.раздел_2_4Field;
            }
            set {
                this.раздел_2_4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5 Раздел_2_5 {
            get {
                return this.раздел_2_5Field;
            }
            set {
                this.раздел_2_5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел_2_1Specified {
            get {
                return this.раздел_2_1FieldSpecified;
            }
            set {
                this.раздел_2_1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел_2_2Specified {
            get {
                return this.раздел_2_2FieldSpecified;
            }
            set {
                this.раздел_2_2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел_2_3Specified {
            get {
                return this.раздел_2_3FieldSpecified;
            }
            set {
                this.раздел_2_3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел_2_4Specified {
            get {
                return this.раздел_2_4FieldSpecified;
            }
            set {
                this.раздел_2_4FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел_2_5Specified {
            get {
                return this.раздел_2_5FieldSpecified;
            }
            set {
                this.раздел_2_5FieldSpecified = value;
            }
        }
    }
}
