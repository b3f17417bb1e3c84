/*
 * Holds НаимДок and НаимОрг for the signer's СвПред part. Neither property has a mapping
 * attribute, so XmlSerializer writes each as a child element named after the property.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {

    public class ФайлДокументПодписантСвПред {
        private string наимДокField;

        private string наимОргField;

        public string НаимДок {
            get {
                return наимДокField;
            }
            set {
                наимДокField = value;
            }
        }

        public string НаимОрг {
            get {
                return наимОргField;
            }
            set {
                наимОргField = value;
            }
        }
    }
}
