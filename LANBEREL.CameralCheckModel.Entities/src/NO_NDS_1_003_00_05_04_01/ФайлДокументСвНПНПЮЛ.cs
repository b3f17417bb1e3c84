namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {

    /// <summary>
    /// Taxpayer data for an organization; its three values are written as child elements, not
    /// attributes.
    /// </summary>
    public class ФайлДокументСвНПНПЮЛ {
        private string наимОргField;

        private string иННЮЛField;

        private string кППField;

        public string НаимОрг {
            get {
                return наимОргField;
            }
            set {
                наимОргField = value;
            }
        }

        public string ИННЮЛ {
            get {
                return иННЮЛField;
            }
            set {
                иННЮЛField = value;
            }
        }

        public string КПП {
            get {
                return кППField;
            }
            set {
                кППField = value;
            }
        }
    }
}
