/*
 * Models an element holding a repeated СумОпер6 list, two optional single children СумОпер1010449
 * and СумОпер1010450, and four total attributes kept as strings. XmlSerializer fills the list from
 * repeated СумОпер6 elements and sets each single child only when its element is present, so
 * callers must check for null before reading them.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    using System.Collections.Generic;

    public class НДСНалНеПодтв0
    {
        private List<НДСНалНеПодтв0СумОпер6> сумОпер6Field;

        private НДСНалНеПодтв0СумОпер1010449 СумОпер1010449Field;

        private НДСНалНеПодтв0СумОпер1010450 СумОпер1010450Field;

        private string налБазаИтField;

        private string сумНал164ИтField;

        private string налВычНеПодИтField;

        private string налИсчислИтField;

        [XmlElement("СумОпер6")]
        public List<НДСНалНеПодтв0СумОпер6> СумОпер6
        {
            get { return this.сумОпер6Field; }
            set { this.сумОпер6Field = value; }
        }

        /// <summary>
        /// Left null when the input has no СумОпер1010449 element, and omitted on output while
        /// null.
        /// </summary>
        [XmlElement("СумОпер1010449")]
        public НДСНалНеПодтв0СумОпер1010449 СумОпер1010449
        {
            get { return this.СумОпер1010449Field; }
            set { this.СумОпер1010449Field = value; }
        }

        [XmlElement("СумОпер1010450")]
        public НДСНалНеПодтв0СумОпер1010450 СумОпер1010450
        {
            get { return this.СумОпер1010450Field; }
            set { this.СумОпер1010450Field = value; }
        }

        /// <summary>
        /// All four totals are raw attribute text and are not computed from the children here;
        /// summing or comparing them needs the caller to parse them first.
        /// </summary>
        [XmlAttribute("НалБазаИт")]
        public string НалБазаИт
        {
            get { return this.налБазаИтField; }
            set { this.налБазаИтField = value; }
        }

        [XmlAttribute("СумНал164Ит")]
        public string СумНал164Ит
        {
            get { return this.сумНал164ИтField; }
            set { this.сумНал164ИтField = value; }
        }

        [XmlAttribute("НалВычНеПодИт")]
        public string НалВычНеПодИт
        {
            get { return this.налВычНеПодИтField; }
            set { this.налВычНеПодИтField = value; }
        }

        [XmlAttribute("НалИсчислИт")]
        public string НалИсчислИт
        {
            get { return this.налИсчислИтField; }
            set { this.налИсчислИтField = value; }
        }
    }
}
