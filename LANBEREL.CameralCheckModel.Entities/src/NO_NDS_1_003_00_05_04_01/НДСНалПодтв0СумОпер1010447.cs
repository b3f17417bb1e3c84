/*
 * Maps the СумОпер1010447 child of НДСНалПодтв0 to the КодОпер, НалБаза and НалВосст attributes,
 * each held as unparsed text.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    /// <summary>
    /// XmlSerializer needs the implicit public parameterless constructor, so adding a constructor
    /// with parameters requires also keeping one without.
    /// </summary>
    public class НДСНалПодтв0СумОпер1010447
    {
        private string КодОперField;

        private string НалБазаField;

        private string НалВосстField;

        [XmlAttribute("КодОпер")]
        public string КодОпер
        {
            get { return this.КодОперField; }
            set { this.КодОперField = value; }
        }

        [XmlAttribute("НалБаза")]
        public string НалБаза
        {
            get { return this.НалБазаField; }
            set { this.НалБазаField = value; }
        }

        [XmlAttribute("НалВосст")]
        public string НалВосст
        {
            get { return this.НалВосстField; }
            set { this.НалВосстField = value; }
        }
    }
}
