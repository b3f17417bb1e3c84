namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипНачисленоУплаченоВзносов {
        
        private ТипРасчетВзносов всегоСначалаРасчетногоПериодаField;
        
        private ТипРасчетВзносов последниеТриМесяца1Field;
        
        private ТипРасчетВзносов последниеТриМесяца2Field;
        
        private ТипРасчетВзносов последниеТриМесяца3Field;
        
        private ТипРасчетВзносов последниеТриМесяцаИтогоField;
        
        private bool всегоСначалаРасчетногоПериодаFieldSpecified;
        
        private bool последниеТриМесяца1FieldSpecified;
        
        private bool последниеТриМесяца2FieldSpecified;
        
        private bool последниеТриМесяца3FieldSpecified;
        
        private bool последниеТриМесяцаИтогоFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ВсегоСначалаРасчетногоПериода {
            get {
                return this.всегоСначалаРасчетногоПериодаField;
            }
            set {
                this.всегоСначалаРасчетногоПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ПоследниеТриМесяца1 {
            get {
                return this.последниеТриМесяца1Field;
            }
            set {
                this.последниеТриМесяца1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ПоследниеТриМесяца2 {
            get {
                return this.последниеТриМесяца2Field;
            }
            set {
                this.последниеТриМесяца2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ПоследниеТриМесяца3 {
            get {
                return this.последниеТриМесяца3Field;
            }
            set {
                this.последниеТриМесяца3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ПоследниеТриМесяцаИтого {
            get {
                return this.последниеТриМесяцаИтогоField;
            }
            set {
                this.последниеТриМесяцаИтогоField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсегоСначалаРасчетногоПериодаSpecified {
            get {
                return this.всегоСначалаРасчетногоПериодаFieldSpecified;
            }
            set {
                this.всегоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца1Specified {
            get {
                return this.последниеТриМесяца1FieldSpecified;
            }
            set {
                this.последниеТриМесяца1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца2Specified {
            get {
                return this.последниеТриМесяца2FieldSpecified;
            }
            set {
                this.последниеТриМесяца2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПоследниеТриМесяца3Specified {
            get {
                return this.последниеТриМесяца3FieldSpecified;
            }
            set {
                this.последниеТриМесяца3FieldSpecified = value;
            }
        }
        
        /// <remarks/>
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
