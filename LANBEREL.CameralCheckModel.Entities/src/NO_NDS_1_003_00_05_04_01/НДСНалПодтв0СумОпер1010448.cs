/*
 * Maps the СумОпер1010448 child of НДСНалПодтв0 to the КодОпер, КорНалБазаУв and КорНалБазаУм
 * attributes as strings.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДСНалПодтв0СумОпер1010448
    {
        private string КодОперField;

        private string КорНалБазаУвField;

        private string КорНалБазаУмField;

        [XmlAttribute("КодОпер")]
        public string КодОпер
        {
            get { return this.КодОперField; }
            set { this.КодОперField = value; }
        }

        /// <summary>
        /// КорНалБазаУв and КорНалБазаУм are separate attributes; either may be absent, and its
        /// property then stays null after a load.
        /// </summary>
        [XmlAttribute("КорНалБазаУв")]
        public string КорНалБазаУв
        {
            get { return this.КорНалБазаУвField; }
            set { this.КорНалБазаУвField = value; }
        }

        [XmlAttribute("КорНалБазаУм")]
        public string КорНалБазаУм
        {
            get { return this.КорНалБазаУмField; }
            set { this.КорНалБазаУмField = value; }
        }
    }
}
