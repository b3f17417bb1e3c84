namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТ {
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТКодСпециальнойОценкиУсловийТруда кодСпециальнойОценкиУсловийТрудаField;
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТРасчетНачисленныхПоДопТарифу расчетНачисленныхПоДопТарифуField;
        
        private bool кодСпециальнойОценкиУсловийТрудаFieldSpecified;
        
        private bool расчетНачисленныхПоДопТарифуFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТКодСпециальнойОценкиУсловийТруда КодСпециальнойОценкиУсловийТруда {
            get {
                return this.кодСпециальнойОценкиУсловийТрудаField;
            }
            set {
                this.кодСпециальнойОценкиУсловийТрудаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТРасчетНачисленныхПоДопТарифу РасчетНачисленныхПоДопТарифу {
            get {
                return this.расчетНачисленныхПоДопТарифуField;
            }
            set {
                this.расчетНачисленныхПоДопТарифуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСпециальнойОценкиУсловийТрудаSpecified {
            get {
                return this.кодСпециальнойОценкиУсловийТрудаFieldSpecified;
            }
            set {
                this.кодСпециальнойОценкиУсловийТрудаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасчетНачисленныхПоДопТарифуSpecified {
            get {
                return this.расчетНачисленныхПоДопТарифуFieldSpecified;
            }
            set {
                this.расчетНачисленныхПоДопТарифуFieldSpecified = value;
            }
        }
    }
}
