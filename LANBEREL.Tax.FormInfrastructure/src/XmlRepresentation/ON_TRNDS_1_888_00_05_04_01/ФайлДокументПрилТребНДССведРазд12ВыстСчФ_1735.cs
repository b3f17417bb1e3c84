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
    public class ФайлДокументПрилТребНДССведРазд12ВыстСчФ_1735
    {
        /// <summary>
        /// Заполняется следующим образом: 
        /// 01 - документ о принятии на учет товаров (работ, услуг) содержит ошибки.
        /// </summary>
        [XmlElement("СпрКодОш")]
        public СпрКодОшТип[] СпрКодОш { get; set; }

        /// <summary>
        /// Сведения о покупателе
        /// </summary>
        public СвУчСдТип СвПокуп { get; set; }

        [XmlElement("ПериодЗап")]
        public ПериодЗапТип[] ПериодЗап { get; set; }

        /// <summary>
        /// Номер  исходящий документа о принятии на учет товаров (работ, услуг)
        /// </summary>
        [XmlAttribute]
        public string НомСчФ { get; set; }

        /// <summary>
        /// Дата составления документа о принятии на учет товаров (работ, услуг)
        /// </summary>
        [XmlAttribute]
        public string ДатаСчФ { get; set; }

        /// <summary>
        /// Код валюты
        /// </summary>
        [XmlAttribute]
        public string ОКВ { get; set; }

        /// <summary>
        /// Стоимость товаров (работ, услуг, имущественных прав) без налога, всего
        /// </summary>
        [XmlAttribute]
        public decimal СтоимТовБНалВс { get; set; }

        /// <summary>
        /// Сумма налога, предъявленная покупателю
        /// </summary>
        [XmlAttribute]
        public decimal СумНалПокуп { get; set; }

        /// <summary>
        /// Стоимость товаров (работ, услуг, имущественных прав) с налогом, всего
        /// </summary>
        [XmlAttribute]
        public decimal СтоимТовСНалВс { get; set; }

    }
}
