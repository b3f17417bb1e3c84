using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_BUHMP_1_136_00_05_03_01
{
    public partial class ФайлДокументПрибУб
    {
        /// <summary>
        /// Выручка
        /// </summary>
        [XmlElement("Выруч")]
        public ФайлДокументПрибУбВыруч Выруч { get; set; }
    }

    /// <summary>
    /// Показатель отчета о финансовых результатах за отчетный и предыдущий год
    /// </summary>
    public class ФайлДокументПрибУбВыруч
    {
        [XmlAttribute("СумОтч")]
        public string СумОтч { get; set; }

        [XmlAttribute("СумПред")]
        public string СумПред { get; set; }
    }
}
