using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4 {
    
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4КодОснованияРасчетаПоДопТарифу кодОснованияРасчетаПоДопТарифуField;
    
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4ОснованиеЗаполненияРаздела2_4 основаниеЗаполненияРаздела2_4Field;
    
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТ[] расчетНачисленныхПоКодуСпецОценкиУТField;
    
        private bool кодОснованияРасчетаПоДопТарифуFieldSpecified;
    
        private bool основаниеЗаполненияРаздела2_4FieldSpecified;
    
        private bool расчетНачисленныхПоКодуСпецОценкиУТFieldSpecified;
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4КодОснованияРасчетаПоДопТарифу КодОснованияРасчетаПоДопТарифу {
            get {
                return this.кодОснованияРасчетаПоДопТарифуField;
            }
            set {
                this.кодОснованияРасчетаПоДопТарифуField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4ОснованиеЗаполненияРаздела2_4 ОснованиеЗаполненияРаздела2_4 {
            get {
                return this.основаниеЗаполненияРаздела2_4Field;
            }
            set {
                this.основаниеЗаполненияРаздела2_4Field = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute("РасчетНачисленныхПоКодуСпецОценкиУТ", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТ[] РасчетНачисленныхПоКодуСпецОценкиУТ {
            get {
                return this.расчетНачисленныхПоКодуСпецОценкиУТField;
            }
            set {
                this.расчетНачисленныхПоКодуСпецОценкиУТField = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодОснованияРасчетаПоДопТарифуSpecified {
            get {
                return this.кодОснованияРасчетаПоДопТарифуFieldSpecified;
            }
            set {
                this.кодОснованияРасчетаПоДопТарифуFieldSpecified = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОснованиеЗаполненияРаздела2_4Specified {
            get {
                return this.основаниеЗаполненияРаздела2_4FieldSpecified;
            }
            set {
                this.основаниеЗаполненияРаздела2_4FieldSpecified = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасчетНачисленныхПоКодуСпецОценкиУТSpecified {
            get {
                return this.расчетНачисленныхПоКодуСпецОценкиУТFieldSpecified;
            }
            set {
                this.расчетНачисленныхПоКодуСпецОценкиУТFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТ {
    
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТКодСпециальнойОценкиУсловийТруда кодСпециальнойОценкиУсловийТрудаField;
    
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТРасчетНачисленныхПоДопТарифу расчетНачисленныхПоДопТарифуField;
    
        private bool кодСпециальнойОценкиУсловийТрудаFieldSpecified;
    
        private bool расчетНачисленныхПоДопТарифуFieldSpecified;
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТКодСпециальнойОценкиУсловийТруда КодСпециальнойОценкиУсловийТруда {
            get {
                return this.кодСпециальнойОценкиУсловийТрудаField;
            }
            set {
                this.кодСпециальнойОценкиУсловийТрудаField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТРасчетНачисленныхПоДопТарифу РасчетНачисленныхПоДопТарифу {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_4РасчетНачисленныхПоКодуСпецОценкиУТРасчетНачисленныхПоДопТарифу {
    
        private ТипПоказательРасчетСумм2014 суммаВыплатИвознагражденийПоДопТарифуField;
    
        private ТипПоказательРасчетСумм2014 неПодлежащиеОбложениюПоДопТарифуField;
    
        private ТипПоказательРасчетСумм2014 базаДляНачисленияСтраховыхВзносовПоДопТарифуField;
    
        private ТипПоказательРасчетСумм2014 начисленоПоДопТарифуField;
    
        private ТипПоказательЧисленность количествоФЛпоДопТарифуField;
    
        private bool суммаВыплатИвознагражденийПоДопТарифуFieldSpecified;
    
        private bool неПодлежащиеОбложениюПоДопТарифуFieldSpecified;
    
        private bool базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified;
    
        private bool начисленоПоДопТарифуFieldSpecified;
    
        private bool количествоФЛпоДопТарифуFieldSpecified;
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 СуммаВыплатИвознагражденийПоДопТарифу {
            get {
                return this.суммаВыплатИвознагражденийПоДопТарифуField;
            }
            set {
                this.суммаВыплатИвознагражденийПоДопТарифуField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 НеПодлежащиеОбложениюПоДопТарифу {
            get {
                return this.неПодлежащиеОбложениюПоДопТарифуField;
            }
            set {
                this.неПодлежащиеОбложениюПоДопТарифуField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 БазаДляНачисленияСтраховыхВзносовПоДопТарифу {
            get {
                return this.базаДляНачисленияСтраховыхВзносовПоДопТарифуField;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовПоДопТарифуField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 НачисленоПоДопТарифу {
            get {
                return this.начисленоПоДопТарифуField;
            }
            set {
                this.начисленоПоДопТарифуField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность КоличествоФЛпоДопТарифу {
            get {
                return this.количествоФЛпоДопТарифуField;
            }
            set {
                this.количествоФЛпоДопТарифуField = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВыплатИвознагражденийПоДопТарифуSpecified {
            get {
                return this.суммаВыплатИвознагражденийПоДопТарифуFieldSpecified;
            }
            set {
                this.суммаВыплатИвознагражденийПоДопТарифуFieldSpecified = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюПоДопТарифуSpecified {
            get {
                return this.неПодлежащиеОбложениюПоДопТарифуFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюПоДопТарифуFieldSpecified = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовПоДопТарифуSpecified {
            get {
                return this.базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоПоДопТарифуSpecified {
            get {
                return this.начисленоПоДопТарифуFieldSpecified;
            }
            set {
                this.начисленоПоДопТарифуFieldSpecified = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоФЛпоДопТарифуSpecified {
            get {
                return this.количествоФЛпоДопТарифуFieldSpecified;
            }
            set {
                this.количествоФЛпоДопТарифуFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5 {
    
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекИсходныхСведенийПУ переченьПачекИсходныхСведенийПУField;
    
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекКорректирующихСведенийПУ переченьПачекКорректирующихСведенийПУField;
    
        private bool переченьПачекИсходныхСведенийПУFieldSpecified;
    
        private bool переченьПачекКорректирующихСведенийПУFieldSpecified;
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекИсходныхСведенийПУ ПереченьПачекИсходныхСведенийПУ {
            get {
                return this.переченьПачекИсходныхСведенийПУField;
            }
            set {
                this.переченьПачекИсходныхСведенийПУField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекКорректирующихСведенийПУ ПереченьПачекКорректирующихСведенийПУ {
            get {
                return this.переченьПачекКорректирующихСведенийПУField;
            }
            set {
                this.переченьПачекКорректирующихСведенийПУField = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПереченьПачекИсходныхСведенийПУSpecified {
            get {
                return this.переченьПачекИсходныхСведенийПУFieldSpecified;
            }
            set {
                this.переченьПачекИсходныхСведенийПУFieldSpecified = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПереченьПачекКорректирующихСведенийПУSpecified {
            get {
                return this.переченьПачекКорректирующихСведенийПУFieldSpecified;
            }
            set {
                this.переченьПачекКорректирующихСведенийПУFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекИсходныхСведенийПУ {
    
        private string количествоПачекField;
    
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекИсходныхСведенийПУСведенияОпачкеИсходных[] сведенияОпачкеИсходныхField;
    
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекИсходныхСведенийПУИтогоСведенияПоПачкам итогоСведенияПоПачкамField;
    
        private bool количествоПачекFieldSpecified;
    
        private bool сведенияОпачкеИсходныхFieldSpecified;
    
        private bool итогоСведенияПоПачкамFieldSpecified;
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КоличествоПачек {
            get {
                return this.количествоПачекField;
            }
            set {
                this.количествоПачекField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute("СведенияОпачкеИсходных", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекИсходныхСведенийПУСведенияОпачкеИсходных[] СведенияОпачкеИсходных {
            get {
                return this.сведенияОпачкеИсходныхField;
            }
            set {
                this.сведенияОпачкеИсходныхField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекИсходныхСведенийПУИтогоСведенияПоПачкам ИтогоСведенияПоПачкам {
            get {
                return this.итогоСведенияПоПачкамField;
            }
            set {
                this.итогоСведенияПоПачкамField = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоПачекSpecified {
            get {
                return this.количествоПачекFieldSpecified;
            }
            set {
                this.количествоПачекFieldSpecified = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияОпачкеИсходныхSpecified {
            get {
                return this.сведенияОпачкеИсходныхFieldSpecified;
            }
            set {
                this.сведенияОпачкеИсходныхFieldSpecified = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоСведенияПоПачкамSpecified {
            get {
                return this.итогоСведенияПоПачкамFieldSpecified;
            }
            set {
                this.итогоСведенияПоПачкамFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекИсходныхСведенийПУСведенияОпачкеИсходных {
    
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
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ИмяФайла
        {
            get
            {
                return this.имяФайлаField;
            }
            set
            {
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
        public bool ИмяФайлаSpecified
        {
            get
            {
                return this.имяФайлаFieldSpecified;
            }
            set
            {
                this.имяФайлаFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекИсходныхСведенийПУИтогоСведенияПоПачкам {
    
        private decimal базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюField;
    
        private decimal страховыхВзносовОПСField;
    
        private ulong количествоЗЛвПачкеField;
    
        private bool базаДляНачисленияСтраховыхВзносовНеПревышающаяПредельнуюFieldSpecified;
    
        private bool страховыхВзносовОПСFieldSpecified;
    
        private bool количествоЗЛвПачкеFieldSpecified;
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекКорректирующихСведенийПУ {
    
        private string количествоПачекField;
    
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекКорректирующихСведенийПУСведенияОпачкеКорректирующих[] сведенияОпачкеКорректирующихField;
    
        private ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекКорректирующихСведенийПУИтогоСведенияПоПачкамКорректирующих итогоСведенияПоПачкамКорректирующихField;
    
        private bool количествоПачекFieldSpecified;
    
        private bool сведенияОпачкеКорректирующихFieldSpecified;
    
        private bool итогоСведенияПоПачкамКорректирующихFieldSpecified;
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КоличествоПачек {
            get {
                return this.количествоПачекField;
            }
            set {
                this.количествоПачекField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute("СведенияОпачкеКорректирующих", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекКорректирующихСведенийПУСведенияОпачкеКорректирующих[] СведенияОпачкеКорректирующих {
            get {
                return this.сведенияОпачкеКорректирующихField;
            }
            set {
                this.сведенияОпачкеКорректирующихField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекКорректирующихСведенийПУИтогоСведенияПоПачкамКорректирующих ИтогоСведенияПоПачкамКорректирующих {
            get {
                return this.итогоСведенияПоПачкамКорректирующихField;
            }
            set {
                this.итогоСведенияПоПачкамКорректирующихField = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоПачекSpecified {
            get {
                return this.количествоПачекFieldSpecified;
            }
            set {
                this.количествоПачекFieldSpecified = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияОпачкеКорректирующихSpecified {
            get {
                return this.сведенияОпачкеКорректирующихFieldSpecified;
            }
            set {
                this.сведенияОпачкеКорректирующихFieldSpecified = value;
            }
        }
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИтогоСведенияПоПачкамКорректирующихSpecified {
            get {
                return this.итогоСведенияПоПачкамКорректирующихFieldSpecified;
            }
            set {
                this.итогоСведенияПоПачкамКорректирующихFieldSpecified = value;
            }
        }
    }
}
