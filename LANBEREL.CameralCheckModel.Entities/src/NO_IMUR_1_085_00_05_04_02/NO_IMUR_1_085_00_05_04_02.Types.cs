using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUR_1_085_00_05_04_02
{
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументСвНПНПЮЛ
    {

        private ФайлДокументСвНПНПЮЛСвРеоргЮЛ свРеоргЮЛField;

        private string наимОргField;

        private string иННЮЛField;

        private string кППField;

        /// <remarks/>
        public ФайлДокументСвНПНПЮЛСвРеоргЮЛ СвРеоргЮЛ
        {
            get
            {
                return this.свРеоргЮЛField;
            }
            set
            {
                this.свРеоргЮЛField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string НаимОрг
        {
            get
            {
                return this.наимОргField;
            }
            set
            {
                this.наимОргField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string ИННЮЛ
        {
            get
            {
                return this.иННЮЛField;
            }
            set
            {
                this.иННЮЛField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string КПП
        {
            get
            {
                return this.кППField;
            }
            set
            {
                this.кППField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class ОстСтоимМес
    {

        private string стОстОНField;

        private string стЛьгИмущField;

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string СтОстОН
        {
            get
            {
                return this.стОстОНField;
            }
            set
            {
                this.стОстОНField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string СтЛьгИмущ
        {
            get
            {
                return this.стЛьгИмущField;
            }
            set
            {
                this.стЛьгИмущField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class ФИОТип
    {

        private string фамилияField;

        private string имяField;

        private string отчествоField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string Фамилия
        {
            get
            {
                return this.фамилияField;
            }
            set
            {
                this.фамилияField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string Имя
        {
            get
            {
                return this.имяField;
            }
            set
            {
                this.имяField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string Отчество
        {
            get
            {
                return this.отчествоField;
            }
            set
            {
                this.отчествоField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [Serializable()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументСумНалПУ
    {

        private System.Collections.Generic.List<ФайлДокументСумНалПУРасОб> расОбДеятРФField;

        private System.Collections.Generic.List<ФайлДокументСумНалПУИнфОбъект> объектОблНалField;

        private System.Collections.Generic.List<ФайлДокументСумНалПУРасОб1> расОБНедИОField;

        private string оКТМОField;

        private string кБКField;

        private string налПУField;

        /// <remarks/>
        [XmlArrayItemAttribute("РасОб", IsNullable = false)]
        public System.Collections.Generic.List<ФайлДокументСумНалПУРасОб> РасОбДеятРФ
        {
            get
            {
                return this.расОбДеятРФField;
            }
            set
            {
                this.расОбДеятРФField = value;
            }
        }

        /// <remarks/>
        [XmlArrayItemAttribute("ИнфОбъект", IsNullable = false)]
        public System.Collections.Generic.List<ФайлДокументСумНалПУИнфОбъект> ОбъектОблНал
        {
            get
            {
                return this.объектОблНалField;
            }
            set
            {
                this.объектОблНалField = value;
            }
        }

        /// <remarks/>
        [XmlArrayItemAttribute("РасОб", IsNullable = false)]
        public System.Collections.Generic.List<ФайлДокументСумНалПУРасОб1> РасОБНедИО
        {
            get
            {
                return this.расОБНедИОField;
            }
            set
            {
                this.расОБНедИОField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string ОКТМО
        {
            get
            {
                return this.оКТМОField;
            }
            set
            {
                this.оКТМОField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string КБК
        {
            get
            {
                return this.кБКField;
            }
            set
            {
                this.кБКField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string НалПУ
        {
            get
            {
                return this.налПУField;
            }
            set
            {
                this.налПУField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументСумНалПУРасОбДанРасСтПер
    {

        private ОстСтоимМес остСтом0101Field;

        private ОстСтоимМес остСтом0102Field;

        private ОстСтоимМес остСтом0103Field;

        private ОстСтоимМес остСтом0104Field;

        private ОстСтоимМес остСтом0105Field;

        private ОстСтоимМес остСтом0106Field;

        private ОстСтоимМес остСтом0107Field;

        private ОстСтоимМес остСтом0108Field;

        private ОстСтоимМес остСтом0109Field;

        private ОстСтоимМес остСтом0110Field;

        /// <remarks/>
        public ОстСтоимМес ОстСтом0101
        {
            get
            {
                return this.остСтом0101Field;
            }
            set
            {
                this.остСтом0101Field = value;
            }
        }

        /// <remarks/>
        public ОстСтоимМес ОстСтом0102
        {
            get
            {
                return this.остСтом0102Field;
            }
            set
            {
                this.остСтом0102Field = value;
            }
        }

        /// <remarks/>
        public ОстСтоимМес ОстСтом0103
        {
            get
            {
                return this.остСтом0103Field;
            }
            set
            {
                this.остСтом0103Field = value;
            }
        }

        /// <remarks/>
        public ОстСтоимМес ОстСтом0104
        {
            get
            {
                return this.остСтом0104Field;
            }
            set
            {
                this.остСтом0104Field = value;
            }
        }

        /// <remarks/>
        public ОстСтоимМес ОстСтом0105
        {
            get
            {
                return this.остСтом0105Field;
            }
            set
            {
                this.остСтом0105Field = value;
            }
        }

        /// <remarks/>
        public ОстСтоимМес ОстСтом0106
        {
            get
            {
                return this.остСтом0106Field;
            }
            set
            {
                this.остСтом0106Field = value;
            }
        }

        /// <remarks/>
        public ОстСтоимМес ОстСтом0107
        {
            get
            {
                return this.остСтом0107Field;
            }
            set
            {
                this.остСтом0107Field = value;
            }
        }

        /// <remarks/>
        public ОстСтоимМес ОстСтом0108
        {
            get
            {
                return this.остСтом0108Field;
            }
            set
            {
                this.остСтом0108Field = value;
            }
        }

        /// <remarks/>
        public ОстСтоимМес ОстСтом0109
        {
            get
            {
                return this.остСтом0109Field;
            }
            set
            {
                this.остСтом0109Field = value;
            }
        }

        /// <remarks/>
        public ОстСтоимМес ОстСтом0110
        {
            get
            {
                return this.остСтом0110Field;
            }
            set
            {
                this.остСтом0110Field = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументСумНалПУРасОбРасчАванПл
    {

        private string стИмущField;

        private string кодНалЛьгField;

        private string стИмущНеоблField;

        private string долСтField;

        private string кодЛгПНСField;

        private double налСтавField;

        private decimal кждField;

        private bool кждFieldSpecified;

        private string сумАвИсчислField;

        private string кодЛгУменField;

        private string сумЛгУменField;

        private string стОстВсField;

        [XmlAttributeAttribute(DataType = "integer")]
        public string СтИмущ
        {
            get
            {
                return this.стИмущField;
            }
            set
            {
                this.стИмущField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string КодНалЛьг
        {
            get
            {
                return this.кодНалЛьгField;
            }
            set
            {
                this.кодНалЛьгField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string СтИмущНеобл
        {
            get
            {
                return this.стИмущНеоблField;
            }
            set
            {
                this.стИмущНеоблField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string ДолСт
        {
            get
            {
                return this.долСтField;
            }
            set
            {
                this.долСтField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string КодЛгПНС
        {
            get
            {
                return this.кодЛгПНСField;
            }
            set
            {
                this.кодЛгПНСField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double НалСтав
        {
            get
            {
                return this.налСтавField;
            }
            set
            {
                this.налСтавField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal Кжд
        {
            get
            {
                return this.кждField;
            }
            set
            {
                this.кждField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool КждSpecified
        {
            get
            {
                return this.кждFieldSpecified;
            }
            set
            {
                this.кждFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string СумАвИсчисл
        {
            get
            {
                return this.сумАвИсчислField;
            }
            set
            {
                this.сумАвИсчислField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string КодЛгУмен
        {
            get
            {
                return this.кодЛгУменField;
            }
            set
            {
                this.кодЛгУменField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string СумЛгУмен
        {
            get
            {
                return this.сумЛгУменField;
            }
            set
            {
                this.сумЛгУменField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string СтОстВс
        {
            get
            {
                return this.стОстВсField;
            }
            set
            {
                this.стОстВсField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументСумНалПУИнфОбъект
    {

        private string кадастНомField;

        private string условНомField;

        private string инвентНомField;

        private string оКОФField;

        private string стОстВсField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string КадастНом
        {
            get
            {
                return this.кадастНомField;
            }
            set
            {
                this.кадастНомField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string УсловНом
        {
            get
            {
                return this.условНомField;
            }
            set
            {
                this.условНомField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string ИнвентНом
        {
            get
            {
                return this.инвентНомField;
            }
            set
            {
                this.инвентНомField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string ОКОФ
        {
            get
            {
                return this.оКОФField;
            }
            set
            {
                this.оКОФField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string СтОстВс
        {
            get
            {
                return this.стОстВсField;
            }
            set
            {
                this.стОстВсField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументСумНалПУРасОб1
    {

        private ФайлДокументСумНалПУРасОбВидИмущ1 видИмущField;

        private string номКадЗданField;

        private string номКадПомField;

        private string стКадастрField;

        private string стКадастрНеоблField;

        private string доляПравСобField;

        private string доля_63782Field;

        private string кодНалЛьгField;

        private string долСтField;

        private string кодЛгПНСField;

        private double налСтавField;

        private string коэфКField;

        private string сумАвИсчислField;

        private string кодЛгУменField;

        private string сумЛгУменField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public ФайлДокументСумНалПУРасОбВидИмущ1 ВидИмущ
        {
            get
            {
                return this.видИмущField;
            }
            set
            {
                this.видИмущField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string НомКадЗдан
        {
            get
            {
                return this.номКадЗданField;
            }
            set
            {
                this.номКадЗданField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string НомКадПом
        {
            get
            {
                return this.номКадПомField;
            }
            set
            {
                this.номКадПомField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string СтКадастр
        {
            get
            {
                return this.стКадастрField;
            }
            set
            {
                this.стКадастрField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string СтКадастрНеобл
        {
            get
            {
                return this.стКадастрНеоблField;
            }
            set
            {
                this.стКадастрНеоблField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string ДоляПравСоб
        {
            get
            {
                return this.доляПравСобField;
            }
            set
            {
                this.доляПравСобField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute("Доля_6.378.2")]
        public string Доля_63782
        {
            get
            {
                return this.доля_63782Field;
            }
            set
            {
                this.доля_63782Field = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string КодНалЛьг
        {
            get
            {
                return this.кодНалЛьгField;
            }
            set
            {
                this.кодНалЛьгField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string ДолСт
        {
            get
            {
                return this.долСтField;
            }
            set
            {
                this.долСтField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string КодЛгПНС
        {
            get
            {
                return this.кодЛгПНСField;
            }
            set
            {
                this.кодЛгПНСField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double НалСтав
        {
            get
            {
                return this.налСтавField;
            }
            set
            {
                this.налСтавField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string КоэфК
        {
            get
            {
                return this.коэфКField;
            }
            set
            {
                this.коэфКField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string СумАвИсчисл
        {
            get
            {
                return this.сумАвИсчислField;
            }
            set
            {
                this.сумАвИсчислField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string КодЛгУмен
        {
            get
            {
                return this.кодЛгУменField;
            }
            set
            {
                this.кодЛгУменField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "integer")]
        public string СумЛгУмен
        {
            get
            {
                return this.сумЛгУменField;
            }
            set
            {
                this.сумЛгУменField = value;
            }
        }
    }


}
