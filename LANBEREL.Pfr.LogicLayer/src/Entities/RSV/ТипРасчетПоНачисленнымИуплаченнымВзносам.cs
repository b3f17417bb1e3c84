namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипРасчетПоНачисленнымИуплаченнымВзносам {
        
        private ТипРасчетВзносов остатокВзносовНаНачалоРасчетногоПериодаField;
        
        private ТипНачисленоУплаченоВзносов начисленоСначалаРасчетногоПериодаField;
        
        private ТипРасчетВзносов доначисленоСначалаРасчетногоПериодаField;
        
        private ТипРасчетВзносов всегоКуплатеField;
        
        private ТипНачисленоУплаченоВзносов уплаченоСначалаРасчетногоПериодаField;
        
        private ТипРасчетВзносов остатокВзносовНаКонецРасчетногоПериодаField;
        
        private bool остатокВзносовНаНачалоРасчетногоПериодаFieldSpecified;
        
        private bool начисленоСначалаРасчетногоПериодаFieldSpecified;
        
        private bool доначисленоСначалаРасчетногоПериодаFieldSpecified;
        
        private bool всегоКуплатеFieldSpecified;
        
        private bool уплаченоСначалаРасчетногоПериодаFieldSpecified;
        
        private bool остатокВзносовНаКонецРасчетногоПериодаFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ОстатокВзносовНаНачалоРасчетногоПериода {
            get {
                return this.остатокВзносовНаНачалоРасчетногоПериодаField;
            }
            set {
                this.остатокВзносовНаНачалоРасчетногоПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачисленоУплаченоВзносов НачисленоСначалаРасчетногоПериода {
            get {
                return this.начисленоСначалаРасчетногоПериодаField;
            }
            set {
                this.начисленоСначалаРасчетногоПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ДоначисленоСначалаРасчетногоПериода {
            get {
                return this.доначисленоСначалаРасчетногоПериодаField;
            }
            set {
                this.доначисленоСначалаРасчетногоПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ВсегоКуплате {
            get {
                return this.всегоКуплатеField;
            }
            set {
                this.всегоКуплатеField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачисленоУплаченоВзносов УплаченоСначалаРасчетногоПериода {
            get {
                return this.уплаченоСначалаРасчетногоПериодаField;
            }
            set {
                this.уплаченоСначалаРасчетногоПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетВзносов ОстатокВзносовНаКонецРасчетногоПериода {
            get {
                return this.остатокВзносовНаКонецРасчетногоПериодаField;
            }
            set {
                this.остатокВзносовНаКонецРасчетногоПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокВзносовНаНачалоРасчетногоПериодаSpecified {
            get {
                return this.остатокВзносовНаНачалоРасчетногоПериодаFieldSpecified;
            }
            set {
                this.остатокВзносовНаНачалоРасчетногоПериодаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоСначалаРасчетногоПериодаSpecified {
            get {
                return this.начисленоСначалаРасчетногоПериодаFieldSpecified;
            }
            set {
                this.начисленоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоСначалаРасчетногоПериодаSpecified {
            get {
                return this.доначисленоСначалаРасчетногоПериодаFieldSpecified;
            }
            set {
                this.доначисленоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсегоКуплатеSpecified {
            get {
                return this.всегоКуплатеFieldSpecified;
            }
            set {
                this.всегоКуплатеFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УплаченоСначалаРасчетногоПериодаSpecified {
            get {
                return this.уплаченоСначалаРасчетногоПериодаFieldSpecified;
            }
            set {
                this.уплаченоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокВзносовНаКонецРасчетногоПериодаSpecified {
            get {
                return this.остатокВзносовНаКонецРасчетногоПериодаFieldSpecified;
            }
            set {
                this.остатокВзносовНаКонецРасчетногоПериодаFieldSpecified = value;
            }
        }
    }
}
