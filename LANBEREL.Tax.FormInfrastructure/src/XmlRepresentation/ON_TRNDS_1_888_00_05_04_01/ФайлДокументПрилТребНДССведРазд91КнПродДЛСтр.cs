using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_04_01
{
    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументПрилТребНДССведРазд91КнПродДЛСтр
    {
        //Заполняется на продавца
        /// <summary>
        /// Заполняется следующим образом: 
        /// 01 - в счете-фактуре есть ошибки; 
        /// 02 - ошибки в книге продаж
        /// </summary>
        [XmlElement("СпрКодОш")]
        public СпрКодОшТип[] СпрКодОш { get; set; }

        //Заполняется на продавца
        /// <summary>
        /// Заполняется (предпоследним знаком) следующим образом: 
        /// 0 – первичные или ранее пересылаемые корректировочные документы;
        /// 1 - вновь выявленные корректировочные документы
        /// </summary>
        [XmlElement("КодВидОпер")]
        public string[] КодВидОпер { get; set; }

        [XmlElement("ДокПдтвОпл")]
        public ФайлДокументПрилТребНДССведРазд91КнПродДЛСтрДокПдтвОпл[] ДокПдтвОпл { get; set; }

        /// <summary>
        /// Сведения о покупателе
        /// </summary>
        [XmlElement("СвПокуп")]
        public СвУчСдТип[] СвПокуп { get; set; }

        /// <summary>
        /// Сведения о продавце, заполнившем разделы 11 и 12 
        /// (заполняется, если разделы 11 и 12 заполняет третье лицо)
        /// </summary>
        public СвУчСдТип СвПос { get; set; }

        [XmlElement("ПериодЗап")]
        public ПериодЗапТип[] ПериодЗап { get; set; }

        /// <summary>
        /// Номер порядковый
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        public string НомерПор { get; set; }

        /// <summary>
        /// Номер счета-фактуры продавца
        /// </summary>
        [XmlAttribute]
        public string НомСчФПрод { get; set; }

        /// <summary>
        /// Дата выставления счета-фактуры продавца
        /// </summary>
        [XmlAttribute]
        public string ДатаСчФПрод { get; set; }

        /// <summary>
        /// Номер исправления счета-фактуры
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        public string НомИспрСчФ { get; set; }

        /// <summary>
        /// Дата исправления счета-фактуры
        /// </summary>
        [XmlAttribute]
        public string ДатаИспрСчФ { get; set; }

        /// <summary>
        /// Номер корректировочного счета-фактуры продавца
        /// </summary>
        [XmlAttribute]
        public string НомКСчФПрод { get; set; }

        /// <summary>
        /// Дата выставления корректировочного счета-фактуры продавца
        /// </summary>
        [XmlAttribute]
        public string ДатаКСчФПрод { get; set; }

        /// <summary>
        /// Номер исправления корректировочного счета-фактуры продавца
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        public string НомИспрКСчФ { get; set; }

        /// <summary>
        /// Дата исправления корректировочного счета-фактуры продавца
        /// </summary>
        [XmlAttribute]
        public string ДатаИспрКСчФ { get; set; }

        /// <summary>
        /// Код валюты
        /// </summary>
        [XmlAttribute]
        public string ОКВ { get; set; }

        /// <summary>
        /// Стоимость продаж всего, в том числе НДС:
        /// </summary>
        [XmlAttribute]
        public decimal СтоимПродСФВ { get; set; }

        [XmlIgnore]
        public bool СтоимПродСФВSpecified { get; set; }

        /// <summary>
        /// УСТАРЕЛО, НЕ ИСПОЛЬЗОВАТЬ. Стоимость продаж, облагаемых по ставке 18%
        /// </summary>
        [XmlAttribute]
        public decimal СтоимПродСФ18 { get; set; }

        [XmlIgnore]
        public bool СтоимПродСФ18Specified { get; set; }

        /// <summary>
        /// УСТАРЕЛО, НЕ ИСПОЛЬЗОВАТЬ. Стоимость продаж, облагаемых по ставке 10%
        /// </summary>
        [XmlAttribute]
        public decimal СтоимПродСФ10 { get; set; }

        [XmlIgnore]
        public bool СтоимПродСФ10Specified { get; set; }

        /// <summary>
        /// УСТАРЕЛО, НЕ ИСПОЛЬЗОВАТЬ. Стоимость продаж, облагаемых по ставке 0%
        /// </summary>
        [XmlAttribute]
        public decimal СтоимПродСФ0 { get; set; }

        [XmlIgnore]
        public bool СтоимПродСФ0Specified { get; set; }

        /// <summary>
        /// УСТАРЕЛО, НЕ ИСПОЛЬЗОВАТЬ. 
        /// НДС по реализации товаров, работ, услуг, реализации имущественных прав по ставке 18%.
        /// </summary>
        [XmlAttribute]
        public decimal СумНДССФ18 { get; set; }

        [XmlIgnore]
        public bool СумНДССФ18Specified { get; set; }

        /// <summary>
        /// УСТАРЕЛО, НЕ ИСПОЛЬЗОВАТЬ. 10%
        /// </summary>
        [XmlAttribute]
        public decimal СумНДССФ10 { get; set; }

        [XmlIgnore]
        public bool СумНДССФ10Specified { get; set; }

        /// <summary>
        /// Стоимость продаж, освобождаемых от налога
        /// </summary>
        [XmlAttribute]
        public decimal СтоимПродОсв { get; set; }

        [XmlIgnore]
        public bool СтоимПродОсвSpecified { get; set; }
    }
}
