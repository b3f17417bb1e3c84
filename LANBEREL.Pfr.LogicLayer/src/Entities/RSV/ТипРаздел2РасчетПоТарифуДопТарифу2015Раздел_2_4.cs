namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_4 {
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_4КодОснованияРасчетаПоДопТарифу кодОснованияРасчетаПоДопТарифуField;
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_4ОснованиеЗаполненияРаздела2_4 основаниеЗаполненияРаздела2_4Field;
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТ[] расчетНачисленныхПоКодуСпецОценкиУТField;
        
        private bool кодОснованияРасчетаПоДопТарифуFieldSpecified;
        
        private bool основаниеЗаполненияРаздела2_4FieldSpecified;
        
        private bool расчетНачисленныхПоКодуСпецОценкиУТFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_4КодОснованияРасчетаПоДопТарифу КодОснованияРасчетаПоДопТарифу {
            get {
                return this.кодОснованияРасчетаПоДопТарифуField;
            }
            set {
                this.кодОснованияРасчетаПоДопТарифуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_4ОснованиеЗаполненияРаздела2_4 ОснованиеЗаполненияРаздела2_4 {
            get {
                return this.основаниеЗаполненияРаздела2_4Field;
            }
            set {
                this.основаниеЗаполненияРаздела2_4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("РасчетНачисленныхПоКодуСпецОценкиУТ", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТ[] РасчетНачисленныхПоКодуСпецОценкиУТ {
            get {
                return this.расчетНачисленныхПоКодуСпецОценкиУТField;
            }
            set {
                this.расчетНачисленныхПоКодуСпецОценкиУТField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодОснованияРасчетаПоДопТарифуSpecified {
            get {
                return this.кодОснованияРасчетаПоДопТарифуFieldSpecified;
            }
            set {
                this.кодОснованияРасчетаПоДопТарифуFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОснованиеЗаполненияРаздела2_4Specified {
            get {
                return this.основаниеЗаполненияРаздела2_4FieldSpecified;
            }
            set {
                this.основаниеЗаполненияРаздела2_4FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасчетНачисленныхПоКодуСпецОценкиУТSpecified {
            get {
                return this.расчетНачисленныхПоКодуСпецОценкиУТFieldSpecified;
            }
            set {
                this.расчетНачисленныхПоКодуСпецОценкиУТFieldSpecified = value;
            }
        }
    }
}
