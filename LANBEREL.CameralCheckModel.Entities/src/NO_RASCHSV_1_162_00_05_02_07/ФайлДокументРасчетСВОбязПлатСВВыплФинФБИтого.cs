namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_02_07 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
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
        public РасхВыпл2Тип ОплДопВыхИнв {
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
}
