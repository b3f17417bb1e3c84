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
    public class ФайлДокументПрилТребНДССведРазд10ЖУчВыстСчФСтрСвПосрДеят
    {

        /// <summary>
        /// Сведения о продавце
        /// </summary>
        public СвУчСдТип СвПрод { get; set; }

        /// <summary>
        /// Номер счета-фактуры, полученного от продавца
        /// </summary>
        [XmlAttribute]
        public string НомСчФОтПрод { get; set; }

        /// <summary>
        /// Дата выставления счета-фактуры, полученного от продавца
        /// </summary>
        [XmlAttribute]
        public string ДатаСчФОтПрод { get; set; }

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

        [XmlIgnore]
        public bool СтоимТовСчФВсSpecified { get; set; }

        /// <summary>
        /// НДС по счету-фактуре
        /// </summary>
        [XmlAttribute]
        public decimal СумНДССчФ { get; set; }

        [XmlIgnore]
        public bool СумНДССчФSpecified { get; set; }

        /// <summary>
        /// Стоимость товаров (работ, услуг, имущественных прав) по корректировочному счету-фактуре в части уменьшения стоимости, всего
        /// </summary>
        [XmlAttribute]
        public decimal РазСтКСчФУм { get; set; }

        [XmlIgnore]
        public bool РазСтКСчФУмSpecified { get; set; }

        /// <summary>
        /// Стоимость товаров (работ, услуг, имущественных прав) по корректировочному счету-фактуре в части увеличения стоимости, всего
        /// </summary>
        [XmlAttribute]
        public decimal РазСтКСчФУв { get; set; }

        [XmlIgnore]
        public bool РазСтКСчФУвSpecified { get; set; }

        /// <summary>
        /// Сумма НДС по корректировочному счету-фактуре в части уменьшения суммы НДС
        /// </summary>
        [XmlAttribute]
        public decimal РазНДСКСчФУм { get; set; }

        [XmlIgnore]
        public bool РазНДСКСчФУмSpecified { get; set; }

        /// <summary>
        /// Сумма НДС по корректировочному счету-фактуре в части увеличения суммы НДС
        /// </summary>
        [XmlAttribute]
        public decimal РазНДСКСчФУв { get; set; }

        [XmlIgnore]
        public bool РазНДСКСчФУвSpecified { get; set; }

    }
}
