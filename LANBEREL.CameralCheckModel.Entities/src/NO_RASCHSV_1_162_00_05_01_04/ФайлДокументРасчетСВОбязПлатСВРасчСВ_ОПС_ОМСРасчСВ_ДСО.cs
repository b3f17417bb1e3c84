namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_01_04 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ДСО {
        
        private КолЛицТип колЛицНачСВField;
        
        private СвСум1Тип выплНачислФЛField;
        
        private СвСум1Тип неОбложенСВField;
        
        private СвСум1Тип базНачислСВДСОField;
        
        private СвСум1Тип начислСВДСОField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ДСОПрРасчСум прРасчСумField;
        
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
        public СвСум1Тип БазНачислСВДСО {
            get {
                return this.базНачислСВДСОField;
            }
            set {
                this.базНачислСВДСОField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип НачислСВДСО {
            get {
                return this.начислСВДСОField;
            }
            set {
                this.начислСВДСОField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ДСОПрРасчСум ПрРасчСум {
            get {
                return this.прРасчСумField;
            }
            set {
                this.прРасчСумField = value;
            }
        }
    }
}
