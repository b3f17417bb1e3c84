#pragma warning disable 1591

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипНачислено2015 {
        
        private ТипРасчетПоНачисленнымИуплаченным2015 всегоСначалаРасчетногоПериодаField;

        private ТипРасчетПоНачисленнымИуплаченным2015 последниеТриМесяца1Field;

        private ТипРасчетПоНачисленнымИуплаченным2015 последниеТриМесяца2Field;

        private ТипРасчетПоНачисленнымИуплаченным2015 последниеТриМесяца3Field;

        private ТипРасчетПоНачисленнымИуплаченным2015 последниеТриМесяцаИтогоField;

        private bool всегоСначалаРасчетногоПериодаFieldSpecified;

        private bool последниеТриМесяца1FieldSpecified;

        private bool последниеТриМесяца2FieldSpecified;

        private bool последниеТриМесяца3FieldSpecified;

        private bool последниеТриМесяцаИтогоFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2015 ВсегоСначалаРасчетногоПериода {
            get {
                return this.всегоСначалаРасчетногоПериодаField;
            }
            set {
                this.всегоСначалаРасчетногоПериодаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2015 ПоследниеТриМесяца1 {
            get {
                return this.последниеТриМесяца1Field;
            }
            set {
                this.последниеТриМесяца1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2015 ПоследниеТриМесяца2 {
            get {
                return this.последниеТриМесяца2Field;
            }
            set {
                this.последниеТриМесяца2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2015 ПоследниеТриМесяца3 {
            get {
                return this.последниеТриМесяца3Field;
            }
            set {
                this.последниеТриМесяца3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2015 ПоследниеТриМесяцаИтого {
            get {
                return this.последниеТриМесяцаИтогоField;
            }
            set {
                this.последниеТриМесяцаИтогоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсегоСначалаРасчетногоПериодаSpecified {
            get {
                return this.всегоСначалаРасчетногоПериодаFieldSpecified;
            }
            set {
                this.всегоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца1Specified {
            get {
                return this.последниеТриМесяца1FieldSpecified;
            }
            set {
                this.последниеТриМесяца1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца2Specified {
            get {
                return this.последниеТриМесяца2FieldSpecified;
            }
            set {
                this.последниеТриМесяца2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца3Specified {
            get {
                return this.последниеТриМесяца3FieldSpecified;
            }
            set {
                this.последниеТриМесяца3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяцаИтогоSpecified {
            get {
                return this.последниеТриМесяцаИтогоFieldSpecified;
            }
            set {
                this.последниеТриМесяцаИтогоFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
