namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеалКосвРасх {
        
        private string косвРасхВсField;
        
        private string налогиField;
        
        private string расхКапВл10Field;
        
        private string расхКапВл30Field;
        
        private string расхТрудИнвField;

        private string расхОргИнвField;

        private string расхЗемУчВсField;
        
        private string расхЗемУчСрокНПField;
        
        private string расхЗемУч30прField;
        
        private string расхЗемУчСрокРасField;
        
        private string расхЗемУчСрокАрField;
        
        private string нИОКРField;
        
        private string нИОКРнеПолРезField;
        
        private string нИОКРПерField;
        
        private string нИОКРПерНеРезField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string КосвРасхВс {
            get {
                return this.косвРасхВсField;
            }
            set {
                this.косвРасхВсField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Налоги {
            get {
                return this.налогиField;
            }
            set {
                this.налогиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхКапВл10 {
            get {
                return this.расхКапВл10Field;
            }
            set {
                this.расхКапВл10Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхКапВл30 {
            get {
                return this.расхКапВл30Field;
            }
            set {
                this.расхКапВл30Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхТрудИнв {
            get {
                return this.расхТрудИнвField;
            }
            set {
                this.расхТрудИнвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхОргИнв {
            get {
                return this.расхОргИнвField;
            }
            set {
                this.расхОргИнвField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхЗемУчВс {
            get {
                return this.расхЗемУчВсField;
            }
            set {
                this.расхЗемУчВсField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхЗемУчСрокНП {
            get {
                return this.расхЗемУчСрокНПField;
            }
            set {
                this.расхЗемУчСрокНПField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхЗемУч30пр {
            get {
                return this.расхЗемУч30прField;
            }
            set {
                this.расхЗемУч30прField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхЗемУчСрокРас {
            get {
                return this.расхЗемУчСрокРасField;
            }
            set {
                this.расхЗемУчСрокРасField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхЗемУчСрокАр {
            get {
                return this.расхЗемУчСрокАрField;
            }
            set {
                this.расхЗемУчСрокАрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НИОКР {
            get {
                return this.нИОКРField;
            }
            set {
                this.нИОКРField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НИОКРнеПолРез {
            get {
                return this.нИОКРнеПолРезField;
            }
            set {
                this.нИОКРнеПолРезField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НИОКРПер {
            get {
                return this.нИОКРПерField;
            }
            set {
                this.нИОКРПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НИОКРПерНеРез {
            get {
                return this.нИОКРПерНеРезField;
            }
            set {
                this.нИОКРПерНеРезField = value;
            }
        }
    }
}
