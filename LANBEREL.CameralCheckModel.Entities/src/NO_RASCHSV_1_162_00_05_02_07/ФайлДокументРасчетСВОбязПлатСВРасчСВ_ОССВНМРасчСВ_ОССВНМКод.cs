namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_02_07 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМРасчСВ_ОССВНМКод {
        
        private КолЛицТип колСтрахЛицВсField;
        
        private КолЛицТип колЛицНачСВВсField;
        
        private СвСум1Тип выплНачислФЛField;
        
        private СвСум1Тип неОбложенСВField;
        
        private СвСум1Тип базПревышСВField;
        
        private СвСум1Тип базНачислСВField;
        
        private СвСум1Тип базНачислСВИнField;
        
        private СвСум1Тип начислСВField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМРасчСВ_ОССВНМКодТарифПлат тарифПлатField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМРасчСВ_ОССВНМКодПризВыпл призВыплField;
        
        /// <remarks/>
        public КолЛицТип КолСтрахЛицВс {
            get {
                return this.колСтрахЛицВсField;
            }
            set {
                this.колСтрахЛицВсField = value;
            }
        }
        
        /// <remarks/>
        public КолЛицТип КолЛицНачСВВс {
            get {
                return this.колЛицНачСВВсField;
            }
            set {
                this.колЛицНачСВВсField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип ВыплНачислФЛ {
            get {
                return this.выплНачислФЛField;
            }
            set {
                this.выплНачислФЛField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип НеОбложенСВ {
            get {
                return this.неОбложенСВField;
            }
            set {
                this.неОбложенСВField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип БазПревышСВ {
            get {
                return this.базПревышСВField;
            }
            set {
                this.базПревышСВField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип БазНачислСВ {
            get {
                return this.базНачислСВField;
            }
            set {
                this.базНачислСВField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип БазНачислСВИн {
            get {
                return this.базНачислСВИнField;
            }
            set {
                this.базНачислСВИнField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип НачислСВ {
            get {
                return this.начислСВField;
            }
            set {
                this.начислСВField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМРасчСВ_ОССВНМКодТарифПлат ТарифПлат {
            get {
                return this.тарифПлатField;
            }
            set {
                this.тарифПлатField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМРасчСВ_ОССВНМКодПризВыпл ПризВыпл {
            get {
                return this.призВыплField;
            }
            set {
                this.призВыплField = value;
            }
        }
    }
}
