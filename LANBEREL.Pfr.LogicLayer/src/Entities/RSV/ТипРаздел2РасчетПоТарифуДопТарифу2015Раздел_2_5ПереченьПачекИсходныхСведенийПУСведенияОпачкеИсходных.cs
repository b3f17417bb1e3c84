namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2015Раздел_2_5ПереченьПачекИсходныхСведенийПУСведенияОпачкеИсходных {
        
        private ulong номерППField;
        
        private decimal базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюField;

        private decimal страховыхВзносовОПСField;

        private ulong количествоЗЛвПачкеField;

        private string имяФайлаField;
        
        private bool номерППFieldSpecified;
        
        private bool базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюFieldSpecified;
        
        private bool страховыхВзносовОПСFieldSpecified;
        
        private bool количествоЗЛвПачкеFieldSpecified;
        
        private bool имяФайлаFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong НомерПП {
            get {
                return this.номерППField;
            }
            set {
                this.номерППField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal БазаДляНачисленияСтраховыхВзносовНеПревышающаяПредельную {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюField;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыхВзносовОПС {
            get {
                return this.страховыхВзносовОПСField;
            }
            set {
                this.страховыхВзносовОПСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоЗЛвПачке {
            get {
                return this.количествоЗЛвПачкеField;
            }
            set {
                this.количествоЗЛвПачкеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ИмяФайла {
            get {
                return this.имяФайлаField;
            }
            set {
                this.имяФайлаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерППSpecified {
            get {
                return this.номерППFieldSpecified;
            }
            set {
                this.номерППFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюSpecified {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюFieldSpecified;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыхВзносовОПСSpecified {
            get {
                return this.страховыхВзносовОПСFieldSpecified;
            }
            set {
                this.страховыхВзносовОПСFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЗЛвПачкеSpecified {
            get {
                return this.количествоЗЛвПачкеFieldSpecified;
            }
            set {
                this.количествоЗЛвПачкеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИмяФайлаSpecified {
            get {
                return this.имяФайлаFieldSpecified;
            }
            set {
                this.имяФайлаFieldSpecified = value;
            }
        }
    }
}
