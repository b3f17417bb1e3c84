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
    public class ФайлДокументПрилТребНДССведРазд10ЖУчВыстСчФСтр
    {

        /// <summary>
        /// Заполняется следующим образом: 
        /// 01 - в счете-фактуре есть ошибки; 
        /// 02 – ошибки в книге покупок
        /// </summary>
        [XmlElement("СпрКодОш")]
        public СпрКодОшТип[] СпрКодОш { get; set; }

        /// <summary>
        /// Код вида операции
        /// </summary>
        [XmlElement("КодВидОпер")]
        public string[] КодВидОпер { get; set; }

        /// <summary>
        /// Сведения о покупателе
        /// </summary>
        public СвУчСдТип СвПокуп { get; set; }

        /// <summary>
        /// Сведения о посреднической деятельности
        /// </summary>
        [XmlElement("СвПосрДеят")]
        public ФайлДокументПрилТребНДССведРазд10ЖУчВыстСчФСтрСвПосрДеят[] СвПосрДеят { get; set; }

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
        /// Дата исправления корректировочного счета-фактуры
        /// </summary>
        [XmlAttribute]
        public string ДатаИспрКСчФ { get; set; }

    }
}
