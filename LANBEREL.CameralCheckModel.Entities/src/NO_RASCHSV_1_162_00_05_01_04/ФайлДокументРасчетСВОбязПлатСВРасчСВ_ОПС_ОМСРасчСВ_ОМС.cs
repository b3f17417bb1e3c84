namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_01_04 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОМС {
        
        private КолЛицТип колСтрахЛицВсField;
        
        private КолЛицТип колЛицНачСВВсField;
        
        private СвСум1Тип выплНачислФЛField;
        
        private СвСум1Тип неОбложенСВField;
        
        private СвСум1Тип базНачислСВField;
        
        private СвСум1Тип начислСВField;
        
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
        public СвСум1Тип БазНачислСВ {
            get {
                return this.базНачислСВField;
            }
            set {
                this.базНачислСВField = value;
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
    }
}
