/*
 * Maps the ЕНВД2 application file for XmlSerializer. It has the same structure as the ЕНВД1 model:
 * a root Файл element with file attributes, one Документ element with the form code and date, and
 * one ЕНВД2 element holding repeated СвПредДеят elements with КодВД attributes. These classes live
 * in their own namespace, so their names may repeat those of the other forms without clashing.
 */
using System;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.UT_ENVD2_1_503_00_05_03_01
{
    /// <summary>
    /// Заявление о постановке индивидуального предпринимателя на учет в качестве налогоплательщика ЕНВД (форма ЕНВД2, КНД 1112021),
    /// формат 5.03
    /// </summary>
    [XmlRoot("Файл")]
    [Serializable]
    public partial class UT_ENVD2_1_503_00_05_03_01
    {
        public UT_ENVD2_1_503_00_05_03_01()
        {
            // XmlSerializer calls this constructor before it reads, so Документ is never null
            // after deserialization, even if the file omits it.
            Документ = new ФайлДокумент();
        }

        [XmlElement("Документ")]
        public ФайлДокумент Документ { get; set; }

        [XmlAttribute("ИдФайл")]
        public string ИдФайл { get; set; }

        [XmlAttribute("ВерсПрог")]
        public string ВерсПрог { get; set; }

        [XmlAttribute("ВерсФорм")]
        public string ВерсФорм { get; set; } = "5.03";
    }

    [Serializable]
    public partial class ФайлДокумент
    {
        public ФайлДокумент()
        {
            // This creates the ЕНВД2 container but not its activity array. The array stays null,
            // so no СвПредДеят elements are written until a caller assigns one.
            ЕНВД2 = new ФайлДокументЕНВД2();
        }

        [XmlAttribute("КНД")]
        public string КНД { get; set; } = "1112021";

        [XmlAttribute("ДатаДок")]
        public string ДатаДок { get; set; }

        [XmlElement("ЕНВД2")]
        public ФайлДокументЕНВД2 ЕНВД2 { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументЕНВД2
    {
        /// <summary>
        /// Сведения о видах предпринимательской деятельности
        /// </summary>
        [XmlElement("СвПредДеят")]
        public ФайлДокументЕНВД2СвПредДеят[] СвПредДеят { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументЕНВД2СвПредДеят
    {
        /// <summary>
        /// Код вида предпринимательской деятельности
        /// </summary>
        [XmlAttribute("КодВД")]
        public string КодВД { get; set; }
    }
}
