/*
 * Holds one string that XmlSerializer reads from and writes to the attribute НаимВыстСчФ_173.5,
 * whose dot a C# identifier cannot contain.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    public class НДСВыстСчФ_1735
    {
        private string _НаимВыстСчФ_173_5Field;

        [XmlAttribute("НаимВыстСчФ_173.5")]
        public string НаимВыстСчФ_173_5
        {
            get { return this._НаимВыстСчФ_173_5Field; }
            set { this._НаимВыстСчФ_173_5Field = value; }
        }
    }
}
