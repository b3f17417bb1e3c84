namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_03_03 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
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
        
        public КолЛицТип КолЛицНачСВ {
            get {
                return this.колЛицНачСВField;
            }
            set {
                this.колЛицНачСВField = value;
            }
        }
        
        public СвСум1Тип ВыплНачислФЛ {
            get {
                return this.выплНачислФЛField;
            }
            set {
                this.выплНачислФЛField = value;
            }
        }
        
        public СвСум1Тип НеОбложенСВ {
            get {
                return this.неОбложенСВField;
            }
            set {
                this.неОбложенСВField = value;
            }
        }
        
        public СвСум1Тип БазНачислСВДоп {
            get {
                return this.базНачислСВДопField;
            }
            set {
                this.базНачислСВДопField = value;
            }
        }
        
        public СвСум1Тип НачислСВДоп {
            get {
                return this.начислСВДопField;
            }
            set {
                this.начислСВДопField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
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
        
        public КолЛицТип КолЛицНачСВ {
            get {
                return this.колЛицНачСВField;
            }
            set {
                this.колЛицНачСВField = value;
            }
        }
        
        public СвСум1Тип ВыплНачислФЛ {
            get {
                return this.выплНачислФЛField;
            }
            set {
                this.выплНачислФЛField = value;
            }
        }
        
        public СвСум1Тип НеОбложенСВ {
            get {
                return this.неОбложенСВField;
            }
            set {
                this.неОбложенСВField = value;
            }
        }
        
        public СвСум1Тип БазНачислСВДоп {
            get {
                return this.базНачислСВДопField;
            }
            set {
                this.базНачислСВДопField = value;
            }
        }
        
        public СвСум1Тип НачислСВДоп {
            get {
                return this.начислСВДопField;
            }
            set {
                this.начислСВДопField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОПС_ОМСРасчСВ_ОПС428РасчСВ_4283КодОснов КодОснов {
            get {
                return this.кодОсновField;
            }
            set {
                this.кодОсновField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ДСО {
        
        private КолЛицТип колЛицНачСВField;
        
        private СвСум1Тип выплНачислФЛField;
        
        private СвСум1Тип неОбложенСВField;
        
        private СвСум1Тип базНачислСВДСОField;
        
        private СвСум1Тип начислСВДСОField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ДСОПрРасчСум прРасчСумField;
        
        public КолЛицТип КолЛицНачСВ {
            get {
                return this.колЛицНачСВField;
            }
            set {
                this.колЛицНачСВField = value;
            }
        }
        
        public СвСум1Тип ВыплНачислФЛ {
            get {
                return this.выплНачислФЛField;
            }
            set {
                this.выплНачислФЛField = value;
            }
        }
        
        public СвСум1Тип НеОбложенСВ {
            get {
                return this.неОбложенСВField;
            }
            set {
                this.неОбложенСВField = value;
            }
        }
        
        public СвСум1Тип БазНачислСВДСО {
            get {
                return this.базНачислСВДСОField;
            }
            set {
                this.базНачислСВДСОField = value;
            }
        }
        
        public СвСум1Тип НачислСВДСО {
            get {
                return this.начислСВДСОField;
            }
            set {
                this.начислСВДСОField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ДСОПрРасчСум ПрРасчСум {
            get {
                return this.прРасчСумField;
            }
            set {
                this.прРасчСумField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМ {
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМРасчСВ_ОССВНМКод[] расчСВ_ОССВНМКодField;
        
        private СвСум1Тип произвРасхСОField;
        
        private СвСум1Тип возмРасхСОField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМУплСВПрев уплСВПревField;
        
        [System.Xml.Serialization.XmlElementAttribute("РасчСВ_ОСС.ВНМКод")]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМРасчСВ_ОССВНМКод[] РасчСВ_ОССВНМКод {
            get {
                return this.расчСВ_ОССВНМКодField;
            }
            set {
                this.расчСВ_ОССВНМКодField = value;
            }
        }
        
        public СвСум1Тип ПроизвРасхСО {
            get {
                return this.произвРасхСОField;
            }
            set {
                this.произвРасхСОField = value;
            }
        }
        
        public СвСум1Тип ВозмРасхСО {
            get {
                return this.возмРасхСОField;
            }
            set {
                this.возмРасхСОField = value;
            }
        }
        
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМУплСВПрев УплСВПрев {
            get {
                return this.уплСВПревField;
            }
            set {
                this.уплСВПревField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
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
        
        public КолЛицТип КолСтрахЛицВс {
            get {
                return this.колСтрахЛицВсField;
            }
            set {
                this.колСтрахЛицВсField = value;
            }
        }
        
        public КолЛицТип КолЛицНачСВВс {
            get {
                return this.колЛицНачСВВсField;
            }
            set {
                this.колЛицНачСВВсField = value;
            }
        }
        
        public СвСум1Тип ВыплНачислФЛ {
            get {
                return this.выплНачислФЛField;
            }
            set {
                this.выплНачислФЛField = value;
            }
        }
        
        public СвСум1Тип НеОбложенСВ {
            get {
                return this.неОбложенСВField;
            }
            set {
                this.неОбложенСВField = value;
            }
        }
        
        public СвСум1Тип БазПревышСВ {
            get {
                return this.базПревышСВField;
            }
            set {
                this.базПревышСВField = value;
            }
        }
        
        public СвСум1Тип БазНачислСВ {
            get {
                return this.базНачислСВField;
            }
            set {
                this.базНачислСВField = value;
            }
        }
        
        public СвСум1Тип БазНачислСВИн {
            get {
                return this.базНачислСВИнField;
            }
            set {
                this.базНачислСВИнField = value;
            }
        }
        
        public СвСум1Тип НачислСВ {
            get {
                return this.начислСВField;
            }
            set {
                this.начислСВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМРасчСВ_ОССВНМКодТарифПлат ТарифПлат {
            get {
                return this.тарифПлатField;
            }
            set {
                this.тарифПлатField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМУплСВПрев {
        
        private УплСВПревТип уплВсегоПерField;
        
        private УплСВПревТип упл1Посл3МField;
        
        private УплСВПревТип упл2Посл3МField;
        
        private УплСВПревТип упл3Посл3МField;
        
        public УплСВПревТип УплВсегоПер {
            get {
                return this.уплВсегоПерField;
            }
            set {
                this.уплВсегоПерField = value;
            }
        }
        
        public УплСВПревТип Упл1Посл3М {
            get {
                return this.упл1Посл3МField;
            }
            set {
                this.упл1Посл3МField = value;
            }
        }
        
        public УплСВПревТип Упл2Посл3М {
            get {
                return this.упл2Посл3МField;
            }
            set {
                this.упл2Посл3МField = value;
            }
        }
        
        public УплСВПревТип Упл3Посл3М {
            get {
                return this.упл3Посл3МField;
            }
            set {
                this.упл3Посл3МField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасхОССЗак {
        
        private РасхОСС1Тип посВрНетрField;
        
        private РасхОСС1Тип посВрНетрСовField;
        
        private РасхОСС2Тип посВрНетрИнField;
        
        private РасхОСС2Тип посВрНетрИнСовField;
        
        private РасхОСС1Тип беремРодField;
        
        private РасхОСС1Тип беремРодСовField;
        
        private РасхОСС3Тип едПосРанБеремField;
        
        private РасхОСС3Тип едПосРождField;
        
        private РасхОСС1Тип ежПосУходРебField;
        
        private РасхОСС1Тип ежПосУходРеб1Field;
        
        private РасхОСС1Тип ежПосУходРеб2Field;
        
        private РасхОСС5Тип оплДопВыхИнвField;
        
        private РасхОСС4Тип сВДопУходИнвField;
        
        private РасхОСС2Тип соцПосПогребField;
        
        private РасхОСС4Тип итогоField;
        
        private РасхОСС4Тип начНевыплПосField;
        
        public РасхОСС1Тип ПосВрНетр {
            get {
                return this.посВрНетрField;
            }
            set {
                this.посВрНетрField = value;
            }
        }
        
        public РасхОСС1Тип ПосВрНетрСов {
            get {
                return this.посВрНетрСовField;
            }
            set {
                this.посВрНетрСовField = value;
            }
        }
        
        public РасхОСС2Тип ПосВрНетрИн {
            get {
                return this.посВрНетрИнField;
            }
            set {
                this.посВрНетрИнField = value;
            }
        }
        
        public РасхОСС2Тип ПосВрНетрИнСов {
            get {
                return this.посВрНетрИнСовField;
            }
            set {
                this.посВрНетрИнСовField = value;
            }
        }
        
        public РасхОСС1Тип БеремРод {
            get {
                return this.беремРодField;
            }
            set {
                this.беремРодField = value;
            }
        }
        
        public РасхОСС1Тип БеремРодСов {
            get {
                return this.беремРодСовField;
            }
            set {
                this.беремРодСовField = value;
            }
        }
        
        public РасхОСС3Тип ЕдПосРанБерем {
            get {
                return this.едПосРанБеремField;
            }
            set {
                this.едПосРанБеремField = value;
            }
        }
        
        public РасхОСС3Тип ЕдПосРожд {
            get {
                return this.едПосРождField;
            }
            set {
                this.едПосРождField = value;
            }
        }
        
        public РасхОСС1Тип ЕжПосУходРеб {
            get {
                return this.ежПосУходРебField;
            }
            set {
                this.ежПосУходРебField = value;
            }
        }
        
        public РасхОСС1Тип ЕжПосУходРеб1 {
            get {
                return this.ежПосУходРеб1Field;
            }
            set {
                this.ежПосУходРеб1Field = value;
            }
        }
        
        public РасхОСС1Тип ЕжПосУходРеб2 {
            get {
                return this.ежПосУходРеб2Field;
            }
            set {
                this.ежПосУходРеб2Field = value;
            }
        }
        
        public РасхОСС5Тип ОплДопВыхИнв {
            get {
                return this.оплДопВыхИнвField;
            }
            set {
                this.оплДопВыхИнвField = value;
            }
        }
        
        public РасхОСС4Тип СВДопУходИнв {
            get {
                return this.сВДопУходИнвField;
            }
            set {
                this.сВДопУходИнвField = value;
            }
        }
        
        public РасхОСС2Тип СоцПосПогреб {
            get {
                return this.соцПосПогребField;
            }
            set {
                this.соцПосПогребField = value;
            }
        }
        
        public РасхОСС4Тип Итого {
            get {
                return this.итогоField;
            }
            set {
                this.итогоField = value;
            }
        }
        
        public РасхОСС4Тип НачНевыплПос {
            get {
                return this.начНевыплПосField;
            }
            set {
                this.начНевыплПосField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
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
        
        public ВыпФинФБТип ЧернобАЭС {
            get {
                return this.чернобАЭСField;
            }
            set {
                this.чернобАЭСField = value;
            }
        }
        
        public ВыпФинФБТип ПОМаяк {
            get {
                return this.пОМаякField;
            }
            set {
                this.пОМаякField = value;
            }
        }
        
        public ФайлДокументРасчетСВОбязПлатСВВыплФинФБСемипалатПолигон СемипалатПолигон {
            get {
                return this.семипалатПолигонField;
            }
            set {
                this.семипалатПолигонField = value;
            }
        }
        
        public ВыпФинФБТип ПодрОсобРиск {
            get {
                return this.подрОсобРискField;
            }
            set {
                this.подрОсобРискField = value;
            }
        }
        
        public ФайлДокументРасчетСВОбязПлатСВВыплФинФБДопФЗ255 ДопФЗ255 {
            get {
                return this.допФЗ255Field;
            }
            set {
                this.допФЗ255Field = value;
            }
        }
        
        public ФайлДокументРасчетСВОбязПлатСВВыплФинФБИтого Итого {
            get {
                return this.итогоField;
            }
            set {
                this.итогоField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВВыплФинФБСемипалатПолигон {
        
        private РасхВыпл1Тип всегоField;
        
        private РасхВыпл2Тип посВрНетрField;
        
        public РасхВыпл1Тип Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
        
        public РасхВыпл2Тип ПосВрНетр {
            get {
                return this.посВрНетрField;
            }
            set {
                this.посВрНетрField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВВыплФинФБДопФЗ255 {
        
        private РасхВыпл1Тип всегоField;
        
        private РасхВыпл2Тип посВрНетрField;
        
        private РасхВыпл2Тип посБеремРодField;
        
        public РасхВыпл1Тип Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
        
        public РасхВыпл2Тип ПосВрНетр {
            get {
                return this.посВрНетрField;
            }
            set {
                this.посВрНетрField = value;
            }
        }
        
        public РасхВыпл2Тип ПосБеремРод {
            get {
                return this.посБеремРодField;
            }
            set {
                this.посБеремРодField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВВыплФинФБИтого {
        
        private РасхВыпл1Тип всегоField;
        
        private РасхВыпл2Тип посВрНетрField;
        
        private РасхВыпл2Тип посБеремРодField;
        
        private РасхВыпл2Тип ежПосУходРебField;
        
        private РасхВыпл2Тип ежПосУходРеб1Field;
        
        private РасхВыпл2Тип ежПосУходРеб2Field;
        
        private РасхВыпл2Тип оплДопВыхИнвField;
        
        private decimal сВВнФУходИнвField;
        
        private bool сВВнФУходИнвFieldSpecified;
        
        public РасхВыпл1Тип Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
        
        public РасхВыпл2Тип ПосВрНетр {
            get {
                return this.посВрНетрField;
            }
            set {
                this.посВрНетрField = value;
            }
        }
        
        public РасхВыпл2Тип ПосБеремРод {
            get {
                return this.посБеремРодField;
            }
            set {
                this.посБеремРодField = value;
            }
        }
        
        public РасхВыпл2Тип ЕжПосУходРеб {
            get {
                return this.ежПосУходРебField;
            }
            set {
                this.ежПосУходРебField = value;
            }
        }
        
        public РасхВыпл2Тип ЕжПосУходРеб1 {
            get {
                return this.ежПосУходРеб1Field;
            }
            set {
                this.ежПосУходРеб1Field = value;
            }
        }
        
        public РасхВыпл2Тип ЕжПосУходРеб2 {
            get {
                return this.ежПосУходРеб2Field;
            }
            set {
                this.ежПосУходРеб2Field = value;
            }
        }
        
        public РасхВыпл2Тип ОплДопВыхИнв {
            get {
                return this.оплДопВыхИнвField;
            }
            set {
                this.оплДопВыхИнвField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СВВнФУходИнв {
            get {
                return this.сВВнФУходИнвField;
            }
            set {
                this.сВВнФУходИнвField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СВВнФУходИнвSpecified {
            get {
                return this.сВВнФУходИнвFieldSpecified;
            }
            set {
                this.сВВнФУходИнвFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВПравТариф31427 {
        
        private object itemField;
        
        private string срЧисл_9МПрField;
        
        private string срЧисл_ПерField;
        
        private string дох248_9МПрField;
        
        private string дох248_ПерField;
        
        private string дохКр5427_9МПрField;
        
        private string дохКр5427_ПерField;
        
        private decimal долДох5427_9МПрField;
        
        private bool долДох5427_9МПрFieldSpecified;
        
        private decimal долДох5427_ПерField;
        
        [System.Xml.Serialization.XmlElementAttribute("СвРеестрОрг", typeof(ФайлДокументРасчетСВОбязПлатСВПравТариф31427СвРеестрОрг))]
        [System.Xml.Serialization.XmlElementAttribute("СвСвидУдРег", typeof(ФайлДокументРасчетСВОбязПлатСВПравТариф31427СвСвидУдРег))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СрЧисл_9МПр {
            get {
                return this.срЧисл_9МПрField;
            }
            set {
                this.срЧисл_9МПрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СрЧисл_Пер {
            get {
                return this.срЧисл_ПерField;
            }
            set {
                this.срЧисл_ПерField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Дох248_9МПр {
            get {
                return this.дох248_9МПрField;
            }
            set {
                this.дох248_9МПрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Дох248_Пер {
            get {
                return this.дох248_ПерField;
            }
            set {
                this.дох248_ПерField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ДохКр5.427_9МПр", DataType="integer")]
        public string ДохКр5427_9МПр {
            get {
                return this.дохКр5427_9МПрField;
            }
            set {
                this.дохКр5427_9МПрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ДохКр5.427_Пер", DataType="integer")]
        public string ДохКр5427_Пер {
            get {
                return this.дохКр5427_ПерField;
            }
            set {
                this.дохКр5427_ПерField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ДолДох5.427_9МПр")]
        public decimal ДолДох5427_9МПр {
            get {
                return this.долДох5427_9МПрField;
            }
            set {
                this.долДох5427_9МПрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДолДох5427_9МПрSpecified {
            get {
                return this.долДох5427_9МПрFieldSpecified;
            }
            set {
                this.долДох5427_9МПрFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ДолДох5.427_Пер")]
        public decimal ДолДох5427_Пер {
            get {
                return this.долДох5427_ПерField;
            }
            set {
                this.долДох5427_ПерField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВПравТариф31427СвРеестрОрг {
        
        private string датаЗапАкОргField;
        
        private string номЗапАкОргField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаЗапАкОрг {
            get {
                return this.датаЗапАкОргField;
            }
            set {
                this.датаЗапАкОргField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомЗапАкОрг {
            get {
                return this.номЗапАкОргField;
            }
            set {
                this.номЗапАкОргField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВПравТариф31427СвСвидУдРег {
        
        private string датаРегField;
        
        private string регНомField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаРег {
            get {
                return this.датаРегField;
            }
            set {
                this.датаРегField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РегНом {
            get {
                return this.регНомField;
            }
            set {
                this.регНомField = value;
            }
        }
    }
}
