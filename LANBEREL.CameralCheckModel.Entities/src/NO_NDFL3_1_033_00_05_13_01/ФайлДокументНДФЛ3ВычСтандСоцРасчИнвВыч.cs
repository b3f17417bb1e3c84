namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ВычСтандСоцРасчИнвВыч {
        
        private decimal сумИнвВыч219Field;
        
        private decimal инвВычПредВосстField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумИнвВыч219 {
            get {
                return this.сумИнвВыч219Field;
            }
            set {
                this.сумИнвВыч219Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ИнвВычПредВосст {
            get {
                return this.инвВычПредВосстField;
            }
            set {
                this.инвВычПредВосстField = value;
            }
        }
    }
}
