/*
 * Models an XML element whose СумПер children become a list of НДСНалВычПред0СумПер, each holding
 * its own СумОпер5 list, while the two totals stay as raw attribute strings.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    using System.Collections.Generic;

    public class НДСНалВычПред0
    {
        private List<НДСНалВычПред0СумПер> СумПерField;

        private string СумВозмПдтвField;

        private string СумВозмНеПдтвField;

        /// <summary>
        /// XmlElement on a list writes each item as a sibling СумПер element with no wrapper, so a
        /// null or empty list writes nothing.
        /// </summary>
        [XmlElement("СумПер")]
        public List<НДСНалВычПред0СумПер> СумПер
        {
            get { return this.СумПерField; }
            set { this.СумПерField = value; }
        }

        [XmlAttribute("СумВозмПдтв")]
        public string СумВозмПдтв
        {
            get { return this.СумВозмПдтвField; }
            set { this.СумВозмПдтвField = value; }
        }

        [XmlAttribute("СумВозмНеПдтв")]
        public string СумВозмНеПдтв
        {
            get { return this.СумВозмНеПдтвField; }
            set { this.СумВозмНеПдтвField = value; }
        }
    }
}
