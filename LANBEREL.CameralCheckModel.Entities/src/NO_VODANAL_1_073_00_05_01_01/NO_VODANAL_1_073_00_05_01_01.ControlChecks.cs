// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays. The checks read the rows of the sections under the numbers of the lines
// of the form (Строка010, ...), each mapped to the attribute of its line.
namespace LANBEREL.CameralCheckModel.Entities.NO_VODANAL_1_073_00_05_01_01
{
    using System.Xml.Serialization;

    [XmlRoot("Файл")]
    public class Файл
    {
        [XmlElement("Документ")]
        public ФайлДокумент Документ { get; set; }

        /// <summary>
        /// Раздел 1 - суммы налога по КБК и ОКТМО; пустой массив, если раздела нет
        /// </summary>
        [XmlIgnore]
        public ФайлДокументВодНалСумНалПУ[] Разделы1 => Документ?.ВодНал?.СумНалПУ ?? new ФайлДокументВодНалСумНалПУ[0];

        /// <summary>
        /// Подраздел 2.1 - расчет налога при заборе воды; пустой массив, если подраздела нет
        /// </summary>
        [XmlIgnore]
        public ФайлДокументВодНалРасчНалЗаб[] Разделы21 => Документ?.ВодНал?.РасчНалЗаб ?? new ФайлДокументВодНалРасчНалЗаб[0];

        /// <summary>
        /// Подраздел 2.2 - расчет налога при использовании водного объекта без забора воды; пустой
        /// массив, если подраздела нет
        /// </summary>
        [XmlIgnore]
        public ФайлДокументВодНалРасчНалБезЗаб[] Разделы22 => Документ?.ВодНал?.РасчНалБезЗаб ?? new ФайлДокументВодНалРасчНалБезЗаб[0];
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        [XmlElement("ВодНал")]
        public ФайлДокументВодНал ВодНал { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public class ФайлДокументВодНал
    {
        [XmlElement("СумНалПУ")]
        public ФайлДокументВодНалСумНалПУ[] СумНалПУ { get; set; }

        [XmlElement("РасчНалЗаб")]
        public ФайлДокументВодНалРасчНалЗаб[] РасчНалЗаб { get; set; }

        [XmlElement("РасчНалБезЗаб")]
        public ФайлДокументВодНалРасчНалБезЗаб[] РасчНалБезЗаб { get; set; }
    }

    /// <summary>
    /// Строка раздела 1
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументВодНалСумНалПУ
    {
        /// <summary>КБК</summary>
        [XmlAttribute("КБК")]
        public string Строка010 { get; set; }

        /// <summary>Код по ОКТМО</summary>
        [XmlAttribute("ОКТМО")]
        public string Строка020 { get; set; }
    }

    /// <summary>
    /// Подраздел 2.1 - забор воды
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументВодНалРасчНалЗаб
    {
        /// <summary>КБК</summary>
        [XmlAttribute("КБК")]
        public string Строка010 { get; set; }

        /// <summary>Код по ОКТМО</summary>
        [XmlAttribute("ОКТМО")]
        public string Строка020 { get; set; }

        /// <summary>Код вида водопользования</summary>
        [XmlAttribute("КодВидВодП")]
        public string Строка050 { get; set; }

        /// <summary>Объем забранной воды, всего</summary>
        [XmlAttribute("ОбВодЗаб")]
        public decimal Строка060 { get; set; }

        /// <summary>Объем забранной воды, не признаваемый объектом налогообложения</summary>
        [XmlAttribute("ОбВодНеОбл")]
        public decimal Строка070 { get; set; }

        /// <summary>Код цели забора воды</summary>
        [XmlAttribute("КодЦелЗаб")]
        public string Строка080 { get; set; }

        /// <summary>Объем забранной воды, признаваемый объектом налогообложения</summary>
        [XmlAttribute("ОбВодОбл")]
        public decimal Строка100 { get; set; }

        /// <summary>В том числе в пределах лимита</summary>
        [XmlAttribute("ОбВодЛим")]
        public decimal Строка101 { get; set; }

        /// <summary>В том числе сверх лимита</summary>
        [XmlAttribute("ОбВодСвЛим")]
        public decimal Строка102 { get; set; }

        /// <summary>Налоговая ставка в пределах лимита</summary>
        [XmlAttribute("СтавЛим")]
        public decimal Строка110 { get; set; }

        /// <summary>Налоговая ставка сверх лимита</summary>
        [XmlAttribute("СтавСвЛим")]
        public decimal Строка120 { get; set; }

        /// <summary>Коэффициент к налоговой ставке</summary>
        [XmlAttribute("КоэфСтав")]
        public decimal Строка130 { get; set; }

        /// <summary>Коэффициент при отсутствии водоизмерительных приборов</summary>
        [XmlAttribute("КоэфБезПрУч")]
        public decimal Строка140 { get; set; }

        /// <summary>Повышающий коэффициент</summary>
        [XmlAttribute("КоэфПов")]
        public decimal Строка150 { get; set; }

        /// <summary>Сумма налога</summary>
        [XmlAttribute("СумНал")]
        public decimal Строка160 { get; set; }
    }

    /// <summary>
    /// Подраздел 2.2 - использование водного объекта без забора воды
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ФайлДокументВодНалРасчНалБезЗаб
    {
        /// <summary>КБК</summary>
        [XmlAttribute("КБК")]
        public string Строка010 { get; set; }

        /// <summary>Код по ОКТМО</summary>
        [XmlAttribute("ОКТМО")]
        public string Строка020 { get; set; }

        /// <summary>Код вида водопользования</summary>
        [XmlAttribute("КодВидВодП")]
        public string Строка060 { get; set; }

        /// <summary>Площадь предоставленного водного пространства</summary>
        [XmlAttribute("ПлощВодПр")]
        public decimal Строка070 { get; set; }

        /// <summary>Количество произведенной электроэнергии</summary>
        [XmlAttribute("КолЭлЭн")]
        public decimal Строка080 { get; set; }

        /// <summary>Объем древесины, сплавляемой в плотах и кошелях</summary>
        [XmlAttribute("ОбДрев")]
        public decimal Строка090 { get; set; }

        /// <summary>Расстояние сплава</summary>
        [XmlAttribute("РасстСплав")]
        public decimal Строка100 { get; set; }

        /// <summary>Налоговая ставка</summary>
        [XmlAttribute("Ставка")]
        public decimal Строка110 { get; set; }

        /// <summary>Коэффициент к налоговой ставке</summary>
        [XmlAttribute("КоэфСтав")]
        public decimal Строка120 { get; set; }

        /// <summary>Сумма налога</summary>
        [XmlAttribute("СумНал")]
        public decimal Строка130 { get; set; }
    }

}
