namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетСтраховыхВзносовПоУстановленномуТарифу2014 {
        
        private ТипКодУстановленногоТарифа2014 кодТарифаField;
        
        private ТипРасчетПоТарифу2014 наОбязательноеПенсионноеСтрахование2014Field;
        
        private ТипРасчетОМС2012 наОбязательноеМедицинскоеСтрахованиеField;
        
        private bool кодТарифаFieldSpecified;
        
        private bool наОбязательноеПенсионноеСтрахование2014FieldSpecified;
        
        private bool наОбязательноеМедицинскоеСтрахованиеFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипКодУстановленногоТарифа2014 КодТарифа {
            get {
                return this.кодТарифаField;
            }
            set {
                this.кодТарифаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоТарифу2014 НаОбязательноеПенсионноеСтрахование2014 {
            get {
                return this.наОбязательноеПенсионноеСтрахование2014Field;
            }
            set {
                this.наОбязательноеПенсионноеСтрахование2014Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетОМС2012 НаОбязательноеМедицинскоеСтрахование {
            get {
                return this.наОбязательноеМедицинскоеСтрахованиеField;
            }
            set {
                this.наОбязательноеМедицинскоеСтрахованиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодТарифаSpecified {
            get {
                return this.кодТарифаFieldSpecified;
            }
            set {
                this.кодТарифаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаОбязательноеПенсионноеСтрахование2014Specified {
            get {
                return this.наОбязательноеПенсионноеСтрахование2014FieldSpecified;
            }
            set {
                this.наОбязательноеПенсионноеСтрахование2014FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаОбязательноеМедицинскоеСтрахованиеSpecified {
            get {
                return this.наОбязательноеМедицинскоеСтрахованиеFieldSpecified;
            }
            set {
                this.наОбязательноеМедицинскоеСтрахованиеFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетПоТарифу2014 {
        
        private ТипПоказательРасчетСумм2014 суммаВыплатИвознагражденийОПСField;
        
        private ТипПоказательРасчетСумм2014 неПодлежащиеОбложениюОПСField;
        
        private ТипПоказательРасчетСумм2014 суммаРасходовПринимаемыхКвычетуОПСField;
        
        private ТипПоказательРасчетСумм2014 превышающиеПредельнуюВеличинуБазыОПСField;
        
        private ТипПоказательРасчетСумм2014 базаДляНачисленияСтраховыхВзносовНаОПСField;
        
        private ТипПоказательРасчетСумм2014 начисленоНаОПСсСуммНеПревышающихField;
        
        private ТипПоказательРасчетСумм2014 начисленоНаОПСсСуммПревышающихField;
        
        private ТипПоказательЧисленность количествоФЛвсегоField;
        
        private ТипПоказательЧисленность количествоФЛпоКоторымБазаПревысилаПределField;
        
        private bool суммаВыплатИвознагражденийОПСFieldSpecified;
        
        private bool неПодлежащиеОбложениюОПСFieldSpecified;
        
        private bool суммаРасходовПринимаемыхКвычетуОПСFieldSpecified;
        
        private bool превышающиеПредельнуюВеличинуБазыОПСFieldSpecified;
        
        private bool базаДляНачисленияСтраховыхВзносовНаОПСFieldSpecified;
        
        private bool начисленоНаОПСсСуммНеПревышающихFieldSpecified;
        
        private bool начисленоНаОПСсСуммПревышающихFieldSpecified;
        
        private bool количествоФЛвсегоFieldSpecified;
        
        private bool количествоФЛпоКоторымБазаПревысилаПределFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 СуммаВыплатИвознагражденийОПС {
            get {
                return this.суммаВыплатИвознагражденийОПСField;
            }
            set {
                this.суммаВыплатИвознагражденийОПСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 НеПодлежащиеОбложениюОПС {
            get {
                return this.неПодлежащиеОбложениюОПСField;
            }
            set {
                this.неПодлежащиеОбложениюОПСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 СуммаРасходовПринимаемыхКвычетуОПС {
            get {
                return this.суммаРасходовПринимаемыхКвычетуОПСField;
            }
            set {
                this.суммаРасходовПринимаемыхКвычетуОПСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 ПревышающиеПредельнуюВеличинуБазыОПС {
            get {
                return this.превышающиеПредельнуюВеличинуБазыОПСField;
            }
            set {
                this.превышающиеПредельнуюВеличинуБазыОПСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 БазаДляНачисленияСтраховыхВзносовНаОПС {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНаОПСField;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНаОПСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 НачисленоНаОПСсСуммНеПревышающих {
            get {
                return this.начисленоНаОПСсСуммНеПревышающихField;
            }
            set {
                this.начисленоНаОПСсСуммНеПревышающихField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 НачисленоНаОПСсСуммПревышающих {
            get {
                return this.начисленоНаОПСсСуммПревышающихField;
            }
            set {
                this.начисленоНаОПСсСуммПревышающихField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность КоличествоФЛпоКоторымБазаПревысилаПредел {
            get {
                return this.количествоФЛпоКоторымБазаПревысилаПределField;
            }
            set {
                this.количествоФЛпоКоторымБазаПревысилаПределField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВыплатИвознагражденийОПСSpecified {
            get {
                return this.суммаВыплатИвознагражденийОПСFieldSpecified;
            }
            set {
                this.суммаВыплатИвознагражденийОПСFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюОПСSpecified {
            get {
                return this.неПодлежащиеОбложениюОПСFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюОПСFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаРасходовПринимаемыхКвычетуОПСSpecified {
            get {
                return this.суммаРасходовПринимаемыхКвычетуОПСFieldSpecified;
            }
            set {
                this.суммаРасходовПринимаемыхКвычетуОПСFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревышающиеПредельнуюВеличинуБазыОПСSpecified {
            get {
                return this.превышающиеПредельнуюВеличинуБазыОПСFieldSpecified;
            }
            set {
                this.превышающиеПредельнуюВеличинуБазыОПСFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовНаОПСSpecified {
            get {
                return this.базаДляНачисленияСтраховыхВзносовНаОПСFieldSpecified;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовНаОПСFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоНаОПСсСуммНеПревышающихSpecified {
            get {
                return this.начисленоНаОПСсСуммНеПревышающихFieldSpecified;
            }
            set {
                this.начисленоНаОПСсСуммНеПревышающихFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоНаОПСсСуммПревышающихSpecified {
            get {
                return this.начисленоНаОПСсСуммПревышающихFieldSpecified;
            }
            set {
                this.начисленоНаОПСсСуммПревышающихFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоФЛпоКоторымБазаПревысилаПределSpecified {
            get {
                return this.количествоФЛпоКоторымБазаПревысилаПределFieldSpecified;
            }
            set {
                this.количествоФЛпоКоторымБазаПревысилаПределFieldSpecified = value;
            }
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипПоказательРасчетСумм2014 {
        
        private ТипПоказательРасчетСумм2014КодСтроки кодСтрокиField;
        
        private ТипРасчетСумм2014 расчетСуммField;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool расчетСуммFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014КодСтроки КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетСумм2014 РасчетСумм {
            get {
                return this.расчетСуммField;
            }
            set {
                this.расчетСуммField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасчетСуммSpecified {
            get {
                return this.расчетСуммFieldSpecified;
            }
            set {
                this.расчетСуммFieldSpecified = value;

            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетСумм2014 {
        
        private decimal суммаВсегоСначалаРасчетногоПериодаField;
        
        private decimal суммаПоследние1месяцField;
        
        private bool суммаПоследние1месяцFieldSpecified;
        
        private decimal суммаПоследние2месяцField;
        
        private bool суммаПоследние2месяцFieldSpecified;
        
        private decimal суммаПоследние3месяцField;
        
        private bool суммаПоследние3месяцFieldSpecified;
        
        private bool суммаВсегоСначалаРасчетногоПериодаFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаВсегоСначалаРасчетногоПериода {
            get {
                return this.суммаВсегоСначалаРасчетногоПериодаField;
            }
            set {
                this.суммаВсегоСначалаРасчетногоПериодаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаПоследние1месяц {
            get {
                return this.суммаПоследние1месяцField;
            }
            set {
                this.суммаПоследние1месяцField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаПоследние1месяцSpecified {
            get {
                return this.суммаПоследние1месяцFieldSpecified;
            }
            set {
                this.суммаПоследние1месяцFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаПоследние2месяц {
            get {
                return this.суммаПоследние2месяцField;
            }
            set {
                this.суммаПоследние2месяцField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаПоследние2месяцSpecified {
            get {
                return this.суммаПоследние2месяцFieldSpecified;
            }
            set {
                this.суммаПоследние2месяцFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаПоследние3месяц {
            get {
                return this.суммаПоследние3месяцField;
            }
            set {
                this.суммаПоследние3месяцField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаПоследние3месяцSpecified {
            get {
                return this.суммаПоследние3месяцFieldSpecified;
            }
            set {
                this.суммаПоследние3месяцFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВсегоСначалаРасчетногоПериодаSpecified {
            get {
                return this.суммаВсегоСначалаРасчетногоПериодаFieldSpecified;
            }
            set {
                this.суммаВсегоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }
    }
}
