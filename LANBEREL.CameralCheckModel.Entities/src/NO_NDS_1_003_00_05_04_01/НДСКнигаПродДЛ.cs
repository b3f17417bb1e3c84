/*
 * Holds only the НаимКнПродДЛ attribute as a string; the value passes through unchecked, and null
 * omits the attribute on serialization.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {
    using System.Xml.Serialization;

    public class НДСКнигаПродДЛ {
        private string _НаимКнПродДЛField;

        [System.Xml.Serialization.XmlAttributeAttribute("НаимКнПродДЛ")]
        public string НаимКнПродДЛ {
            get {
                return this._НаимКнПродДЛField;
            }
            set {
                this._НаимКнПродДЛField = value;
            }
        }
    }
}
