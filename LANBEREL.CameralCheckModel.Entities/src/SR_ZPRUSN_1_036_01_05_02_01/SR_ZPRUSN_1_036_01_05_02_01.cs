/*
 * Maps one XML file to objects for XmlSerializer. The root class becomes the Файл element and
 * carries the file attributes. It holds one Документ element, which holds one ПРХУСН element whose
 * four attributes carry the form's data. Each constructor creates its child, so a new root already
 * has the whole chain.
 */
using System;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.SR_ZPRUSN_1_036_01_05_02_01
{
    /// <summary>
    /// Уведомление о переходе на упрощенную систему налогообложения (КНД 1150001), формат 5.02
    /// </summary>
    [XmlRoot("Файл")]
    [Serializable]
    public partial class SR_ZPRUSN_1_036_01_05_02_01
    {
        public SR_ZPRUSN_1_036_01_05_02_01()
        {
            // XmlSerializer runs this constructor before it reads, so Документ stays non-null even
            // when a file has no Документ element.
            Документ = new ФайлДокумент();
        }

        [XmlElement("Документ")]
        public ФайлДокумент Документ { get; set; }

        [XmlAttribute("ИдФайл")]
        public string ИдФайл { get; set; }

        [XmlAttribute("ВерсПрог")]
        public string ВерсПрог { get; set; }

        [XmlAttribute("ВерсФорм")]
        public string ВерсФорм { get; set; } = "5.02";
    }

    [Serializable]
    public partial class ФайлДокумент
    {
        public ФайлДокумент()
        {
            ПРХУСН = new ФайлДокументПРХУСН();
        }

        [XmlAttribute("КНД")]
        public string КНД { get; set; } = "1150001";

        [XmlAttribute("ДатаДок")]
        public string ДатаДок { get; set; }

        [XmlElement("ПРХУСН")]
        public ФайлДокументПРХУСН ПРХУСН { get; set; }
    }

    /// <summary>
    /// Сведения о переходе на УСН
    /// </summary>
    [Serializable]
    public partial class ФайлДокументПРХУСН
    {
        /// <summary>
        /// All four values are plain strings, so years and amounts reach the XML exactly as the
        /// caller formats them, and a null one is left out.
        /// </summary>
        [XmlAttribute("ГодПерех")]
        public string ГодПерех { get; set; }

        [XmlAttribute("ГодПодач")]
        public string ГодПодач { get; set; }

        [XmlAttribute("Доход9М")]
        public string Доход9М { get; set; }

        [XmlAttribute("ОстСтОснСр")]
        public string ОстСтОснСр { get; set; }
    }
}
