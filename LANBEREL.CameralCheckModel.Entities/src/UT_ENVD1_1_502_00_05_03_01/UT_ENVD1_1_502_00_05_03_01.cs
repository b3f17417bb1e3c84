/*
 * Maps the ЕНВД1 application file for XmlSerializer. The root Файл element carries the file
 * attributes and holds one Документ element with the form code and date. Документ holds one ЕНВД1
 * element that lists activity kinds as repeated СвПредДеят elements, each with a КодВД attribute.
 * The constructors create Документ and ЕНВД1 but not the activity array, which stays null until a
 * caller assigns it.
 */
using System;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.UT_ENVD1_1_502_00_05_03_01
{
    /// <summary>
    /// Заявление о постановке организации на учет в качестве налогоплательщика ЕНВД (форма ЕНВД1, КНД 1111021),
    /// формат 5.03
    /// </summary>
    [XmlRoot("Файл")]
    [Serializable]
    public partial class UT_ENVD1_1_502_00_05_03_01
    {
        public UT_ENVD1_1_502_00_05_03_01()
        {
            // Documents built in code and documents read from XML both start with a Документ
            // object, because XmlSerializer calls this constructor first.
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
            // Only the ЕНВД1 container is created here. Its СвПредДеят array is null, and a null
            // array produces no СвПредДеят elements on save.
            ЕНВД1 = new ФайлДокументЕНВД1();
        }

        [XmlAttribute("КНД")]
        public string КНД { get; set; } = "1111021";

        [XmlAttribute("ДатаДок")]
        public string ДатаДок { get; set; }

        [XmlElement("ЕНВД1")]
        public ФайлДокументЕНВД1 ЕНВД1 { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументЕНВД1
    {
        /// <summary>
        /// Сведения о видах предпринимательской деятельности
        /// </summary>
        [XmlElement("СвПредДеят")]
        public ФайлДокументЕНВД1СвПредДеят[] СвПредДеят { get; set; }
    }

    [Serializable]
    public partial class ФайлДокументЕНВД1СвПредДеят
    {
        /// <summary>
        /// Код вида предпринимательской деятельности
        /// </summary>
        [XmlAttribute("КодВД")]
        public string КодВД { get; set; }
    }
}
