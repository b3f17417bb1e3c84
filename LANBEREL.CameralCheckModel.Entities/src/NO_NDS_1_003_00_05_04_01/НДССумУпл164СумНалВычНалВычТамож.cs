/*
 * Holds the НалВычВс, НалУплТО and НалУплНО attributes as strings for XmlSerializer.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДССумУпл164СумНалВычНалВычТамож
    {
        private string налВычВсField;

        private string налУплТОField;

        private string налУплНОField;

        /// <summary>
        /// НалВычВс is a separate attribute and is not derived from НалУплТО and НалУплНО here, so
        /// any check that they agree must be done by the caller.
        /// </summary>
        [XmlAttribute("НалВычВс")]
        public string НалВычВс
        {
            get { return this.налВычВсField; }
            set { this.налВычВсField = value; }
        }

        [XmlAttribute("НалУплТО")]
        public string НалУплТО
        {
            get { return this.налУплТОField; }
            set { this.налУплТОField = value; }
        }

        [XmlAttribute("НалУплНО")]
        public string НалУплНО
        {
            get { return this.налУплНОField; }
            set { this.налУплНОField = value; }
        }
    }
}
