#pragma warning disable 1591

namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_02_07 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВ {
        
        private СВУплПерТип уплПерОПСField;
        
        private СВУплПерТип уплПерОМСField;
        
        private СВУплПерТип[] уплПерОПСДопField;
        
        private СВУплПерТип[] уплПерДСОField;
        
        private ФайлДокументРасчетСВОбязПлатСВУплПревОСС уплПревОССField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМС[] расчСВ_ОПС_ОМСField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМ расчСВ_ОССВНМField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасхОССЗак расхОССЗакField;
        
        private ФайлДокументРасчетСВОбязПлатСВВыплФинФБ выплФинФБField;
        
        private ФайлДокументРасчетСВОбязПлатСВПравТариф31427 правТариф31427Field;
        
        private ФайлДокументРасчетСВОбязПлатСВПравТариф71427 правТариф71427Field;
        
        private ФайлДокументРасчетСВОбязПлатСВПравТариф151427 правТариф151427Field;
        
        private ФайлДокументРасчетСВОбязПлатСВСвПримТариф22425 свПримТариф22425Field;
        
        private ФайлДокументРасчетСВОбязПлатСВСвПримТариф13422 свПримТариф13422Field;
        
        private ФайлДокументРасчетСВОбязПлатСВТипПлат типПлатField;
        
        private string оКТМОField;
        
        /// <remarks/>
        public СВУплПерТип УплПерОПС {
            get {
                return this.уплПерОПСField;
            }
            set {
                this.уплПерОПСField = value;
            }
        }
        
        /// <remarks/>
        public СВУплПерТип УплПерОМС {
            get {
                return this.уплПерОМСField;
            }
            set {
                this.уплПерОМСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("УплПерОПСДоп")]
        public СВУплПерТип[] УплПерОПСДоп {
            get {
                return this.уплПерОПСДопField;
            }
            set {
                this.уплПерОПСДопField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("УплПерДСО")]
        public СВУплПерТип[] УплПерДСО {
            get {
                return this.уплПерДСОField;
            }
            set {
                this.уплПерДСОField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВУплПревОСС УплПревОСС {
            get {
                return this.уплПревОССField;
            }
            set {
                this.уплПревОССField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РасчСВ_ОПС_ОМС")]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМС[] РасчСВ_ОПС_ОМС {
            get {
                return this.расчСВ_ОПС_ОМСField;
            }
            set {
                this.расчСВ_ОПС_ОМСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РасчСВ_ОСС.ВНМ")]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМ РасчСВ_ОССВНМ {
            get {
                return this.расчСВ_ОССВНМField;
            }
            set {
                this.расчСВ_ОССВНМField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВРасхОССЗак РасхОССЗак {
            get {
                return this.расхОССЗакField;
            }
            set {
                this.расхОССЗакField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВВыплФинФБ ВыплФинФБ {
            get {
                return this.выплФинФБField;
            }
            set {
                this.выплФинФБField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ПравТариф3.1.427")]
        public ФайлДокументРасчетСВОбязПлатСВПравТариф31427 ПравТариф31427 {
            get {
                return this.правТариф31427Field;
            }
            set {
                this.правТариф31427Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ПравТариф7.1.427")]
        public ФайлДокументРасчетСВОбязПлатСВПравТариф71427 ПравТариф71427 {
            get {
                return this.правТариф71427Field;
            }
            set {
                this.правТариф71427Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ПравТариф15.1.427")]
        public ФайлДокументРасчетСВОбязПлатСВПравТариф151427 ПравТариф151427 {
            get {
                return this.правТариф151427Field;
            }
            set {
                this.правТариф151427Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвПримТариф2.2.425")]
        public ФайлДокументРасчетСВОбязПлатСВСвПримТариф22425 СвПримТариф22425 {
            get {
                return this.свПримТариф22425Field;
            }
            set {
                this.свПримТариф22425Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвПримТариф1.3.422")]
        public ФайлДокументРасчетСВОбязПлатСВСвПримТариф13422 СвПримТариф13422 {
            get {
                return this.свПримТариф13422Field;
            }
            set {
                this.свПримТариф13422Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументРасчетСВОбязПлатСВТипПлат ТипПлат {
            get {
                return this.типПлатField;
            }
            set {
                this.типПлатField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО {
            get {
                return this.оКТМОField;
            }
            set {
                this.оКТМОField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВУплПревОСС {
        
        private ФайлДокументРасчетСВОбязПлатСВУплПревОССУплПерОСС уплПерОССField;
        
        private ФайлДокументРасчетСВОбязПлатСВУплПревОССПревРасхОСС превРасхОССField;
        
        private string кБКField;
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВУплПревОССУплПерОСС УплПерОСС {
            get {
                return this.уплПерОССField;
            }
            set {
                this.уплПерОССField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВУплПревОССПревРасхОСС ПревРасхОСС {
            get {
                return this.превРасхОССField;
            }
            set {
                this.превРасхОССField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК {
            get {
                return this.кБКField;
            }
            set {
                this.кБКField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВУплПревОССУплПерОСС {
        
        private decimal сумСВУплПерField;
        
        private bool сумСВУплПерFieldSpecified;
        
        private decimal сумСВУпл1МField;
        
        private bool сумСВУпл1МFieldSpecified;
        
        private decimal сумСВУпл2МField;
        
        private bool сумСВУпл2МFieldSpecified;
        
        private decimal сумСВУпл3МField;
        
        private bool сумСВУпл3МFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумСВУплПер {
            get {
                return this.сумСВУплПерField;
            }
            set {
                this.сумСВУплПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумСВУплПерSpecified {
            get {
                return this.сумСВУплПерFieldSpecified;
            }
            set {
                this.сумСВУплПерFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумСВУпл1М {
            get {
                return this.сумСВУпл1МField;
            }
            set {
                this.сумСВУпл1МField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумСВУпл1МSpecified {
            get {
                return this.сумСВУпл1МFieldSpecified;
            }
            set {
                this.сумСВУпл1МFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумСВУпл2М {
            get {
                return this.сумСВУпл2МField;
            }
            set {
                this.сумСВУпл2МField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумСВУпл2МSpecified {
            get {
                return this.сумСВУпл2МFieldSpecified;
            }
            set {
                this.сумСВУпл2МFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумСВУпл3М {
            get {
                return this.сумСВУпл3МField;
            }
            set {
                this.сумСВУпл3МField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СумСВУпл3МSpecified {
            get {
                return this.сумСВУпл3МFieldSpecified;
            }
            set {
                this.сумСВУпл3МFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВУплПревОССПревРасхОСС {
        
        private decimal превРасхСВПерField;
        
        private bool превРасхСВПерFieldSpecified;
        
        private decimal превРасхСВ1МField;
        
        private bool превРасхСВ1МFieldSpecified;
        
        private decimal превРасхСВ2МField;
        
        private bool превРасхСВ2МFieldSpecified;
        
        private decimal превРасхСВ3МField;
        
        private bool превРасхСВ3МFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПревРасхСВПер {
            get {
                return this.превРасхСВПерField;
            }
            set {
                this.превРасхСВПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревРасхСВПерSpecified {
            get {
                return this.превРасхСВПерFieldSpecified;
            }
            set {
                this.превРасхСВПерFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПревРасхСВ1М {
            get {
                return this.превРасхСВ1МField;
            }
            set {
                this.превРасхСВ1МField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревРасхСВ1МSpecified {
            get {
                return this.превРасхСВ1МFieldSpecified;
            }
            set {
                this.превРасхСВ1МFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПревРасхСВ2М {
            get {
                return this.превРасхСВ2МField;
            }
            set {
                this.превРасхСВ2МField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревРасхСВ2МSpecified {
            get {
                return this.превРасхСВ2МFieldSpecified;
            }
            set {
                this.превРасхСВ2МFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПревРасхСВ3М {
            get {
                return this.превРасхСВ3МField;
            }
            set {
                this.превРасхСВ3МField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПревРасхСВ3МSpecified {
            get {
                return this.превРасхСВ3МFieldSpecified;
            }
            set {
                this.превРасхСВ3МFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМС {
        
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС {
        
        private КолЛицТип колСтрахЛицВсField;
        
        private КолЛицТип колЛицНачСВВсField;
        
        private КолЛицТип превБазОПСField;
        
        private СвСум1Тип выплНачислФЛField;
        
        private СвСум1Тип неОбложенСВField;
        
        private СвСум1Тип расхПринВычField;
        
        private СвСум1Тип базНачислСВField;
        
        private СвСум1Тип базПревышОПСField;
        
        private СвСум1Тип начислСВField;
        
        private СвСум1Тип начислСВНеПревField;
        
        private СвСум1Тип начислСВПревField;
        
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
        public КолЛицТип ПревБазОПС {
            get {
                return this.превБазОПСField;
            }
            set {
                this.превБазОПСField = value;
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
        public СвСум1Тип РасхПринВыч {
            get {
                return this.расхПринВычField;
            }
            set {
                this.расхПринВычField = value;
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
        public СвСум1Тип БазПревышОПС {
            get {
                return this.базПревышОПСField;
            }
            set {
                this.базПревышОПСField = value;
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
        public СвСум1Тип НачислСВНеПрев {
            get {
                return this.начислСВНеПревField;
            }
            set {
                this.начислСВНеПревField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип НачислСВПрев {
            get {
                return this.начислСВПревField;
            }
            set {
                this.начислСВПревField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОМС {
        
        private КолЛицТип колСтрахЛицВсField;
        
        private КолЛицТип колЛицНачСВВсField;
        
        private СвСум1Тип выплНачислФЛField;
        
        private СвСум1Тип неОбложенСВField;
        
        private СвСум1Тип расхПринВычField;
        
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
        public СвСум1Тип РасхПринВыч {
            get {
                return this.расхПринВычField;
            }
            set {
                this.расхПринВычField = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428 {
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_42812[] расчСВ_42812Field;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283[] расчСВ_4283Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РасчСВ_428.1-2")]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_42812[] РасчСВ_42812 {
            get {
                return this.расчСВ_42812Field;
            }
            set {
                this.расчСВ_42812Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РасчСВ_428.3")]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283[] РасчСВ_4283 {
            get {
                return this.расчСВ_4283Field;
            }
            set {
                this.расчСВ_4283Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_42812 {
        
        private КолЛицТип колЛицНачСВField;
        
        private СвСум1Тип выплНачислФЛField;
        
        private СвСум1Тип неОбложенСВField;
        
        private СвСум1Тип базНачислСВДопField;
        
        private СвСум1Тип начислСВДопField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_42812ПрОснСВДоп прОснСВДопField;
        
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
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_42812ПрОснСВДоп ПрОснСВДоп {
            get {
                return this.прОснСВДопField;
            }
            set {
                this.прОснСВДопField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283 {
        
        private КолЛицТип колЛицНачСВField;
        
        private СвСум1Тип выплНачислФЛField;
        
        private СвСум1Тип неОбложенСВField;
        
        private СвСум1Тип базНачислСВДопField;
        
        private СвСум1Тип начислСВДопField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283КодОснов кодОсновField;
        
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
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283КласУслТруд КласУслТруд {
            get {
                return this.класУслТрудField;
            }
            set {
                this.класУслТрудField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ДСО {
        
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМ {
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМРасчСВ_ОССВНМКод[] расчСВ_ОССВНМКодField;
        
        private СвСум1Тип произвРасхСОField;
        
        private СвСум1Тип возмРасхСОField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМУплСВПрев уплСВПревField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РасчСВ_ОСС.ВНМКод")]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМРасчСВ_ОССВНМКод[] РасчСВ_ОССВНМКод {
            get {
                return this.расчСВ_ОССВНМКодField;
            }
            set {
                this.расчСВ_ОССВНМКодField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип ПроизвРасхСО {
            get {
                return this.произвРасхСОField;
            }
            set {
                this.произвРасхСОField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип ВозмРасхСО {
            get {
                return this.возмРасхСОField;
            }
            set {
                this.возмРасхСОField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМУплСВПрев УплСВПрев {
            get {
                return this.уплСВПревField;
            }
            set {
                this.уплСВПревField = value;
            }
        }
    }
}

#pragma warning restore 1591
