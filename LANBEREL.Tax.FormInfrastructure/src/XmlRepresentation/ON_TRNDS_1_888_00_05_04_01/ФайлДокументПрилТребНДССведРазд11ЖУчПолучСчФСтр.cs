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
    public class ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтр
    {

        /// <summary>
        /// Заполняется следующим образом:
        /// 01 - в счете-фактуре есть ошибки; 
        /// 02 – ошибки в журнале учета полученных счетов-фактур
        /// </summary>
        [XmlElement("СпрКодОш")]
        public СпрКодОшТип[] СпрКодОш { get; set; }

        /// <summary>
        /// Код вида операции
        /// </summary>
        [XmlElement("КодВидОпер")]
        public string[] КодВидОпер { get; set; }

        /// <summary>
        /// Сведения о продавце (третьем лице)
        /// </summary>
        public СвУчСдТип СвПрод { get; set; }

        /// <summary>
        /// Сведения о комиссионере (агенте)
        /// </summary>
        public СвУчСдТип СвКомис { get; set; }

        [XmlElement("ПериодЗап")]
        public ПериодЗапТип[] ПериодЗап { get; set; }

        /// <summary>
        /// Номер порядковый
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        public string НомерПор { get; set; }

        /// <summary>
        /// Номер счета-фактуры, полученного от продавца (посреднической организации (третьего лица))
        /// </summary>
        [XmlAttribute]
        public string НомСчФПрод { get; set; }

        /// <summary>
        /// Дата выставления счета-фактуры, полученного от продавца (посреднической организации (третьего лица))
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
        /// Номер корректировочного счета-фактуры, полученного от продавца (посреднической организации (третьего лица))
        /// </summary>
        [XmlAttribute]
        public string НомКСчФПрод { get; set; }

        /// <summary>
        /// Дата выставления корректировочного счета-фактуры, полученного от продавца (посреднической организации (третьего лица))
        /// </summary>
        [XmlAttribute]
        public string ДатаКСчФПрод { get; set; }

        /// <summary>
        /// Номер исправления корректировочного счета-фактуры
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        public string НомИспрКСчФ { get; set; }

        /// <summary>
        /// Дата исправления корректировочного счета-фактуры
        /// </summary>
        [XmlAttribute]
        public string ДатаИспрКСчФ { get; set; }

        /// <summary>
        /// Код вида сделки
        /// </summary>
        [XmlAttribute]
        public ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд КодВидСд { get; set; }

        /// <summary>
        /// Код валюты
        /// </summary>
        [XmlAttribute]
        public string ОКВ { get; set; }

        /// <summary>
        /// Стоимость товаров (работ, услуг, имущественных прав) по счету-фактуре, всего
        /// </summary>
        [XmlAttribute]
        public decimal СтоимТовСчФВс { get; set; }

        /// <summary>
        /// Общая сумма налога, предъявленная продавцом
        /// </summary>
        [XmlAttribute]
        public decimal СумНДССчФ { get; set; }

        [XmlIgnore]
        public bool СумНДССчФSpecified { get; set; }

        /// <summary>
        /// Стоимость товаров (работ, услуг, имущественных прав) по корректировочному счету-фактуре в части уменьшения стоимости
        /// </summary>
        [XmlAttribute]
        public decimal РазСтКСчФУм { get; set; }

        [XmlIgnore]
        public bool РазСтКСчФУмSpecified { get; set; }

        /// <summary>
        /// Стоимость товаров (работ, услуг, имущественных прав) по корректировочному счету-фактуре в части увеличения стоимости
        /// </summary>
        [XmlAttribute]
        public decimal РазСтКСчФУв { get; set; }

        [XmlIgnore]
        public bool РазСтКСчФУвSpecified { get; set; }

        /// <summary>
        /// Общая сумма налога по корректировочному счету-фактуре в части уменьшения суммы налога
        /// </summary>
        [XmlAttribute]
        public decimal РазНДСКСчФУм { get; set; }

        [XmlIgnore]
        public bool РазНДСКСчФУмSpecified { get; set; }

        /// <summary>
        /// Общая сумма налога по корректировочному счету-фактуре в части увеличения суммы налога
        /// </summary>
        [XmlAttribute]
        public decimal РазНДСКСчФУв { get; set; }

        [XmlIgnore]
        public bool РазНДСКСчФУвSpecified { get; set; }

    }
}
