/*
 * Holds a name in three parts, each written as an attribute of one element. Values pass through
 * unchanged, and a null part is omitted, so an element without Отчество reads back with Отчество
 * null. The signer and the person taxpayer record both reuse this type.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {
    using System.Xml.Serialization;

    public class ФИОТип {
        private string фамилияField;

        private string имяField;

        private string отчествоField;

        [System.Xml.Serialization.XmlAttributeAttribute("Фамилия")]
        public string Фамилия {
            get {
                return фамилияField;
            }
            set {
                фамилияField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Имя")]
        public string Имя {
            get {
                return имяField;
            }
            set {
                имяField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Отчество")]
        public string Отчество {
            get {
                return отчествоField;
            }
            set {
                отчествоField = value;
            }
        }
    }
}
