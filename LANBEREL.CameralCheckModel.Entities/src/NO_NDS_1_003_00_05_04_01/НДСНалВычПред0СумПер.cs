/*
 * Models one СумПер entry inside НДСНалВычПред0, with ОтчетГод and Период as string attributes and
 * its СумОпер5 children read into a list of НДСНалВычПред0СумОпер5.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    using System.Collections.Generic;

    public class НДСНалВычПред0СумПер
    {
        private List<НДСНалВычПред0СумОпер5> СумОпер5Field;

        private string отчетГодField;

        private string периодField;

        /// <summary>
        /// Each item appears as a repeated СумОпер5 element directly inside СумПер.
        /// </summary>
        [XmlElement("СумОпер5")]
        public List<НДСНалВычПред0СумОпер5> СумОпер5
        {
            get { return this.СумОпер5Field; }
            set { this.СумОпер5Field = value; }
        }

        [XmlAttribute("ОтчетГод")]
        public string ОтчетГод
        {
            get { return this.отчетГодField; }
            set { this.отчетГодField = value; }
        }

        [XmlAttribute("Период")]
        public string Период
        {
            get { return this.периодField; }
            set { this.периодField = value; }
        }
    }
}
