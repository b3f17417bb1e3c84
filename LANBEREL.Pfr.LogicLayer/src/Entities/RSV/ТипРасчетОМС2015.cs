#pragma warning disable 1591

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипРасчетОМС2015 {
        
        private ТипПоказательРасчетСумм суммаВыплатИвознагражденийField;

        private ТипПоказательРасчетСумм неПодлежащиеОбложениюField;

        private ТипПоказательРасчетСумм суммаРасходовПринимаемыхКвычетуField;

        private ТипПоказательРасчетСумм превышающиеПредельнуюВеличинуБазыField;

        private ТипПоказательРасчетСумм базаДляНачисленияСтраховыхВзносовНаОМСField;

        private ТипПоказательРасчетСумм начисленоНаОМСField;

        private ТипПоказательЧисленность количествоФЛвсегоField;

        private bool суммаВыплатИвознагражденийFieldSpecified;

        private bool неПодлежащиеОбложениюFieldSpecified;

        private bool суммаРасходовПринимаемыхКвычетуFieldSpecified;

        private bool превышающиеПредельнуюВеличинуБазыFieldSpecified;

        private bool базаДляНачисленияСтраховыхВзносовНаОМСFieldSpecified;

        private bool начисленоНаОМСFieldSpecified;

        private bool количествоФЛвсегоFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм СуммаВыплатИвознаграждений {
            get {
                return this.суммаВыплатИвознагражденийField;
            }
            set {
                this.суммаВыплатИвознагражденийField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложению {
            get {
                return this.неПодлежащиеОбложениюField;
            }
            set {
                this.неПодлежащиеОбложениюField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм СуммаРасходовПринимаемыхКвычету {
            get {
                return this.суммаРасходовПринимаемыхКвычетуField;
            }
            set {
                this.суммаРасходовПринимаемыхКвычетуField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм ПревышающиеПредельнуюВеличинуБазы {
            get {
                return this.превышающиеПредельнуюВеличинуБазыField;
            }
            set {
                this.превышающиеПредельнуюВеличинуБазыField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм БазаДляНачисленияСтраховыхВзносовНаОМС {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНаОМСField;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНаОМСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НачисленоНаОМС {
            get {
                return this.начисленоНаОМСField;
            }
            set {
                this.начисленоНаОМСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность КоличествоФЛвсего {
            get {
                return this.количествоФЛвсегоField;
            }
            set {
                this.количествоФЛвсегоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВыплатИвознагражденийSpecified {
            get {
                return this.суммаВыплатИвознагражденийFieldSpecified;
            }
            set {
                this.суммаВыплатИвознагражденийFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюSpecified {
            get {
                return this.неПодлежащиеОбложениюFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаРасходовПринимаемыхКвычетуSpecified {
            get {
                return this.суммаРасходовПринимаемыхКвычетуFieldSpecified;
            }
            set {
                this.суммаРасходовПринимаемыхКвычетуFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревышающиеПредельнуюВеличинуБазыSpecified {
            get {
                return this.превышающиеПредельнуюВеличинуБазыFieldSpecified;
            }
            set {
                this.превышающиеПредельнуюВеличинуБазыFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовНаОМСSpecified {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНаОМСFieldSpecified;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНаОМСFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоНаОМСSpecified {
            get {
                return this.начисленоНаОМСFieldSpecified;
            }
            set {
                this.начисленоНаОМСFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоФЛвсегоSpecified {
            get {
                return this.количествоФЛвсегоFieldSpecified;
            }
            set {
                this.количествоФЛвсегоFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
