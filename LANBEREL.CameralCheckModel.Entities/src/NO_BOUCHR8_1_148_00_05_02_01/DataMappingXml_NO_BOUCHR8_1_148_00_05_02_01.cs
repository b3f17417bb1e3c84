namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR8_1_148_00_05_02_01 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансАктивФинАктив {
        
        private ФайлДокументБалансАктивФинАктивДенСрУчр денСрУчрField;
        
        private ФайлДокументБалансАктивФинАктивФинВлож финВложField;
        
        private БалансТип расчДоходField;
        
        private БалансТип расчВыдАвансField;
        
        private ФайлДокументБалансАктивФинАктивРасчКредит расчКредитField;
        
        private БалансТип расчПОтчЛицField;
        
        private БалансТип расчУщербИмущField;
        
        private ФайлДокументБалансАктивФинАктивПрочРасчДеб прочРасчДебField;
        
        private ФайлДокументБалансАктивФинАктивВложФинАкт вложФинАктField;
        
        private БалансТип итогоField;
        
        public ФайлДокументБалансАктивФинАктив() {
            this.итогоField = new БалансТип();
            this.вложФинАктField = new ФайлДокументБалансАктивФинАктивВложФинАкт();
            this.прочРасчДебField = new ФайлДокументБалансАктивФинАктивПрочРасчДеб();
            this.расчУщербИмущField = new БалансТип();
            this.расчПОтчЛицField = new БалансТип();
            this.расчКредитField = new ФайлДокументБалансАктивФинАктивРасчКредит();
            this.расчВыдАвансField = new БалансТип();
            this.расчДоходField = new БалансТип();
            this.финВложField = new ФайлДокументБалансАктивФинАктивФинВлож();
            this.денСрУчрField = new ФайлДокументБалансАктивФинАктивДенСрУчр();
        }
        
        /// <remarks/>
        public ФайлДокументБалансАктивФинАктивДенСрУчр ДенСрУчр {
            get {
                return this.денСрУчрField;
            }
            set {
                this.денСрУчрField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансАктивФинАктивФинВлож ФинВлож {
            get {
                return this.финВложField;
            }
            set {
                this.финВложField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчДоход {
            get {
                return this.расчДоходField;
            }
            set {
                this.расчДоходField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчВыдАванс {
            get {
                return this.расчВыдАвансField;
            }
            set {
                this.расчВыдАвансField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансАктивФинАктивРасчКредит РасчКредит {
            get {
                return this.расчКредитField;
            }
            set {
                this.расчКредитField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчПОтчЛиц {
            get {
                return this.расчПОтчЛицField;
            }
            set {
                this.расчПОтчЛицField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчУщербИмущ {
            get {
                return this.расчУщербИмущField;
            }
            set {
                this.расчУщербИмущField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансАктивФинАктивПрочРасчДеб ПрочРасчДеб {
            get {
                return this.прочРасчДебField;
            }
            set {
                this.прочРасчДебField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансАктивФинАктивВложФинАкт ВложФинАкт {
            get {
                return this.вложФинАктField;
            }
            set {
                this.вложФинАктField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип Итого {
            get {
                return this.итогоField;
            }
            set {
                this.итогоField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансАктивФинАктивДенСрУчр {
        
        private БалансТип всегоField;
        
        private БалансТип лицСчОргКазнField;
        
        private БалансТип оргКазнПутField;
        
        private БалансТип счетКОField;
        
        private БалансТип кОПутField;
        
        private БалансТип аккрСчетКОField;
        
        private БалансТип инВалСчКОField;
        
        private БалансТип кассаField;
        
        private БалансТип денДокумField;
        
        private БалансТип размДепКОField;
        
        public ФайлДокументБалансАктивФинАктивДенСрУчр() {
            this.размДепКОField = new БалансТип();
            this.денДокумField = new БалансТип();
            this.кассаField = new БалансТип();
            this.инВалСчКОField = new БалансТип();
            this.аккрСчетКОField = new БалансТип();
            this.кОПутField = new БалансТип();
            this.счетКОField = new БалансТип();
            this.оргКазнПутField = new БалансТип();
            this.лицСчОргКазнField = new БалансТип();
            this.всегоField = new БалансТип();
        }
        
        /// <remarks/>
        public БалансТип Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ЛицСчОргКазн {
            get {
                return this.лицСчОргКазнField;
            }
            set {
                this.лицСчОргКазнField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ОргКазнПут {
            get {
                return this.оргКазнПутField;
            }
            set {
                this.оргКазнПутField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип СчетКО {
            get {
                return this.счетКОField;
            }
            set {
                this.счетКОField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип КОПут {
            get {
                return this.кОПутField;
            }
            set {
                this.кОПутField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип АккрСчетКО {
            get {
                return this.аккрСчетКОField;
            }
            set {
                this.аккрСчетКОField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ИнВалСчКО {
            get {
                return this.инВалСчКОField;
            }
            set {
                this.инВалСчКОField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип Касса {
            get {
                return this.кассаField;
            }
            set {
                this.кассаField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ДенДокум {
            get {
                return this.денДокумField;
            }
            set {
                this.денДокумField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РазмДепКО {
            get {
                return this.размДепКОField;
            }
            set {
                this.размДепКОField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансАктивФинАктивФинВлож {
        
        private БалансТип всегоField;
        
        private БалансТип ценБумКрАкцField;
        
        private БалансТип акцИнКапитField;
        
        private БалансТип инФинАктивField;
        
        public ФайлДокументБалансАктивФинАктивФинВлож() {
            this.инФинАктивField = new БалансТип();
            this.акцИнКапитField = new БалансТип();
            this.ценБумКрАкцField = new БалансТип();
            this.всегоField = new БалансТип();
        }
        
        /// <remarks/>
        public БалансТип Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ЦенБумКрАкц {
            get {
                return this.ценБумКрАкцField;
            }
            set {
                this.ценБумКрАкцField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип АкцИнКапит {
            get {
                return this.акцИнКапитField;
            }
            set {
                this.акцИнКапитField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ИнФинАктив {
            get {
                return this.инФинАктивField;
            }
            set {
                this.инФинАктивField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансАктивФинАктивРасчКредит {
        
        private БалансТип всегоField;
        
        private БалансТип предстКредитField;
        
        private БалансТип целИнКредитField;
        
        public ФайлДокументБалансАктивФинАктивРасчКредит() {
            this.целИнКредитField = new БалансТип();
            this.предстКредитField = new БалансТип();
            this.всегоField = new БалансТип();
        }
        
        /// <remarks/>
        public БалансТип Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ПредстКредит {
            get {
                return this.предстКредитField;
            }
            set {
                this.предстКредитField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ЦелИнКредит {
            get {
                return this.целИнКредитField;
            }
            set {
                this.целИнКредитField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансАктивФинАктивПрочРасчДеб {
        
        private БалансТип всегоField;
        
        private БалансТип расчНДСField;
        
        private БалансТип расчФОДенField;
        
        private БалансТип расчПрДебField;
        
        private БалансК1Тип расчУчредField;
        
        private БалансК1Тип умБалСтОЦИField;
        
        private БалансК1Тип чистСтОЦИField;
        
        public ФайлДокументБалансАктивФинАктивПрочРасчДеб() {
            this.чистСтОЦИField = new БалансК1Тип();
            this.умБалСтОЦИField = new БалансК1Тип();
            this.расчУчредField = new БалансК1Тип();
            this.расчПрДебField = new БалансТип();
            this.расчФОДенField = new БалансТип();
            this.расчНДСField = new БалансТип();
            this.всегоField = new БалансТип();
        }
        
        /// <remarks/>
        public БалансТип Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчНДС {
            get {
                return this.расчНДСField;
            }
            set {
                this.расчНДСField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчФОДен {
            get {
                return this.расчФОДенField;
            }
            set {
                this.расчФОДенField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчПрДеб {
            get {
                return this.расчПрДебField;
            }
            set {
                this.расчПрДебField = value;
            }
        }
        
        /// <remarks/>
        public БалансК1Тип РасчУчред {
            get {
                return this.расчУчредField;
            }
            set {
                this.расчУчредField = value;
            }
        }
        
        /// <remarks/>
        public БалансК1Тип УмБалСтОЦИ {
            get {
                return this.умБалСтОЦИField;
            }
            set {
                this.умБалСтОЦИField = value;
            }
        }
        
        /// <remarks/>
        public БалансК1Тип ЧистСтОЦИ {
            get {
                return this.чистСтОЦИField;
            }
            set {
                this.чистСтОЦИField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансАктивФинАктивВложФинАкт {
        
        private БалансТип всегоField;
        
        private БалансТип ценБумКрАкцField;
        
        private БалансТип акцИнКапитField;
        
        private БалансТип инФинАктивField;
        
        public ФайлДокументБалансАктивФинАктивВложФинАкт() {
            this.инФинАктивField = new БалансТип();
            this.акцИнКапитField = new БалансТип();
            this.ценБумКрАкцField = new БалансТип();
            this.всегоField = new БалансТип();
        }
        
        /// <remarks/>
        public БалансТип Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ЦенБумКрАкц {
            get {
                return this.ценБумКрАкцField;
            }
            set {
                this.ценБумКрАкцField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип АкцИнКапит {
            get {
                return this.акцИнКапитField;
            }
            set {
                this.акцИнКапитField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ИнФинАктив {
            get {
                return this.инФинАктивField;
            }
            set {
                this.инФинАктивField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансПассив {
        
        private ФайлДокументБалансПассивОбязат обязатField;
        
        private ФайлДокументБалансПассивФинРезул финРезулField;
        
        private БалансТип балансField;
        
        public ФайлДокументБалансПассив() {
            this.балансField = new БалансТип();
            this.финРезулField = new ФайлДокументБалансПассивФинРезул();
            this.обязатField = new ФайлДокументБалансПассивОбязат();
        }
        
        /// <remarks/>
        public ФайлДокументБалансПассивОбязат Обязат {
            get {
                return this.обязатField;
            }
            set {
                this.обязатField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансПассивФинРезул ФинРезул {
            get {
                return this.финРезулField;
            }
            set {
                this.финРезулField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип Баланс {
            get {
                return this.балансField;
            }
            set {
                this.балансField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансПассивОбязат {
        
        private ФайлДокументБалансПассивОбязатРасчКДолгОбяз расчКДолгОбязField;
        
        private БалансТип расчПрОбязField;
        
        private ФайлДокументБалансПассивОбязатРасчПлатБюдж расчПлатБюджField;
        
        private ФайлДокументБалансПассивОбязатПрРасчКредит прРасчКредитField;
        
        private БалансТип итогоField;
        
        public ФайлДокументБалансПассивОбязат() {
            this.итогоField = new БалансТип();
            this.прРасчКредитField = new ФайлДокументБалансПассивОбязатПрРасчКредит();
            this.расчПлатБюджField = new ФайлДокументБалансПассивОбязатРасчПлатБюдж();
            this.расчПрОбязField = new БалансТип();
            this.расчКДолгОбязField = new ФайлДокументБалансПассивОбязатРасчКДолгОбяз();
        }
        
        /// <remarks/>
        public ФайлДокументБалансПассивОбязатРасчКДолгОбяз РасчКДолгОбяз {
            get {
                return this.расчКДолгОбязField;
            }
            set {
                this.расчКДолгОбязField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчПрОбяз {
            get {
                return this.расчПрОбязField;
            }
            set {
                this.расчПрОбязField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансПассивОбязатРасчПлатБюдж РасчПлатБюдж {
            get {
                return this.расчПлатБюджField;
            }
            set {
                this.расчПлатБюджField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансПассивОбязатПрРасчКредит ПрРасчКредит {
            get {
                return this.прРасчКредитField;
            }
            set {
                this.прРасчКредитField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип Итого {
            get {
                return this.итогоField;
            }
            set {
                this.итогоField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансПассивОбязатРасчКДолгОбяз {
        
        private БалансТип всегоField;
        
        private БалансТип долгОбязРубField;
        
        private БалансТип долгОбязИнКрField;
        
        private БалансТип долгОбязВалField;
        
        public ФайлДокументБалансПассивОбязатРасчКДолгОбяз() {
            this.долгОбязВалField = new БалансТип();
            this.долгОбязИнКрField = new БалансТип();
            this.долгОбязРубField = new БалансТип();
            this.всегоField = new БалансТип();
        }
        
        /// <remarks/>
        public БалансТип Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ДолгОбязРуб {
            get {
                return this.долгОбязРубField;
            }
            set {
                this.долгОбязРубField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ДолгОбязИнКр {
            get {
                return this.долгОбязИнКрField;
            }
            set {
                this.долгОбязИнКрField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ДолгОбязВал {
            get {
                return this.долгОбязВалField;
            }
            set {
                this.долгОбязВалField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансПассивОбязатРасчПлатБюдж {
        
        private БалансТип всегоField;
        
        private БалансТип расчНДФЛField;
        
        private БалансТип расчВзнОССField;
        
        private БалансТип расчПрибField;
        
        private БалансТип расчНДСField;
        
        private БалансТип расчИнПлатField;
        
        private БалансТип расчВзнМПСField;
        
        public ФайлДокументБалансПассивОбязатРасчПлатБюдж() {
            this.расчВзнМПСField = new БалансТип();
            this.расчИнПлатField = new БалансТип();
            this.расчНДСField = new БалансТип();
            this.расчПрибField = new БалансТип();
            this.расчВзнОССField = new БалансТип();
            this.расчНДФЛField = new БалансТип();
            this.всегоField = new БалансТип();
        }
        
        /// <remarks/>
        public БалансТип Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчНДФЛ {
            get {
                return this.расчНДФЛField;
            }
            set {
                this.расчНДФЛField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчВзнОСС {
            get {
                return this.расчВзнОССField;
            }
            set {
                this.расчВзнОССField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчПриб {
            get {
                return this.расчПрибField;
            }
            set {
                this.расчПрибField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчНДС {
            get {
                return this.расчНДСField;
            }
            set {
                this.расчНДСField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчИнПлат {
            get {
                return this.расчИнПлатField;
            }
            set {
                this.расчИнПлатField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчВзнМПС {
            get {
                return this.расчВзнМПСField;
            }
            set {
                this.расчВзнМПСField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансПассивОбязатПрРасчКредит {
        
        private БалансТип всегоField;
        
        private ФайлДокументБалансПассивОбязатПрРасчКредитРасчВремСр расчВремСрField;
        
        private БалансТип расчДепонентField;
        
        private БалансТип расчУдержОТField;
        
        private БалансТип расчВнВедоствField;
        
        private БалансТип расчПрочКредField;
        
        public ФайлДокументБалансПассивОбязатПрРасчКредит() {
            this.расчПрочКредField = new БалансТип();
            this.расчВнВедоствField = new БалансТип();
            this.расчУдержОТField = new БалансТип();
            this.расчДепонентField = new БалансТип();
            this.расчВремСрField = new ФайлДокументБалансПассивОбязатПрРасчКредитРасчВремСр();
            this.всегоField = new БалансТип();
        }
        
        /// <remarks/>
        public БалансТип Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансПассивОбязатПрРасчКредитРасчВремСр РасчВремСр {
            get {
                return this.расчВремСрField;
            }
            set {
                this.расчВремСрField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчДепонент {
            get {
                return this.расчДепонентField;
            }
            set {
                this.расчДепонентField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчУдержОТ {
            get {
                return this.расчУдержОТField;
            }
            set {
                this.расчУдержОТField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчВнВедоств {
            get {
                return this.расчВнВедоствField;
            }
            set {
                this.расчВнВедоствField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасчПрочКред {
            get {
                return this.расчПрочКредField;
            }
            set {
                this.расчПрочКредField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансПассивОбязатПрРасчКредитРасчВремСр {
        
        private СумБалК2Тип начГодField;
        
        private СумБалК2Тип конПерField;
        
        public ФайлДокументБалансПассивОбязатПрРасчКредитРасчВремСр() {
            this.конПерField = new СумБалК2Тип();
            this.начГодField = new СумБалК2Тип();
        }
        
        /// <remarks/>
        public СумБалК2Тип НачГод {
            get {
                return this.начГодField;
            }
            set {
                this.начГодField = value;
            }
        }
        
        /// <remarks/>
        public СумБалК2Тип КонПер {
            get {
                return this.конПерField;
            }
            set {
                this.конПерField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансПассивФинРезул {
        
        private ФайлДокументБалансПассивФинРезулФинРезХозСуб финРезХозСубField;
        
        public ФайлДокументБалансПассивФинРезул() {
            this.финРезХозСубField = new ФайлДокументБалансПассивФинРезулФинРезХозСуб();
        }
        
        /// <remarks/>
        public ФайлДокументБалансПассивФинРезулФинРезХозСуб ФинРезХозСуб {
            get {
                return this.финРезХозСубField;
            }
            set {
                this.финРезХозСубField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансПассивФинРезулФинРезХозСуб {
        
        private БалансТип всегоField;
        
        private БалансТип дохТекФинГодField;
        
        private БалансТип расхТекФинГодField;
        
        private БалансТип финРезПрОПерField;
        
        private БалансК1Тип финРезНАмОЦИField;
        
        private БалансТип дохБудПерField;
        
        private БалансТип расхБудПерField;
        
        public ФайлДокументБалансПассивФинРезулФинРезХозСуб() {
            this.расхБудПерField = new БалансТип();
            this.дохБудПерField = new БалансТип();
            this.финРезНАмОЦИField = new БалансК1Тип();
            this.финРезПрОПерField = new БалансТип();
            this.расхТекФинГодField = new БалансТип();
            this.дохТекФинГодField = new БалансТип();
            this.всегоField = new БалансТип();
        }
        
        /// <remarks/>
        public БалансТип Всего {
            get {
                return this.всегоField;
            }
            set {
                this.всегоField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ДохТекФинГод {
            get {
                return this.дохТекФинГодField;
            }
            set {
                this.дохТекФинГодField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасхТекФинГод {
            get {
                return this.расхТекФинГодField;
            }
            set {
                this.расхТекФинГодField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ФинРезПрОПер {
            get {
                return this.финРезПрОПерField;
            }
            set {
                this.финРезПрОПерField = value;
            }
        }
        
        /// <remarks/>
        public БалансК1Тип ФинРезНАмОЦИ {
            get {
                return this.финРезНАмОЦИField;
            }
            set {
                this.финРезНАмОЦИField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип ДохБудПер {
            get {
                return this.дохБудПерField;
            }
            set {
                this.дохБудПерField = value;
            }
        }
        
        /// <remarks/>
        public БалансТип РасхБудПер {
            get {
                return this.расхБудПерField;
            }
            set {
                this.расхБудПерField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансСпрИмущОбЗС {
        
        private ФайлДокументБалансСпрИмущОбЗСИмущПолПольз имущПолПользField;
        
        private ФайлДокументБалансСпрИмущОбЗСМатЦенХран матЦенХранField;
        
        private ФайлДокументБалансСпрИмущОбЗСБланкСтрОтч бланкСтрОтчField;
        
        private ДолгНДТип долгНДField;
        
        private ФайлДокументБалансСпрИмущОбЗСМатЦенОплЦС матЦенОплЦСField;
        
        private СправкаНТип долгНеМатЦенField;
        
        private НагрПризТип нагрПризField;
        
        private СправкаНТип путевНеОплField;
        
        private СправкаНТип запЧастТСField;
        
        private ФайлДокументБалансСпрИмущОбЗСИспОбяз испОбязField;
        
        private ФайлДокументБалансСпрИмущОбЗССпецНИРДог спецНИРДогField;
        
        private СправкаНТип эксперУстрField;
        
        private СправкаНТип расчДокНеОплField;
        
        private СправкаНТип перепПенсНеЗакField;
        
        private ФайлДокументБалансСпрИмущОбЗСПостДССчетУчр постДССчетУчрField;
        
        private ФайлДокументБалансСпрИмущОбЗСВыбДССчетУчр выбДССчетУчрField;
        
        private ДолгНеКредТип долгНеКредField;
        
        private ФайлДокументБалансСпрИмущОбЗСОснСр3000Экспл оснСр3000ЭксплField;
        
        private ФайлДокументБалансСпрИмущОбЗСМатЦенЦСнаб матЦенЦСнабField;
        
        private ФайлДокументБалансСпрИмущОбЗСПериодИзд периодИздField;
        
        private ФайлДокументБалансСпрИмущОбЗСИмущДовУпр имущДовУпрField;
        
        private ФайлДокументБалансСпрИмущОбЗСИмущВозмПольз имущВозмПользField;
        
        private ФайлДокументБалансСпрИмущОбЗСИмущБВозмПольз имущБВозмПользField;
        
        public ФайлДокументБалансСпрИмущОбЗС() {
            this.имущБВозмПользField = new ФайлДокументБалансСпрИмущОбЗСИмущБВозмПольз();
            this.имущВозмПользField = new ФайлДокументБалансСпрИмущОбЗСИмущВозмПольз();
            this.имущДовУпрField = new ФайлДокументБалансСпрИмущОбЗСИмущДовУпр();
            this.периодИздField = new ФайлДокументБалансСпрИмущОбЗСПериодИзд();
            this.матЦенЦСнабField = new ФайлДокументБалансСпрИмущОбЗСМатЦенЦСнаб();
            this.оснСр3000ЭксплField = new ФайлДокументБалансСпрИмущОбЗСОснСр3000Экспл();
            this.долгНеКредField = new ДолгНеКредТип();
            this.выбДССчетУчрField = new ФайлДокументБалансСпрИмущОбЗСВыбДССчетУчр();
            this.постДССчетУчрField = new ФайлДокументБалансСпрИмущОбЗСПостДССчетУчр();
            this.перепПенсНеЗакField = new СправкаНТип();
            this.расчДокНеОплField = new СправкаНТип();
            this.эксперУстрField = new СправкаНТип();
            this.спецНИРДогField = new ФайлДокументБалансСпрИмущОбЗССпецНИРДог();
            this.испОбязField = new ФайлДокументБалансСпрИмущОбЗСИспОбяз();
            this.запЧастТСField = new СправкаНТип();
            this.путевНеОплField = new СправкаНТип();
            this.нагрПризField = new НагрПризТип();
            this.долгНеМатЦенField = new СправкаНТип();
            this.матЦенОплЦСField = new ФайлДокументБалансСпрИмущОбЗСМатЦенОплЦС();
            this.долгНДField = new ДолгНДТип();
            this.бланкСтрОтчField = new ФайлДокументБалансСпрИмущОбЗСБланкСтрОтч();
            this.матЦенХранField = new ФайлДокументБалансСпрИмущОбЗСМатЦенХран();
            this.имущПолПользField = new ФайлДокументБалансСпрИмущОбЗСИмущПолПольз();
        }
        
        /// <remarks/>
        public ФайлДокументБалансСпрИмущОбЗСИмущПолПольз ИмущПолПольз {
            get {
                return this.имущПолПользField;
            }
            set {
                this.имущПолПользField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСпрИмущОбЗСМатЦенХран МатЦенХран {
            get {
                return this.матЦенХранField;
            }
            set {
                this.матЦенХранField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСпрИмущОбЗСБланкСтрОтч БланкСтрОтч {
            get {
                return this.бланкСтрОтчField;
            }
            set {
                this.бланкСтрОтчField = value;
            }
        }
        
        /// <remarks/>
        public ДолгНДТип ДолгНД {
            get {
                return this.долгНДField;
            }
            set {
                this.долгНДField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСпрИмущОбЗСМатЦенОплЦС МатЦенОплЦС {
            get {
                return this.матЦенОплЦСField;
            }
            set {
                this.матЦенОплЦСField = value;
            }
        }
        
        /// <remarks/>
        public СправкаНТип ДолгНеМатЦен {
            get {
                return this.долгНеМатЦенField;
            }
            set {
                this.долгНеМатЦенField = value;
            }
        }
        
        /// <remarks/>
        public НагрПризТип НагрПриз {
            get {
                return this.нагрПризField;
            }
            set {
                this.нагрПризField = value;
            }
        }
        
        /// <remarks/>
        public СправкаНТип ПутевНеОпл {
            get {
                return this.путевНеОплField;
            }
            set {
                this.путевНеОплField = value;
            }
        }
        
        /// <remarks/>
        public СправкаНТип ЗапЧастТС {
            get {
                return this.запЧастТСField;
            }
            set {
                this.запЧастТСField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСпрИмущОбЗСИспОбяз ИспОбяз {
            get {
                return this.испОбязField;
            }
            set {
                this.испОбязField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСпрИмущОбЗССпецНИРДог СпецНИРДог {
            get {
                return this.спецНИРДогField;
            }
            set {
                this.спецНИРДогField = value;
            }
        }
        
        /// <remarks/>
        public СправкаНТип ЭксперУстр {
            get {
                return this.эксперУстрField;
            }
            set {
                this.эксперУстрField = value;
            }
        }
        
        /// <remarks/>
        public СправкаНТип РасчДокНеОпл {
            get {
                return this.расчДокНеОплField;
            }
            set {
                this.расчДокНеОплField = value;
            }
        }
        
        /// <remarks/>
        public СправкаНТип ПерепПенсНеЗак {
            get {
                return this.перепПенсНеЗакField;
            }
            set {
                this.перепПенсНеЗакField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСпрИмущОбЗСПостДССчетУчр ПостДССчетУчр {
            get {
                return this.постДССчетУчрField;
            }
            set {
                this.постДССчетУчрField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСпрИмущОбЗСВыбДССчетУчр ВыбДССчетУчр {
            get {
                return this.выбДССчетУчрField;
            }
            set {
                this.выбДССчетУчрField = value;
            }
        }
        
        /// <remarks/>
        public ДолгНеКредТип ДолгНеКред {
            get {
                return this.долгНеКредField;
            }
            set {
                this.долгНеКредField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСпрИмущОбЗСОснСр3000Экспл ОснСр3000Экспл {
            get {
                return this.оснСр3000ЭксплField;
            }
            set {
                this.оснСр3000ЭксплField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСпрИмущОбЗСМатЦенЦСнаб МатЦенЦСнаб {
            get {
                return this.матЦенЦСнабField;
            }
            set {
                this.матЦенЦСнабField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСпрИмущОбЗСПериодИзд ПериодИзд {
            get {
                return this.периодИздField;
            }
            set {
                this.периодИздField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСпрИмущОбЗСИмущДовУпр ИмущДовУпр {
            get {
                return this.имущДовУпрField;
            }
            set {
                this.имущДовУпрField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСпрИмущОбЗСИмущВозмПольз ИмущВозмПольз {
            get {
                return this.имущВозмПользField;
            }
            set {
                this.имущВозмПользField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСпрИмущОбЗСИмущБВозмПольз ИмущБВозмПольз {
            get {
                return this.имущБВозмПользField;
            }
            set {
                this.имущБВозмПользField = value;
            }
        }
    }
}
