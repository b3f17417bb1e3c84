namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_02_07 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВСвПримТариф22425СвИноГражд {
        
        private ФИОТип фИОField;
        
        private СвСум1Тип сумВыплатField;
        
        private string иННФЛField;
        
        private string сНИЛСField;
        
        private string граждField;
        
        /// <remarks/>
        public ФИОТип ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип СумВыплат {
            get {
                return this.сумВыплатField;
            }
            set {
                this.сумВыплатField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННФЛ {
            get {
                return this.иННФЛField;
            }
            set {
                this.иННФЛField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СНИЛС {
            get {
                return this.сНИЛСField;
            }
            set {
                this.сНИЛСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Гражд {
            get {
                return this.граждField;
            }
            set {
                this.граждField = value;
            }
        }
    }
}
