/*
 * Pairs НалБаза and СумНал as two attributes of one element. Both are strings, so amounts keep
 * their exact text with no parsing, rounding or sign check, and any arithmetic needs an explicit
 * conversion.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {

    public class СведСумНал {
        private string налБазаField;

        private string сумНалField;

        [System.Xml.Serialization.XmlAttributeAttribute("НалБаза")]
        public string НалБаза {
            get {
                return налБазаField;
            }
            set {
                налБазаField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("СумНал")]
        public string СумНал {
            get {
                return сумНалField;
            }
            set {
                сумНалField = value;
            }
        }
    }
}
