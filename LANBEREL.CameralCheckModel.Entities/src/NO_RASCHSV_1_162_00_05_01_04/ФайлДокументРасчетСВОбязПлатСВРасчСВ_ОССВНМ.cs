namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_01_04 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМ {
        
        private КолЛицТип колСтрахЛицВсField;
        
        private СвСум1Тип выплНачислФЛField;
        
        private СвСум1Тип неОбложенСВField;
        
        private СвСум1Тип базПревышСВField;
        
        private СвСум1Тип базНачислСВField;
        
        private СвСум1Тип базНачСВФармField;
        
        private СвСум1Тип базНачСВЧлЭСField;
        
        private СвСум1Тип базНачСВПатField;
        
        private СвСум1Тип базНачСВИнЛицField;
        
        private СвСум1Тип начислСВField;
        
        private СвСум1Тип произвРасхСОField;
        
        private СвСум1Тип возмРасхСОField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМУплСВПрев уплСВПревField;
        
        private ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМПризВыпл призВыплField;
        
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
        public СвСум1Тип БазНачСВФарм {
            get {
                return this.базНачСВФармField;
            }
            set {
                this.базНачСВФармField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип БазНачСВЧлЭС {
            get {
                return this.базНачСВЧлЭСField;
            }
            set {
                this.базНачСВЧлЭСField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип БазНачСВПат {
            get {
                return this.базНачСВПатField;
            }
            set {
                this.базНачСВПатField = value;
            }
        }
        
        /// <remarks/>
        public СвСум1Тип БазНачСВИнЛиц {
            get {
                return this.базНачСВИнЛицField;
            }
            set {
                this.базНачСВИнЛицField = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМПризВыпл ПризВыпл {
            get {
                return this.призВыплField;
            }
            set {
                this.призВыплField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасчСВ_ОССВНМУплСВПрев {
        
        private УплСВПревТип уплВсегоПерField;
        
        private УплСВПревТип уплВсегоПосл3МField;
        
        private УплСВПревТип упл1Посл3МField;
        
        private УплСВПревТип упл2Посл3МField;
        
        private УплСВПревТип упл3Посл3МField;
        
        /// <remarks/>
        public УплСВПревТип УплВсегоПер {
            get {
                return this.уплВсегоПерField;
            }
            set {
                this.уплВсегоПерField = value;
            }
        }
        
        /// <remarks/>
        public УплСВПревТип УплВсегоПосл3М {
            get {
                return this.уплВсегоПосл3МField;
            }
            set {
                this.уплВсегоПосл3МField = value;
            }
        }
        
        /// <remarks/>
        public УплСВПревТип Упл1Посл3М {
            get {
                return this.упл1Посл3МField;
            }
            set {
                this.упл1Посл3МField = value;
            }
        }
        
        /// <remarks/>
        public УплСВПревТип Упл2Посл3М {
            get {
                return this.упл2Посл3МField;
            }
            set {
                this.упл2Посл3МField = value;
            }
        }
        
        /// <remarks/>
        public УплСВПревТип Упл3Посл3М {
            get {
                return this.упл3Посл3МField;
            }
            set {
                this.упл3Посл3МField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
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
        
        private ФайлДокументРасчетСВОбязПлатСВРасхОССЗакОплДопВыхИнв оплДопВыхИнвField;
        
        private РасхОСС4Тип сВДопУходИнвField;
        
        private РасхОСС2Тип соцПосПогребField;
        
        private РасхОСС4Тип итогоField;
        
        private РасхОСС4Тип начНевыплПосField;
        
        /// <remarks/>
        public РасхОСС1Тип ПосВрНетр {
            get {
                return this.посВрНетрField;
            }
            set {
                this.посВрНетрField = value;
            }
        }
        
        /// <remarks/>
        public РасхОСС1Тип ПосВрНетрСов {
            get {
                return this.посВрНетрСовField;
            }
            set {
                this.посВрНетрСовField = value;
            }
        }
        
        /// <remarks/>
        public РасхОСС2Тип ПосВрНетрИн {
            get {
                return this.посВрНетрИнField;
            }
            set {
                this.посВрНетрИнField = value;
            }
        }
        
        /// <remarks/>
        public РасхОСС2Тип ПосВрНетрИнСов {
            get {
                return this.посВрНетрИнСовField;
            }
            set {
                this.посВрНетрИнСовField = value;
            }
        }
        
        /// <remarks/>
        public РасхОСС1Тип БеремРод {
            get {
                return this.беремРодField;
            }
            set {
                this.беремРодField = value;
            }
        }
        
        /// <remarks/>
        public РасхОСС1Тип БеремРодСов {
            get {
                return this.беремРодСовField;
            }
            set {
                this.беремРодСовField = value;
            }
        }
        
        /// <remarks/>
        public РасхОСС3Тип ЕдПосРанБерем {
            get {
                return this.едПосРанБеремField;
            }
            set {
                this.едПосРанБеремField = value;
            }
        }
        
        /// <remarks/>
        public РасхОСС3Тип ЕдПосРожд {
            get {
                return this.едПосРождField;
            }
            set {
                this.едПосРождField = value;
            }
        }
        
        /// <remarks/>
        public РасхОСС1Тип ЕжПосУходРеб {
            get {
                return this.ежПосУходРебField;
            }
            set {
                this.ежПосУходРебField = value;
            }
        }
        
        /// <remarks/>
        public РасхОСС1Тип ЕжПосУходРеб1 {
            get {
                return this.ежПосУходРеб1Field;
            }
            set {
                this.ежПосУходРеб1Field = value;
            }
        }
        
        /// <remarks/>
        public РасхОСС1Тип ЕжПосУходРеб2 {
            get {
                return this.ежПосУходРеб2Field;
            }
            set {
                this.ежПосУходРеб2Field = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВРасхОССЗакОплДопВыхИнв ОплДопВыхИнв {
            get {
                return this.оплДопВыхИнвField;
            }
            set {
                this.оплДопВыхИнвField = value;
            }
        }
        
        /// <remarks/>
        public РасхОСС4Тип СВДопУходИнв {
            get {
                return this.сВДопУходИнвField;
            }
            set {
                this.сВДопУходИнвField = value;
            }
        }
        
        /// <remarks/>
        public РасхОСС2Тип СоцПосПогреб {
            get {
                return this.соцПосПогребField;
            }
            set {
                this.соцПосПогребField = value;
            }
        }
        
        /// <remarks/>
        public РасхОСС4Тип Итого {
            get {
                return this.итогоField;
            }
            set {
                this.итогоField = value;
            }
        }
        
        /// <remarks/>
        public РасхОСС4Тип НачНевыплПос {
            get {
                return this.начНевыплПосField;
            }
            set {
                this.начНевыплПосField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВРасхОССЗакОплДопВыхИнв {
        
        private string колВыплField;
        
        private decimal расхВсегоField;
        
        private decimal расхФинФБField;
        
        private bool расхФинФБFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string КолВыпл {
            get {
                return this.колВыплField;
            }
            set {
                this.колВыплField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхВсего {
            get {
                return this.расхВсегоField;
            }
            set {
                this.расхВсегоField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal РасхФинФБ {
            get {
                return this.расхФинФБField;
            }
            set {
                this.расхФинФБField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхФинФБSpecified {
            get {
                return this.расхФинФБFieldSpecified;
            }
            set {
                this.расхФинФБFieldSpecified = value;
            }
        }
    }
    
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
        
        private ФайлДокументРасчетСВОбязПлатСВВыплФинФБВсего всегоField;
        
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
        public ФайлДокументРасчетСВОбязПлатСВВыплФинФБВсего Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВВыплФинФБВсего {
        
        private РасхВыпл1Тип всегоField;
        
        private РасхВыпл2Тип посВрНетрField;
        
        private РасхВыпл2Тип посБеремРодField;
        
        private РасхВыпл2Тип ежПосУходРебField;
        
        private РасхВыпл2Тип ежПосУходРеб1Field;
        
        private РасхВыпл2Тип ежПосУходРеб2Field;
        
        private ФайлДокументРасчетСВОбязПлатСВВыплФинФБВсегоОплДопВыхИнв оплДопВыхИнвField;
        
        private decimal сВВнФУходИнвField;
        
        private bool сВВнФУходИнвFieldSpecified;
        
        /// <remarks/>
        public РасхВыпл1Тип Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
        
        /// <remarks/>
        public РасхВыпл2Тип ПосВрНетр {
            get {
                return this.посВрНетрField;
            }
            set {
                this.посВрНетрField = value;
            }
        }
        
        /// <remarks/>
        public РасхВыпл2Тип ПосБеремРод {
            get {
                return this.посБеремРодField;
            }
            set {
                this.посБеремРодField = value;
            }
        }
        
        /// <remarks/>
        public РасхВыпл2Тип ЕжПосУходРеб {
            get {
                return this.ежПосУходРебField;
            }
            set {
                this.ежПосУходРебField = value;
            }
        }
        
        /// <remarks/>
        public РасхВыпл2Тип ЕжПосУходРеб1 {
            get {
                return this.ежПосУходРеб1Field;
            }
            set {
                this.ежПосУходРеб1Field = value;
            }
        }
        
        /// <remarks/>
        public РасхВыпл2Тип ЕжПосУходРеб2 {
            get {
                return this.ежПосУходРеб2Field;
            }
            set {
                this.ежПосУходРеб2Field = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВВыплФинФБВсегоОплДопВыхИнв ОплДопВыхИнв {
            get {
                return this.оплДопВыхИнвField;
            }
            set {
                this.оплДопВыхИнвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СВВнФУходИнв {
            get {
                return this.сВВнФУходИнвField;
            }
            set {
                this.сВВнФУходИнвField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВПравТариф31427 {
        
        private ФайлДокументРасчетСВОбязПлатСВПравТариф31427СвРеестрАкОрг свРеестрАкОргField;
        
        private string срЧисл_9МПрField;
        
        private string срЧисл_ПерField;
        
        private string дох248_9МПрField;
        
        private string дох248_ПерField;
        
        private string дохКр5427_9МПрField;
        
        private string дохКр5427_ПерField;
        
        private decimal долДох5427_9МПрField;
        
        private bool долДох5427_9МПрFieldSpecified;
        
        private decimal долДох5427_ПерField;
        
        /// <remarks/>
        public ФайлДокументРасчетСВОбязПлатСВПравТариф31427СвРеестрАкОрг СвРеестрАкОрг {
            get {
                return this.свРеестрАкОргField;
            }
            set {
                this.свРеестрАкОргField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СрЧисл_9МПр {
            get {
                return this.срЧисл_9МПрField;
            }
            set {
                this.срЧисл_9МПрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СрЧисл_Пер {
            get {
                return this.срЧисл_ПерField;
            }
            set {
                this.срЧисл_ПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Дох248_9МПр {
            get {
                return this.дох248_9МПрField;
            }
            set {
                this.дох248_9МПрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Дох248_Пер {
            get {
                return this.дох248_ПерField;
            }
            set {
                this.дох248_ПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ДохКр5.427_9МПр", DataType="integer")]
        public string ДохКр5427_9МПр {
            get {
                return this.дохКр5427_9МПрField;
            }
            set {
                this.дохКр5427_9МПрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ДохКр5.427_Пер", DataType="integer")]
        public string ДохКр5427_Пер {
            get {
                return this.дохКр5427_ПерField;
            }
            set {
                this.дохКр5427_ПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ДолДох5.427_9МПр")]
        public decimal ДолДох5427_9МПр {
            get {
                return this.долДох5427_9МПрField;
            }
            set {
                this.долДох5427_9МПрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДолДох5427_9МПрSpecified {
            get {
                return this.долДох5427_9МПрFieldSpecified;
            }
            set {
                this.долДох5427_9МПрFieldSpecified = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВПравТариф51427 {
        
        private string дох34615ВсField;
        
        private string дох6427Field;
        
        private decimal долДох6427Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Дох346.15Вс", DataType = "integer")]
        public string Дох34615Вс {
            get {
                return this.дох34615ВсField;
            }
            set {
                this.дох34615ВсField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Дох6.427", DataType = "integer")]
        public string Дох6427 {
            get {
                return this.дох6427Field;
            }
            set {
                this.дох6427Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ДолДох6.427")]
        public decimal ДолДох6427 {
            get {
                return this.долДох6427Field;
            }
            set {
                this.долДох6427Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВПравТариф71427 {
        
        private string дохВсПредField;
        
        private string дохВсПерField;
        
        private string дохЦелПостПредField;
        
        private string дохЦелПостПерField;
        
        private string дохГрантПредField;
        
        private string дохГрантПерField;
        
        private string дохЭкДеятПредField;
        
        private string дохЭкДеятПерField;
        
        private decimal долДохПредField;
        
        private bool долДохПредFieldSpecified;
        
        private decimal долДохПерField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохВсПред {
            get {
                return this.дохВсПредField;
            }
            set {
                this.дохВсПредField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохВсПер {
            get {
                return this.дохВсПерField;
            }
            set {
                this.дохВсПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохЦелПостПред {
            get {
                return this.дохЦелПостПредField;
            }
            set {
                this.дохЦелПостПредField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохЦелПостПер {
            get {
                return this.дохЦелПостПерField;
            }
            set {
                this.дохЦелПостПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохГрантПред {
            get {
                return this.дохГрантПредField;
            }
            set {
                this.дохГрантПредField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохГрантПер {
            get {
                return this.дохГрантПерField;
            }
            set {
                this.дохГрантПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохЭкДеятПред {
            get {
                return this.дохЭкДеятПредField;
            }
            set {
                this.дохЭкДеятПредField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохЭкДеятПер {
            get {
                return this.дохЭкДеятПерField;
            }
            set {
                this.дохЭкДеятПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДолДохПред {
            get {
                return this.долДохПредField;
            }
            set {
                this.долДохПредField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДолДохПредSpecified {
            get {
                return this.долДохПредFieldSpecified;
            }
            set {
                this.долДохПредFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДолДохПер {
            get {
                return this.долДохПерField;
            }
            set {
                this.долДохПерField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВСвПримТариф91427СведПатент {
        
        private СвСум1Тип сумВыплатField;
        
        private string номПатентField;
        
        private string видДеятПатентField;
        
        private string датаНачДейстField;
        
        private string датаКонДейстField;
        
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
        public string НомПатент {
            get {
                return this.номПатентField;
            }
            set {
                this.номПатентField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидДеятПатент {
            get {
                return this.видДеятПатентField;
            }
            set {
                this.видДеятПатентField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаНачДейст {
            get {
                return this.датаНачДейстField;
            }
            set {
                this.датаНачДейстField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаКонДейст {
            get {
                return this.датаКонДейстField;
            }
            set {
                this.датаКонДейстField = value;
            }
        }
    }
}
