/*
 * Holds the НалВыч171Общ and НалВычКапСтр attributes as strings and relies on XmlSerializer and
 * its implicit parameterless constructor.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДССумУпл164СумНалВычНалВыч171
    {
        private string налВыч171ОбщField;

        private string налВычКапСтрField;

        [XmlAttribute("НалВыч171Общ")]
        public string НалВыч171Общ
        {
            get { return this.налВыч171ОбщField; }
            set { this.налВыч171ОбщField = value; }
        }

        [XmlAttribute("НалВычКапСтр")]
        public string НалВычКапСтр
        {
            get { return this.налВычКапСтрField; }
            set { this.налВычКапСтрField = value; }
        }
    }
}
