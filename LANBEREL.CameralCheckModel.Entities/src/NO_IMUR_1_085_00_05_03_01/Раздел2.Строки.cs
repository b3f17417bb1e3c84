using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUR_1_085_00_05_03_01
{
    public partial class ФайлДокументСумНалПУРасОбДеятРФ
    {
        /// <summary>
        /// Сумма авансового платежа (строка 210 раздела 2)
        /// </summary>
        [XmlAttribute("СумАвПлат")]
        public string СумАвПлат { get; set; }
    }

    public partial class Раздел2
    {
        /// <summary>
        /// Строка 210 - сумма авансового платежа; пустое или нечисловое значение дает 0
        /// </summary>
        [InCameralCheckName("Строка210")]
        public int Строка210 { get { return NO_IMUR_1_085_00_05_03_01_Validator.Число(_data.СумАвПлат); } }
    }
}
