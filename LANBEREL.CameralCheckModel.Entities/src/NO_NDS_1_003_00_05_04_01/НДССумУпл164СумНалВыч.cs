/*
 * Maps the СумНалВыч element of НДССумУпл164 to eight string attributes. XmlSerializer matches
 * each value by the name in its XmlAttribute, so the order of the properties, which differs from
 * the field order, does not change which values are read, and attribute order carries no meaning
 * in XML.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДССумУпл164СумНалВыч
    {
        private string налВычОбщField;

        private string налПредНППокField;

        private string налИсчСМРField;

        private string налИсчПродField;

        private string налУплПокНАField;

        private string НалПредНППриобField;

        private string НалУплТаможField;

        /// <summary>
        /// The fields carry no XML attributes of their own; serialization goes only through the
        /// public properties below.
        /// </summary>
        private string НалУплНОТовТСField;
        [XmlAttribute("НалПредНППриоб")]
        public string НалПредНППриоб
        {
            get { return this.НалПредНППриобField; }
            set { this.НалПредНППриобField = value; }
        }

        [XmlAttribute("НалПредНППок")]
        public string НалПредНППок
        {
            get { return this.налПредНППокField; }
            set { this.налПредНППокField = value; }
        }

        [XmlAttribute("НалИсчСМР")]
        public string НалИсчСМР
        {
            get { return this.налИсчСМРField; }
            set { this.налИсчСМРField = value; }
        }

        [XmlAttribute("НалУплТамож")]
        public string НалУплТамож
        {
            get { return this.НалУплТаможField; }
            set { this.НалУплТаможField = value; }
        }

        [XmlAttribute("НалУплНОТовТС")]
        public string НалУплНОТовТС
        {
            get { return this.НалУплНОТовТСField; }
            set { this.НалУплНОТовТСField = value; }
        }

        [XmlAttribute("НалИсчПрод")]
        public string НалИсчПрод
        {
            get { return this.налИсчПродField; }
            set { this.налИсчПродField = value; }
        }

        [XmlAttribute("НалУплПокНА")]
        public string НалУплПокНА
        {
            get { return this.налУплПокНАField; }
            set { this.налУплПокНАField = value; }
        }

        /// <summary>
        /// НалВычОбщ is stored independently of the other seven values, and nothing here keeps it
        /// equal to any sum of them.
        /// </summary>
        [XmlAttribute("НалВычОбщ")]
        public string НалВычОбщ
        {
            get { return this.налВычОбщField; }
            set { this.налВычОбщField = value; }
        }
    }
}
