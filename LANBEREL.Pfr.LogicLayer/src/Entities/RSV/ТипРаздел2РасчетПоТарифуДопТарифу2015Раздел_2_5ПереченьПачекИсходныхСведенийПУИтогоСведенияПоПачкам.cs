namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекИсходныхСведенийПУИтогоСведенияПоПачкам {
        
        private decimal базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюField;
        
        private decimal страховыхВзносовОПСField;
        
        private ulong количествоЗЛвПачкеField;
        
        private bool базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюFieldSpecified;
        
        private bool страховыхВзносовОПСFieldSpecified;
        
        private bool количествоЗЛвПачкеFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal БазаДляНачисленияСтраховыхВзносовНеПревышающаяПредельную {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюField;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыхВзносовОПС {
            get {
                return this.страховыхВзносовОПСField;
            }
            set {
                this.страховыхВзносовОПСField = value;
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
        public bool БазаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюSpecified {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюFieldSpecified;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыхВзносовОПСSpecified {
            get {
                return this.страховыхВзносовОПСFieldSpecified;
            }
            set {
                this.страховыхВзносовОПСFieldSpecified = value;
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
