/*
 * Models one СведНалГодИ item inside НДССумУпл164СумВычИн, holding the КППИнУч, СумНалИсч and
 * СумНалВыч attributes as strings.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДССумУпл164СведНалГодИ
    {
        private string кППИнУчField;

        private string сумНалИсчField;

        private string сумНалВычField;

        [XmlAttribute("КППИнУч")]
        public string КППИнУч
        {
            get { return this.кППИнУчField; }
            set { this.кППИнУчField = value; }
        }

        [XmlAttribute("СумНалИсч")]
        public string СумНалИсч
        {
            get { return this.сумНалИсчField; }
            set { this.сумНалИсчField = value; }
        }

        /// <summary>
        /// Shares its name with the СумНалВыч element of НДССумУпл164, but here it is only a string
        /// attribute on this item.
        /// </summary>
        [XmlAttribute("СумНалВыч")]
        public string СумНалВыч
        {
            get { return this.сумНалВычField; }
            set { this.сумНалВычField = value; }
        }
    }
}
