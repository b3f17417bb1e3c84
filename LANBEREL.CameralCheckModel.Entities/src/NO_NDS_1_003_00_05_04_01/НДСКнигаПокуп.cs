/*
 * Wraps a single НаимКнПок attribute; the string passes through unchanged, and a null value leaves
 * the attribute out when serialized.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {
    using System.Xml.Serialization;

    public class НДСКнигаПокуп {
        private string _НаимКнПокField;

        [System.Xml.Serialization.XmlAttributeAttribute("НаимКнПок")]
        public string НаимКнПок {
            get {
                return this._НаимКнПокField;
            }
            set {
                this._НаимКнПокField = value;
            }
        }
    }
}
