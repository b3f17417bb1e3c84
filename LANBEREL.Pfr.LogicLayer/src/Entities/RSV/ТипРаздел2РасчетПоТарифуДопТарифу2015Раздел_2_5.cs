namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5 {
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекИсходныхСведенийПУ переченьПачекИсходныхСведенийПУField;
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекКорректирующихСведенийПУ переченьПачекКорректирующихСведенийПУField;
        
        private bool переченьПачекИсходныхСведенийПУFieldSpecified;
        
        private bool переченьПачекКорректирующихСведенийПУFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекИсходныхСведенийПУ ПереченьПачекИсходныхСведенийПУ {
            get {
                return this.переченьПачекИсходныхСведенийПУField;
            }
            set {
                this.переченьПачекИсходныхСведенийПУField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекКорректирующихСведенийПУ ПереченьПачекКорректирующихСведенийПУ {
            get {
                return this.переченьПачекКорректирующихСведенийПУField;
            }
            set {
                this.переченьПачекКорректирующихСведенийПУField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПереченьПачекИсходныхСведенийПУSpecified {
            get {
                return this.переченьПачекИсходныхСведенийПУFieldSpecified;
            }
            set {
                this.переченьПачекИсходныхСведенийПУFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПереченьПачекКорректирующихСведенийПУSpecified {
            get {
                return this.переченьПачекКорректирующихСведенийПУFieldSpecified;
            }
            set {
                this.переченьПачекКорректирующихСведенийПУFieldSpecified = value;
            }
        }
    }
}
