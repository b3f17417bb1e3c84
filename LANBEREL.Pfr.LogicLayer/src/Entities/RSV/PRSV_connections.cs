namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСведенияОсуммеВыплатИвознагражденийВпользуЗЛ {
        
        private string номерСтрокиField;
        
        private ТипСведенияОсуммеВыплатИвознагражденийВпользуЗЛТипСтроки типСтрокиField;
        
        private string месяцField;
        
        private string кодСтрокиField;
        
        private string кодКатегорииField;
        
        private decimal суммаВыплатИныхВознагражденийField;
        
        private bool суммаВыплатИныхВознагражденийFieldSpecified;
        
        private decimal неПревышающиеВсегоField;
        
        private bool неПревышающиеВсегоFieldSpecified;
        
        private decimal неПревышающиеПоДоговорамField;
        
        private bool неПревышающиеПоДоговорамFieldSpecified;
        
        private decimal превышающиеПредельнуюField;
        
        private bool превышающиеПредельнуюFieldSpecified;
        
        private bool номерСтрокиFieldSpecified;
        
        private bool типСтрокиFieldSpecified;
        
        private bool месяцFieldSpecified;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool кодКатегорииFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string НомерСтроки {
            get {
                return this.номерСтрокиField;
            }
            set {
                this.номерСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияОсуммеВыплатИвознагражденийВпользуЗЛТипСтроки ТипСтроки {
            get {
                return this.типСтрокиField;
            }
            set {
                this.типСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Месяц {
            get {
                return this.месяцField;
            }
            set {
                this.месяцField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string КодКатегории {
            get {
                return this.кодКатегорииField;
            }
            set {
                this.кодКатегорииField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаВыплатИныхВознаграждений {
            get {
                return this.суммаВыплатИныхВознагражденийField;
            }
            set {
                this.суммаВыплатИныхВознагражденийField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВыплатИныхВознагражденийSpecified {
            get {
                return this.суммаВыплатИныхВознагражденийFieldSpecified;
            }
            set {
                this.суммаВыплатИныхВознагражденийFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal НеПревышающиеВсего {
            get {
                return this.неПревышающиеВсегоField;
            }
            set {
                this.неПревышающиеВсегоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПревышающиеВсегоSpecified {
            get {
                return this.неПревышающиеВсегоFieldSpecified;
            }
            set {
                this.неПревышающиеВсегоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal НеПревышающиеПоДоговорам {
            get {
                return this.неПревышающиеПоДоговорамField;
            }
            set {
                this.неПревышающиеПоДоговорамField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПревышающиеПоДоговорамSpecified {
            get {
                return this.неПревышающиеПоДоговорамFieldSpecified;
            }
            set {
                this.неПревышающиеПоДоговорамFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ПревышающиеПредельную {
            get {
                return this.превышающиеПредельнуюField;
            }
            set {
                this.превышающиеПредельнуюField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревышающиеПредельнуюSpecified {
            get {
                return this.превышающиеПредельнуюFieldSpecified;
            }
            set {
                this.превышающиеПредельнуюFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерСтрокиSpecified {
            get {
                return this.номерСтрокиFieldSpecified;
            }
            set {
                this.номерСтрокиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТипСтрокиSpecified {
            get {
                return this.типСтрокиFieldSpecified;
            }
            set {
                this.типСтрокиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МесяцSpecified {
            get {
                return this.месяцFieldSpecified;
            }
            set {
                this.месяцFieldSpecified = value;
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
        public bool КодКатегорииSpecified {
            get {
                return this.кодКатегорииFieldSpecified;
            }
            set {
                this.кодКатегорииFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСведенияОкорректировках {
        
        private string номерСтрокиField;
        
        private ТипСведенияОкорректировкахТипСтроки типСтрокиField;
        
        private string кварталField;
        
        private string годField;
        
        private decimal суммаДоначисленныхВзносовОПСField;
        
        private decimal суммаДоначисленныхВзносовНаСтраховуюField;
        
        private decimal суммаДоначисленныхВзносовНаНакопительнуюField;
        
        private bool номерСтрокиFieldSpecified;
        
        private bool типСтрокиFieldSpecified;
        
        private bool кварталFieldSpecified;
        
        private bool годFieldSpecified;
        
        private bool суммаДоначисленныхВзносовОПСFieldSpecified;
        
        private bool суммаДоначисленныхВзносовНаСтраховуюFieldSpecified;
        
        private bool суммаДоначисленныхВзносовНаНакопительнуюFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string НомерСтроки {
            get {
                return this.номерСтрокиField;
            }
            set {
                this.номерСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияОкорректировкахТипСтроки ТипСтроки {
            get {
                return this.типСтрокиField;
            }
            set {
                this.типСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Квартал {
            get {
                return this.кварталField;
            }
            set {
                this.кварталField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="gYear")]
        public string Год {
            get {
                return this.годField;
            }
            set {
                this.годField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаДоначисленныхВзносовОПС {
            get {
                return this.суммаДоначисленныхВзносовОПСField;
            }
            set {
                this.суммаДоначисленныхВзносовОПСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаДоначисленныхВзносовНаСтраховую {
            get {
                return this.суммаДоначисленныхВзносовНаСтраховуюField;
            }
            set {
                this.суммаДоначисленныхВзносовНаСтраховуюField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаДоначисленныхВзносовНаНакопительную {
            get {
                return this.суммаДоначисленныхВзносовНаНакопительнуюField;
            }
            set {
                this.суммаДоначисленныхВзносовНаНакопительнуюField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерСтрокиSpecified {
            get {
                return this.номерСтрокиFieldSpecified;
            }
            set {
                this.номерСтрокиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТипСтрокиSpecified {
            get {
                return this.типСтрокиFieldSpecified;
            }
            set {
                this.типСтрокиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КварталSpecified {
            get {
                return this.кварталFieldSpecified;
            }
            set {
                this.кварталFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ГодSpecified {
            get {
                return this.годFieldSpecified;
            }
            set {
                this.годFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоначисленныхВзносовОПСSpecified {
            get {
                return this.суммаДоначисленныхВзносовОПСFieldSpecified;
            }
            set {
                this.суммаДоначисленныхВзносовОПСFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоначисленныхВзносовНаСтраховуюSpecified {
            get {
                return this.суммаДоначисленныхВзносовНаСтраховуюFieldSpecified;
            }
            set {
                this.суммаДоначисленныхВзносовНаСтраховуюFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоначисленныхВзносовНаНакопительнуюSpecified {
            get {
                return this.суммаДоначисленныхВзносовНаНакопительнуюFieldSpecified;
            }
            set {
                this.суммаДоначисленныхВзносовНаНакопительнуюFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСведенияОсуммеВыплатИвознагражденийПоДопТарифу {
        
        private string номерСтрокиField;
        
        private ТипСведенияОсуммеВыплатИвознагражденийПоДопТарифуТипСтроки типСтрокиField;
        
        private string месяцField;
        
        private string кодСтрокиField;
        
        private ТипСведенияОсуммеВыплатИвознагражденийПоДопТарифуКодСпециальнойОценкиУсловийТруда кодСпециальнойОценкиУсловийТрудаField;
        
        private decimal суммаВыплатПоДопТарифу271Field;
        
        private bool суммаВыплатПоДопТарифу271FieldSpecified;
        
        private decimal суммаВыплатПоДопТарифу27218Field;
        
        private bool суммаВыплатПоДопТарифу27218FieldSpecified;
        
        private bool номерСтрокиFieldSpecified;
        
        private bool типСтрокиFieldSpecified;
        
        private bool месяцFieldSpecified;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool кодСпециальнойОценкиУсловийТрудаFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string НомерСтроки {
            get {
                return this.номерСтрокиField;
            }
            set {
                this.номерСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияОсуммеВыплатИвознагражденийПоДопТарифуТипСтроки ТипСтроки {
            get {
                return this.типСтрокиField;
            }
            set {
                this.типСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Месяц {
            get {
                return this.месяцField;
            }
            set {
                this.месяцField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияОсуммеВыплатИвознагражденийПоДопТарифуКодСпециальнойОценкиУсловийТруда КодСпециальнойОценкиУсловийТруда {
            get {
                return this.кодСпециальнойОценкиУсловийТрудаField;
            }
            set {
                this.кодСпециальнойОценкиУсловийТрудаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СуммаВыплатПоДопТарифу27-1", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаВыплатПоДопТарифу271 {
            get {
                return this.суммаВыплатПоДопТарифу271Field;
            }
            set {
                this.суммаВыплатПоДопТарифу271Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВыплатПоДопТарифу271Specified {
            get {
                return this.суммаВыплатПоДопТарифу271FieldSpecified;
            }
            set {
                this.суммаВыплатПоДопТарифу271FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СуммаВыплатПоДопТарифу27-2-18", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаВыплатПоДопТарифу27218 {
            get {
                return this.суммаВыплатПоДопТарифу27218Field;
            }
            set {
                this.суммаВыплатПоДопТарифу27218Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВыплатПоДопТарифу27218Specified {
            get {
                return this.суммаВыплатПоДопТарифу27218FieldSpecified;
            }
            set {
                this.суммаВыплатПоДопТарифу27218FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерСтрокиSpecified {
            get {
                return this.номерСтрокиFieldSpecified;
            }
            set {
                this.номерСтрокиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ТипСтрокиSpecified {
            get {
                return this.типСтрокиFieldSpecified;
            }
            set {
                this.типСтрокиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МесяцSpecified {
            get {
                return this.месяцFieldSpecified;
            }
            set {
                this.месяцFieldSpecified = value;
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
        public bool КодСпециальнойОценкиУсловийТрудаSpecified {
            get {
                return this.кодСпециальнойОценкиУсловийТрудаFieldSpecified;
            }
            set {
                this.кодСпециальнойОценкиУсловийТрудаFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипУчтеноПоКатегории {
        
        private string номерСтрокиField;
        
        private string кодКатегорииField;
        
        private decimal учтеноНаСтраховуюField;
        
        private decimal учтеноНаНакопительнуюField;
        
        private bool номерСтрокиFieldSpecified;
        
        private bool кодКатегорииFieldSpecified;
        
        private bool учтеноНаСтраховуюFieldSpecified;
        
        private bool учтеноНаНакопительнуюFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string НомерСтроки {
            get {
                return this.номерСтрокиField;
            }
            set {
                this.номерСтрокиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string КодКатегории {
            get {
                return this.кодКатегорииField;
            }
            set {
                this.кодКатегорииField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal УчтеноНаСтраховую {
            get {
                return this.учтеноНаСтраховуюField;
            }
            set {
                this.учтеноНаСтраховуюField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal УчтеноНаНакопительную {
            get {
                return this.учтеноНаНакопительнуюField;
            }
            set {
                this.учтеноНаНакопительнуюField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерСтрокиSpecified {
            get {
                return this.номерСтрокиFieldSpecified;
            }
            set {
                this.номерСтрокиFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодКатегорииSpecified {
            get {
                return this.кодКатегорииFieldSpecified;
            }
            set {
                this.кодКатегорииFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УчтеноНаСтраховуюSpecified {
            get {
                return this.учтеноНаСтраховуюFieldSpecified;
            }
            set {
                this.учтеноНаСтраховуюFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УчтеноНаНакопительнуюSpecified {
            get {
                return this.учтеноНаНакопительнуюFieldSpecified;
            }
            set {
                this.учтеноНаНакопительнуюFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипОтчетныйПериод2014 {
        
        private ТипОтчетныйПериод2014Квартал кварталField;
        
        private string годField;
        
        private string названиеField;
        
        private bool кварталFieldSpecified;
        
        private bool годFieldSpecified;
        
        private bool названиеFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипОтчетныйПериод2014Квартал Квартал {
            get {
                return this.кварталField;
            }
            set {
                this.кварталField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="gYear")]
        public string Год {
            get {
                return this.годField;
            }
            set {
                this.годField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="normalizedString")]
        public string Название {
            get {
                return this.названиеField;
            }
            set {
                this.названиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КварталSpecified {
            get {
                return this.кварталFieldSpecified;
            }
            set {
                this.кварталFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ГодSpecified {
            get {
                return this.годFieldSpecified;
            }
            set {
                this.годFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НазваниеSpecified {
            get {
                return this.названиеFieldSpecified;
            }
            set {
                this.названиеFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам2015 {
        
        private ТипРасчетПоНачисленнымИуплаченным2015 остатокЗадолженностиНаНачалоРасчетногоПериодаField;
        
        private ТипНачислено2015 начисленоСначалаРасчетногоПериодаField;
        
        private ТипРасчетПоНачисленнымИуплаченным2015 доначисленоСначалаРасчетногоПериодаВсегоField;
        
        private ТипДоначисленоСначалаРасчетногоПериодаПревышающие доначисленоСначалаРасчетногоПериодаПревышающиеField;
        
        private ТипРасчетПоНачисленнымИуплаченным2015 всегоКуплатеField;
        
        private ТипУплачено2015 уплаченоСначалаРасчетногоПериодаField;
        
        private ТипРасчетПоНачисленнымИуплаченным2015 остатокЗадолженностиНаКонецРасчетногоПериодаField;
        
        private bool остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified;
        
        private bool начисленоСначалаРасчетногоПериодаFieldSpecified;
        
        private bool доначисленоСначалаРасчетногоПериодаВсегоFieldSpecified;
        
        private bool доначисленоСначалаРасчетногоПериодаПревышающиеFieldSpecified;
        
        private bool всегоКуплатеFieldSpecified;
        
        private bool уплаченоСначалаРасчетногоПериодаFieldSpecified;
        
        private bool остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2015 ОстатокЗадолженностиНаНачалоРасчетногоПериода {
            get {
                return this.остатокЗадолженностиНаНачалоРасчетногоПериодаField;
            }
            set {
                this.остатокЗадолженностиНаНачалоРасчетногоПериодаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачислено2015 НачисленоСначалаРасчетногоПериода {
            get {
                return this.начисленоСначалаРасчетногоПериодаField;
            }
            set {
                this.начисленоСначалаРасчетногоПериодаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2015 ДоначисленоСначалаРасчетногоПериодаВсего {
            get {
                return this.доначисленоСначалаРасчетногоПериодаВсегоField;
            }
            set {
                this.доначисленоСначалаРасчетногоПериодаВсегоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоначисленоСначалаРасчетногоПериодаПревышающие ДоначисленоСначалаРасчетногоПериодаПревышающие {
            get {
                return this.доначисленоСначалаРасчетногоПериодаПревышающиеField;
            }
            set {
                this.доначисленоСначалаРасчетногоПериодаПревышающиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2015 ВсегоКуплате {
            get {
                return this.всегоКуплатеField;
            }
            set {
                this.всегоКуплатеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипУплачено2015 УплаченоСначалаРасчетногоПериода {
            get {
                return this.уплаченоСначалаРасчетногоПериодаField;
            }
            set {
                this.уплаченоСначалаРасчетногоПериодаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2015 ОстатокЗадолженностиНаКонецРасчетногоПериода {
            get {
                return this.остатокЗадолженностиНаКонецРасчетногоПериодаField;
            }
            set {
                this.остатокЗадолженностиНаКонецРасчетногоПериодаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокЗадолженностиНаНачалоРасчетногоПериодаSpecified {
            get {
                return this.остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified;
            }
            set {
                this.остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоСначалаРасчетногоПериодаSpecified {
            get {
                return this.начисленоСначалаРасчетногоПериодаFieldSpecified;
            }
            set {
                this.начисленоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоСначалаРасчетногоПериодаВсегоSpecified {
            get {
                return this.доначисленоСначалаРасчетногоПериодаВсегоFieldSpecified;
            }
            set {
                this.доначисленоСначалаРасчетногоПериодаВсегоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоСначалаРасчетногоПериодаПревышающиеSpecified {
            get {
                return this.доначисленоСначалаРасчетногоПериодаПревышающиеFieldSpecified;
            }
            set {
                this.доначисленоСначалаРасчетногоПериодаПревышающиеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсегоКуплатеSpecified {
            get {
                return this.всегоКуплатеFieldSpecified;
            }
            set {
                this.всегоКуплатеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УплаченоСначалаРасчетногоПериодаSpecified {
            get {
                return this.уплаченоСначалаРасчетногоПериодаFieldSpecified;
            }
            set {
                this.уплаченоСначалаРасчетногоПериодаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокЗадолженностиНаКонецРасчетногоПериодаSpecified {
            get {
                return this.остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified;
            }
            set {
                this.остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified = value;
            }
        }
    }
}
