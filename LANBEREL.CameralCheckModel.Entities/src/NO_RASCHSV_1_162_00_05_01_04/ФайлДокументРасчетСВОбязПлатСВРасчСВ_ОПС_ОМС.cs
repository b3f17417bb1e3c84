namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_01_04 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМС {
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС расчСВ_ОПСField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОМС расчСВ_ОМСField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428 расчСВ_ОПС428Field;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ДСО[] расчСВ_ДСОField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСТарифПлат тарифПлатField;
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС РасчСВ_ОПС {
            get {
                return this.расчСВ_ОПСField;
            }
            set {
                this.расчСВ_ОПСField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОМС РасчСВ_ОМС {
            get {
                return this.расчСВ_ОМСField;
            }
            set {
                this.расчСВ_ОМСField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428 РасчСВ_ОПС428 {
            get {
                return this.расчСВ_ОПС428Field;
            }
            set {
                this.расчСВ_ОПС428Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РасчСВ_ДСО")]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ДСО[] РасчСВ_ДСО {
            get {
                return this.расчСВ_ДСОField;
            }
            set {
                this.расчСВ_ДСОField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСТарифПлат ТарифПлат {
            get {
                return this.тарифПлатField;
            }
            set {
                this.тарифПлатField = value;
            }
        }
    }
}
