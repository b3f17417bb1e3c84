/*
 * Models an element with a repeated СумОпер4 list, optional СумОпер1010447 and СумОпер1010448
 * children and the СумИсчислИтог attribute. The list items are НДСНалПодтв0СумОпер4 objects, and
 * each optional child stays null when its element is absent.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    using System.Collections.Generic;

    public class НДСНалПодтв0
    {
        private List<НДСНалПодтв0СумОпер4> сумОпер4Field;

        private НДСНалПодтв0СумОпер1010447 СумОпер1010447Field;

        private НДСНалПодтв0СумОпер1010448 СумОпер1010448Field;

        private string СумИсчислИтогField;

        /// <summary>
        /// Items serialize as sibling СумОпер4 elements without a wrapper; a null or empty list
        /// writes none.
        /// </summary>
        [XmlElement("СумОпер4")]
        public List<НДСНалПодтв0СумОпер4> СумОпер4
        {
            get { return this.сумОпер4Field; }
            set { this.сумОпер4Field = value; }
        }

        [XmlElement("СумОпер1010447")]
        public НДСНалПодтв0СумОпер1010447 СумОпер1010447
        {
            get { return this.СумОпер1010447Field; }
            set { this.СумОпер1010447Field = value; }
        }

        [XmlElement("СумОпер1010448")]
        public НДСНалПодтв0СумОпер1010448 СумОпер1010448
        {
            get { return this.СумОпер1010448Field; }
            set { this.СумОпер1010448Field = value; }
        }

        [XmlAttribute("СумИсчислИтог")]
        public string СумИсчислИтог
        {
            get { return this.СумИсчислИтогField; }
            set { this.СумИсчислИтогField = value; }
        }
    }
}
