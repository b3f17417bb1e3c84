namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_01_04 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументРасчетСВОбязПлатСВ {
        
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
        
        private ФайлДокументРасчетСВОбязПлатСВПравТариф51427 правТариф51427Field;
        
        private ФайлДокументРасчетСВОбязПлатСВПравТариф71427 правТариф71427Field;
        
        private ФайлДокументРасчетСВОбязПлатСВСвПримТариф91427 свПримТариф91427Field;
        
        private ФайлДокументРасчетСВОбязПлатСВСвПримТариф22425 свПримТариф22425Field;
        
        private ФайлДокументРасчетСВОбязПлатСВСвПримТариф13422 свПримТариф13422Field;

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
        [System.Xml.Serialization.XmlElementAttribute("ПравТариф5.1.427")]
        public ФайлДокументРасчетСВОбязПлатСВПравТариф51427 ПравТариф51427 {
            get {
                return this.правТариф51427Field;
            }
            set {
                this.правТариф51427Field = value;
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
        [System.Xml.Serialization.XmlElementAttribute("СвПримТариф9.1.427")]
        public ФайлДокументРасчетСВОбязПлатСВСвПримТариф91427 СвПримТариф91427 {
            get {
                return this.свПримТариф91427Field;
            }
            set {
                this.свПримТариф91427Field = value;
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
        public string ОКТМО {
            get {
                return this.оКТМОField;
            }
            set {
                this.оКТМОField = value;
            }
        }
    }
}
