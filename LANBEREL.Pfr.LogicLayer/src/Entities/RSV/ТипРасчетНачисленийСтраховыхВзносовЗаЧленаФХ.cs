namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипРасчетНачисленийСтраховыхВзносовЗаЧленаФХ {
        
        private ulong номерППField;
        
        private ТипФИО фИОField;
        
        private string страховойНомерField;
        
        private string годРожденияField;
        
        private string датаНачалаПериодаField;
        
        private string датаКонцаПериодаField;
        
        private decimal оПСстраховаяЧастьField;
        
        private decimal оПСнакопительнаяЧастьField;
        
        private decimal страховыеВзносыФФОМСField;
        
        private decimal страховыеВзносыТФОМСField;
        
        private bool номерППFieldSpecified;
        
        private bool фИОFieldSpecified;
        
        private bool страховойНомерFieldSpecified;
        
        private bool годРожденияFieldSpecified;
        
        private bool датаНачалаПериодаFieldSpecified;
        
        private bool датаКонцаПериодаFieldSpecified;
        
        private bool оПСстраховаяЧастьFieldSpecified;
        
        private bool оПСнакопительнаяЧастьFieldSpecified;
        
        private bool страховыеВзносыФФОМСFieldSpecified;
        
        private bool страховыеВзносыТФОМСFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong НомерПП {
            get {
                return this.номерППField;
            }
            set {
                this.номерППField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипФИО ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string СтраховойНомер {
            get {
                return this.страховойНомерField;
            }
            set {
                this.страховойНомерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="gYear", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ГодРождения {
            get {
                return this.годРожденияField;
            }
            set {
                this.годРожденияField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаНачалаПериода {
            get {
                return this.датаНачалаПериодаField;
            }
            set {
                this.датаНачалаПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ДатаКонцаПериода {
            get {
                return this.датаКонцаПериодаField;
            }
            set {
                this.датаКонцаПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧасть {
            get {
                return this.оПСстраховаяЧастьField;
            }
            set {
                this.оПСстраховаяЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСнакопительнаяЧасть {
            get {
                return this.оПСнакопительнаяЧастьField;
            }
            set {
                this.оПСнакопительнаяЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыФФОМС {
            get {
                return this.страховыеВзносыФФОМСField;
            }
            set {
                this.страховыеВзносыФФОМСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыТФОМС {
            get {
                return this.страховыеВзносыТФОМСField;
            }
            set {
                this.страховыеВзносыТФОМСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерППSpecified {
            get {
                return this.номерППFieldSpecified;
            }
            set {
                this.номерППFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ФИОSpecified {
            get {
                return this.фИОFieldSpecified;
            }
            set {
                this.фИОFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховойНомерSpecified {
            get {
                return this.страховойНомерFieldSpecified;
            }
            set {
                this.страховойНомерFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ГодРожденияSpecified {
            get {
                return this.годРожденияFieldSpecified;
            }
            set {
                this.годРожденияFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаНачалаПериодаSpecified {
            get {
                return this.датаНачалаПериодаFieldSpecified;
            }
            set {
                this.датаНачалаПериодаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДатаКонцаПериодаSpecified {
            get {
                return this.датаКонцаПериодаFieldSpecified;
            }
            set {
                this.датаКонцаПериодаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСстраховаяЧастьSpecified {
            get {
                return this.оПСстраховаяЧастьFieldSpecified;
            }
            set {
                this.оПСстраховаяЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСнакопительнаяЧастьSpecified {
            get {
                return this.оПСнакопительнаяЧастьFieldSpecified;
            }
            set {
                this.оПСнакопительнаяЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыеВзносыФФОМСSpecified {
            get {
                return this.страховыеВзносыФФОМСFieldSpecified;
            }
            set {
                this.страховыеВзносыФФОМСFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыеВзносыТФОМСSpecified {
            get {
                return this.страховыеВзносыТФОМСFieldSpecified;
            }
            set {
                this.страховыеВзносыТФОМСFieldSpecified = value;
            }
        }
    }
}
