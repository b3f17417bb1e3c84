namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_02_07 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВВыплФинФБ {
        
        private ВыпФинФБТип чернобАЭСField;
        
        private ВыпФинФБТип пОМаякField;
        
        private ФайлДокументРасчетСВОбязПлатСВВыплФинФБСемипалатПолигон семипалатПолигонField;
        
        private ВыпФинФБТип подрОсобРискField;
        
        private ФайлДокументРасчетСВОбязПлатСВВыплФинФБДопФЗ255 допФЗ255Field;
        
        private ФайлДокументРасчетСВОбязПлатСВВыплФинФБИтого итогоField;
        
        /// <remarks/>
        public ВыпФинФБТип ЧернобАЭС {
            get {
                return this.чернобАЭСField;
            }
            set {
                this.чернобАЭСField = value;
            }
        }
        
        /// <remarks/>
        public ВыпФинФБТип ПОМаяк {
            get {
                return this.пОМаякField;
            }
            set {
                this.пОМаякField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВВыплФинФБСемипалатПолигон СемипалатПолигон {
            get {
                return this.семипалатПолигонField;
            }
            set {
                this.семипалатПолигонField = value;
            }
        }
        
        /// <remarks/>
        public ВыпФинФБТип ПодрОсобРиск {
            get {
                return this.подрОсобРискField;
            }
            set {
                this.подрОсобРискField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВВыплФинФБДопФЗ255 ДопФЗ255 {
            get {
                return this.допФЗ255Field;
            }
            set {
                this.допФЗ255Field = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВВыплФинФБИтого Итого {
            get {
                return this.итогоField;
            }
            set {
                this.итогоField = value;
            }
        }
    }
}
