/*
 * Groups the parts of one element: single СумНалОб, СумНалВыч and СумВычИн children, a repeated
 * СумВосУпл list, and the НалПУ164 attribute. XmlSerializer builds each nested object from its
 * element, leaving a single child null if its element is absent, and adds one
 * НДССумУпл164СумВосУпл to the list per repeated element.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    using System.Collections.Generic;

    public class НДССумУпл164
    {
        private НДССумУпл164СумНалОб сумНалОбField;

        private НДССумУпл164СумНалВыч сумНалВычField;

        private List<НДССумУпл164СумВосУпл> сумВосУплField;

        private НДССумУпл164СумВычИн сумВычИнField;

        private string налПУ164Field;

        [XmlElement("СумНалОб")]
        public НДССумУпл164СумНалОб СумНалОб
        {
            get { return this.сумНалОбField; }
            set { this.сумНалОбField = value; }
        }

        [XmlElement("СумНалВыч")]
        public НДССумУпл164СумНалВыч СумНалВыч
        {
            get { return this.сумНалВычField; }
            set { this.сумНалВычField = value; }
        }

        /// <summary>
        /// There is no wrapper element: each list item is written as its own СумВосУпл element next
        /// to the single children.
        /// </summary>
        [XmlElement("СумВосУпл")]
        public List<НДССумУпл164СумВосУпл> СумВосУпл
        {
            get { return this.сумВосУплField; }
            set { this.сумВосУплField = value; }
        }

        [XmlElement("СумВычИн")]
        public НДССумУпл164СумВычИн СумВычИн
        {
            get { return this.сумВычИнField; }
            set { this.сумВычИнField = value; }
        }

        /// <summary>
        /// Kept as attribute text, not as a number.
        /// </summary>
        [XmlAttribute("НалПУ164")]
        public string НалПУ164
        {
            get { return this.налПУ164Field; }
            set { this.налПУ164Field = value; }
        }
    }
}
