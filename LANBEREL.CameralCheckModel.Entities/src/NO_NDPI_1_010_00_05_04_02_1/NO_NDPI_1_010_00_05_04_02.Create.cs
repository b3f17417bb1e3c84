using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_04_02_1
{
    public partial class NO_NDPI_1_010_00_05_04_02
    {
        public static NO_NDPI_1_010_00_05_04_02 Create(Stream declarationContent)
        {
            var serializer = new XmlSerializer(typeof(NO_NDPI_1_010_00_05_04_02));
            var result = (NO_NDPI_1_010_00_05_04_02)serializer.Deserialize(declarationContent);
            declarationContent.Position = 0;
            return result;
        }

        /// <summary>
        /// Сумма строк 030 раздела 1 (налог к уплате) по всем КБК и ОКТМО; пустые и нечисловые
        /// значения дают 0
        /// </summary>
        [XmlIgnore]
        public int Строка030 { get { return Р_1Строки.Sum(р => NO_NDPI_1_010_00_05_04_02_Validator.Число(р.Р1стр030)); } }
    }
}
