/*
 * Holds only the НаимКнПокДЛ attribute as a string; no check is made, and null means the attribute
 * is absent in the XML.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {
    using System.Xml.Serialization;

    public class НДСКнигаПокупДЛ {
        private string _НаимКнПокДЛField;

        [System.Xml.Serialization.XmlAttributeAttribute("НаимКнПокДЛ")]
        public string НаимКнПокДЛ {
            get {
                return this._НаимКнПокДЛField;
            }
            set {
                this._НаимКнПокДЛField = value;
            }
        }
    }
}
