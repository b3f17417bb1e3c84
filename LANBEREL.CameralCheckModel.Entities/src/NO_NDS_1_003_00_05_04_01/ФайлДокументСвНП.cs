namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {
    using System.Xml.Serialization;

    /// <summary>
    /// Item is typed as object, so XmlSerializer can only handle it when it holds a type the
    /// serializer knows about; no such mapping is declared on this class.
    /// </summary>
    public class ФайлДокументСвНП {
        private object itemField;

        private string оКВЭДField;

        private string тлфField;

        /// <summary>
        /// Item is the only member that can hold a taxpayer of either kind; the other two are plain
        /// strings.
        /// </summary>
        public object Item {
            get {
                return itemField;
            }
            set {
                itemField = value;
            }
        }

        public string ОКВЭД {
            get {
                return оКВЭДField;
            }
            set {
                оКВЭДField = value;
            }
        }

        public string Тлф {
            get {
                return тлфField;
            }
            set {
                тлфField = value;
            }
        }
    }
}
