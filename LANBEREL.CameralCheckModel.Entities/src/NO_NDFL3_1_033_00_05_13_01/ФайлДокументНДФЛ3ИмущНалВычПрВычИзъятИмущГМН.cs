namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ИмущНалВычПрВычИзъятИмущГМН {
        
        private decimal вычДохИзъятИмущField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычДохИзъятИмущ {
            get {
                return this.вычДохИзъятИмущField;
            }
            set {
                this.вычДохИзъятИмущField = value;
            }
        }
    }
}
