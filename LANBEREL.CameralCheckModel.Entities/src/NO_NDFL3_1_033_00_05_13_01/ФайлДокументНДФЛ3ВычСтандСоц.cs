namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ВычСтандСоц {
        
        private ФайлДокументНДФЛ3ВычСтандСоцРасчВычСтанд расчВычСтандField;
        
        private ФайлДокументНДФЛ3ВычСтандСоцРасчВычСоцБез2192 расчВычСоцБез2192Field;
        
        private ФайлДокументНДФЛ3ВычСтандСоцРасчВычСоц2192 расчВычСоц2192Field;
        
        private ФайлДокументНДФЛ3ВычСтандСоцРасчИнвВыч расчИнвВычField;
        
        private decimal вычСтандСоцField;
        
        public ФайлДокументНДФЛ3ВычСтандСоцРасчВычСтанд РасчВычСтанд {
            get {
                return this.расчВычСтандField;
            }
            set {
                this.расчВычСтандField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("РасчВычСоцБез219.2")]
        public ФайлДокументНДФЛ3ВычСтандСоцРасчВычСоцБез2192 РасчВычСоцБез2192 {
            get {
                return this.расчВычСоцБез2192Field;
            }
            set {
                this.расчВычСоцБез2192Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("РасчВычСоц219.2")]
        public ФайлДокументНДФЛ3ВычСтандСоцРасчВычСоц2192 РасчВычСоц2192 {
            get {
                return this.расчВычСоц2192Field;
            }
            set {
                this.расчВычСоц2192Field = value;
            }
        }
        
        public ФайлДокументНДФЛ3ВычСтандСоцРасчИнвВыч РасчИнвВыч {
            get {
                return this.расчИнвВычField;
            }
            set {
                this.расчИнвВычField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ВычСтандСоц {
            get {
                return this.вычСтандСоцField;
            }
            set {
                this.вычСтандСоцField = value;
            }
        }
    }
}
