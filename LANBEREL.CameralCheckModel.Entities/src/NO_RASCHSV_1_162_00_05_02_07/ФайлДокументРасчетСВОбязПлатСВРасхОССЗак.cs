namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_02_07 {
    using System.Xml.Serialization;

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
        
        private РасхОСС5Тип оплДопВыхИнвField;
        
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
        public РасхОСС5Тип ОплДопВыхИнв {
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
}
