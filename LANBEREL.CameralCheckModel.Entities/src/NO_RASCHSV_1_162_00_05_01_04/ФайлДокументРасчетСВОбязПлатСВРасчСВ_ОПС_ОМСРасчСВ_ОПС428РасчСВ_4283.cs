namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_01_04 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283 {
        
        private КолЛицТип колЛицНачСВField;
        
        private СвСум1Тип выплНачислФЛField;
        
        private СвСум1Тип неОбложенСВField;
        
        private СвСум1Тип базНачислСВДопField;
        
        private СвСум1Тип начислСВДопField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283КодОснов кодОсновField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283ОсновЗап основЗапField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283КласУслТруд класУслТрудField;
        
        /// <remarks/>
        public КолЛицТип КолЛицНачСВ {
            get {
                return this.колЛицНачСВField;
            }
            set {
                this.колЛицНачСВField = value;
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
        public СвСум1Тип БазНачислСВДоп {
            get {
                return this.базНачислСВДопField;
            }
            set {
                this.базНачислСВДопField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип НачислСВДоп {
            get {
                return this.начислСВДопField;
            }
            set {
                this.начислСВДопField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283КодОснов КодОснов {
            get {
                return this.кодОсновField;
            }
            set {
                this.кодОсновField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283ОсновЗап ОсновЗап {
            get {
                return this.основЗапField;
            }
            set {
                this.основЗапField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283КласУслТруд КласУслТруд {
            get {
                return this.класУслТрудField;
            }
            set {
                this.класУслТрудField = value;
            }
        }
    }
}
