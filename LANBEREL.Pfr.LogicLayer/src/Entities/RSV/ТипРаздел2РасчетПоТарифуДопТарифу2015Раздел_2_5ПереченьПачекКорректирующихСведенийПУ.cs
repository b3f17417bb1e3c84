namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекКорректирующихСведенийПУ {
        
        private string количествоПачекField;
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекКорректирующихСведенийПУСведенияОпачкеКорректирующих[] сведенияОпачкеКорректирующихField;
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекКорректирующихСведенийПУИтогоСведенияПоПачкамКорректирующих итогоСведенияПоПачкамКорректирующихField;
        
        private bool количествоПачекFieldSpecified;
        
        private bool сведенияОпачкеКорректирующихFieldSpecified;
        
        private bool итогоСведенияПоПачкамКорректирующихFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КоличествоПачек {
            get {
                return this.количествоПачекField;
            }
            set {
                this.количествоПачекField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведенияОпачкеКорректирующих", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекКорректирующихСведенийПУСведенияОпачкеКорректирующих[] СведенияОпачкеКорректирующих {
            get {
                return this.сведенияОпачкеКорректирующихField;
            }
            set {
                this.сведенияОпачкеКорректирующихField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекКорректирующихСведенийПУИтогоСведенияПоПачкамКорректирующих ИтогоСведенияПоПачкамКорректирующих {
            get {
                return this.итогоСведенияПоПачкамКорректирующихField;
            }
            set {
                this.итогоСведенияПоПачкамКорректирующихField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоПачекSpecified {
            get {
                return this.количествоПачекFieldSpecified;
            }
            set {
                this.количествоПачекFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияОпачкеКорректирующихSpecified {
            get {
                return this.сведенияОпачкеКорректирующихFieldSpecified;
            }
            set {
                this.сведенияОпачкеКорректирующихFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоСведенияПоПачкамКорректирующихSpecified {
            get {
                return this.итогоСведенияПоПачкамКорректирующихFieldSpecified;
            }
            set {
                this.итогоСведенияПоПачкамКорректирующихFieldSpecified = value;
            }
        }
    }
}
