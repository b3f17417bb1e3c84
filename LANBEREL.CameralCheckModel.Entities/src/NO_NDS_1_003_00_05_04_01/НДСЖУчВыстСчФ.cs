/*
 * Carries one НаимЖУчВыстСчФ string as an attribute of its element; the value is stored as given,
 * and null omits the attribute.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {
    using System.Xml.Serialization;

    public class НДСЖУчВыстСчФ {
        private string _НаимЖУчВыстСчФField;

        [System.Xml.Serialization.XmlAttributeAttribute("НаимЖУчВыстСчФ")]
        public string НаимЖУчВыстСчФ {
            get {
                return this._НаимЖУчВыстСчФField;
            }
            set {
                this._НаимЖУчВыстСчФField = value;
            }
        }
    }
}
