namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекКорректирующихСведенийПУИтогоСведенияПоПачкамКорректирующих {
        
        private decimal доначисленоСтраховыхВзносовОПСField;
        
        private bool доначисленоСтраховыхВзносовОПСFieldSpecified;
        
        private decimal доначисленоНаСтраховуюЧастьField;
        
        private bool доначисленоНаСтраховуюЧастьFieldSpecified;
        
        private decimal доначисленоНаНакопительнуюЧастьField;
        
        private bool доначисленоНаНакопительнуюЧастьFieldSpecified;
        
        private ulong количествоЗЛвПачкеField;
        
        private bool количествоЗЛвПачкеFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоначисленоСтраховыхВзносовОПС {
            get {
                return this.доначисленоСтраховыхВзносовОПСField;
            }
            set {
                this.доначисленоСтраховыхВзносовОПСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоСтраховыхВзносовОПСSpecified {
            get {
                return this.доначисленоСтраховыхВзносовОПСFieldSpecified;
            }
            set {
                this.доначисленоСтраховыхВзносовОПСFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоначисленоНаСтраховуюЧасть {
            get {
                return this.доначисленоНаСтраховуюЧастьField;
            }
            set {
                this.доначисленоНаСтраховуюЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоНаСтраховуюЧастьSpecified {
            get {
                return this.доначисленоНаСтраховуюЧастьFieldSpecified;
            }
            set {
                this.доначисленоНаСтраховуюЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоначисленоНаНакопительнуюЧасть {
            get {
                return this.доначисленоНаНакопительнуюЧастьField;
            }
            set {
                this.доначисленоНаНакопительнуюЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоНаНакопительнуюЧастьSpecified {
            get {
                return this.доначисленоНаНакопительнуюЧастьFieldSpecified;
            }
            set {
                this.доначисленоНаНакопительнуюЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоЗЛвПачке {
            get {
                return this.количествоЗЛвПачкеField;
            }
            set {
                this.количествоЗЛвПачкеField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЗЛвПачкеSpecified {
            get {
                return this.количествоЗЛвПачкеFieldSpecified;
            }
            set {
                this.количествоЗЛвПачкеFieldSpecified = value;
            }
        }
    }
}
