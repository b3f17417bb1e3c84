/*
 * Holds the signer's ФИО, СвПред and ПрПодп. ПрПодп has no mapping attribute, so XmlSerializer
 * writes it as a child element, not an attribute.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {
    using System.Xml.Serialization;

    public class ФайлДокументПодписант {
        private ФИОТип фИОField;

        private ФайлДокументПодписантСвПред свПредField;

        private string прПодпField;

        public ФайлДокументПодписант() {
            // Because both objects are created here, they are never null after construction, and
            // serialization writes them even when unfilled. When reading XML, this constructor
            // runs first: a present ФИО or СвПред element replaces the empty object, while an
            // absent one leaves it.
            this.свПредField = new ФайлДокументПодписантСвПред();
            this.фИОField = new ФИОТип();
        }

        public ФИОТип ФИО {
            get {
                return фИОField;
            }
            set {
                фИОField = value;
            }
        }

        public ФайлДокументПодписантСвПред СвПред {
            get {
                return свПредField;
            }
            set {
                свПредField = value;
            }
        }

        public string ПрПодп {
            get {
                return прПодпField;
            }
            set {
                прПодпField = value;
            }
        }
    }
}
