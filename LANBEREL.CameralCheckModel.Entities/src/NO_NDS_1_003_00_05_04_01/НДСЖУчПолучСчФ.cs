/*
 * Carries a single string that XmlSerializer maps to the attribute НаимЖУчПолучСчФ; a null value
 * leaves the attribute out when writing.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДСЖУчПолучСчФ
    {
        private string _НаимЖУчПолучСчФField;

        [XmlAttribute("НаимЖУчПолучСчФ")]
        public string НаимЖУчПолучСчФ
        {
            get { return this._НаимЖУчПолучСчФField; }
            set { this._НаимЖУчПолучСчФField = value; }
        }
    }
}
