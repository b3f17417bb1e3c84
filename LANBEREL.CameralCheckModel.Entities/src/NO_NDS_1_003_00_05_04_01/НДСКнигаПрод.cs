/*
 * Maps one НаимКнПрод string to an XML attribute; the setter stores it unchanged, and null drops
 * the attribute on output.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {
    using System.Xml.Serialization;

    public class НДСКнигаПрод {
        private string _НаимКнПродField;

        [System.Xml.Serialization.XmlAttributeAttribute("НаимКнПрод")]
        public string НаимКнПрод {
            get {
                return this._НаимКнПродField;
            }
            set {
                this._НаимКнПродField = value;
            }
        }
    }
}
