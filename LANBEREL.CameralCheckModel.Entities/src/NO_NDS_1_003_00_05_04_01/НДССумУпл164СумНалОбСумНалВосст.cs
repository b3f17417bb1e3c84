/*
 * Maps the СумНалВосст element to three string attributes.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДССумУпл164СумНалОбСумНалВосст
    {
        private string сумНалВсField;

        private string СумНал170_3_3Field;

        private string СумНалОперСт0Field;

        [XmlAttribute("СумНалВс")]
        public string СумНалВс
        {
            get { return this.сумНалВсField; }
            set { this.сумНалВсField = value; }
        }

        /// <summary>
        /// The attribute name СумНал170.3.3 contains dots, so the property uses underscores and the
        /// XmlAttribute string carries the exact name.
        /// </summary>
        [XmlAttribute("СумНал170.3.3")]
        public string СумНал170_3_3
        {
            get { return this.СумНал170_3_3Field; }
            set { this.СумНал170_3_3Field = value; }
        }

        [XmlAttribute("СумНалОперСт0")]
        public string СумНалОперСт0
        {
            get { return this.СумНалОперСт0Field; }
            set { this.СумНалОперСт0Field = value; }
        }
    }
}
