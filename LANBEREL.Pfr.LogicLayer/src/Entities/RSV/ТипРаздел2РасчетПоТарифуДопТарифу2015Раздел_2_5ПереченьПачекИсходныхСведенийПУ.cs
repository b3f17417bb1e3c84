namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекИсходныхСведенийПУ {
        
        private string количествоПачекField;
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекИсходныхСведенийПУСведенияОпачкеИсходных[] сведенияОпачкеИсходныхField;
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекИсходныхСведенийПУИтогоСведенияПоПачкам итогоСведенияПоПачкамField;
        
        private bool количествоПачекFieldSpecified;
        
        private bool сведенияОпачкеИсходныхFieldSpecified;
        
        private bool итогоСведенияПоПачкамFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КоличествоПачек {
            get {
                return this.количествоПачекField;
            }
            set {
                this.количествоПачекField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СведенияОпачкеИсходных", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекИсходныхСведенийПУСведенияОпачкеИсходных[] СведенияОпачкеИсходных {
            get {
                return this.сведенияОпачкеИсходныхField;
            }
            set {
                this.сведенияОпачкеИсходныхField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекИсходныхСведенийПУИтогоСведенияПоПачкам ИтогоСведенияПоПачкам {
            get {
                return this.итогоСведенияПоПачкамField;
            }
            set {
                this.итогоСведенияПоПачкамField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоПачекSpecified {
            get {
                return this.количествоПачекFieldSpecified;
            }
            set {
                this.количествоПачекFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияОпачкеИсходныхSpecified {
            get {
                return this.сведенияОпачкеИсходныхFieldSpecified;
            }
            set {
                this.сведенияОпачкеИсходныхFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоСведенияПоПачкамSpecified {
            get {
                return this.итогоСведенияПоПачкамFieldSpecified;
            }
            set {
                this.итогоСведенияПоПачкамFieldSpecified = value;
            }
        }
    }
}
