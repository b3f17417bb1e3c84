namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01 {

    /// <summary>
    /// Taxpayer data for a person: the name as a child element plus the tax number as an
    /// attribute.
    /// </summary>
    public class ФайлДокументСвНПНПФЛ {
        private ФИОТип фИОField;

        private string иННФЛField;

        public ФИОТип ФИО {
            get {
                return фИОField;
            }
            set {
                фИОField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ИННФЛ")]
        public string ИННФЛ {
            get {
                return иННФЛField;
            }
            set {
                иННФЛField = value;
            }
        }
    }
}
