namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеал {
        
        private ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеалПрямРасхТорг прямРасхТоргField;
        
        private ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеалКосвРасх косвРасхField;
        
        private string прямРасхРеалField;
        
        private string реалИмущПравField;
        
        private string приобрРеалИмущField;
        
        private string активРеалПредField;
        
        private string приобРеалЦБField;
        
        private string сумОтклЦенField;
        
        private string приобРеалЦБОргField;
        
        private string сумОтклЦенОргField;
        
        private string расхОпер32Field;
        
        private string убытПрошОбслField;
        
        private string убытРеалАмИмField;
        
        private string убытРеалЗемУчField;
        
        private string надбПокПредField;
        
        private string расхПризнИтогоField;

        /// <remarks/>
        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеалПрямРасхТорг ПрямРасхТорг {
            get {
                return this.прямРасхТоргField;
            }
            set {
                this.прямРасхТоргField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеалКосвРасх КосвРасх {
            get {
                return this.косвРасхField;
            }
            set {
                this.косвРасхField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПрямРасхРеал {
            get {
                return this.прямРасхРеалField;
            }
            set {
                this.прямРасхРеалField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РеалИмущПрав {
            get {
                return this.реалИмущПравField;
            }
            set {
                this.реалИмущПравField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПриобрРеалИмущ {
            get {
                return this.приобрРеалИмущField;
            }
            set {
                this.приобрРеалИмущField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АктивРеалПред {
            get {
                return this.активРеалПредField;
            }
            set {
                this.активРеалПредField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПриобРеалЦБ {
            get {
                return this.приобРеалЦБField;
            }
            set {
                this.приобРеалЦБField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтклЦен {
            get {
                return this.сумОтклЦенField;
            }
            set {
                this.сумОтклЦенField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПриобРеалЦБОрг {
            get {
                return this.приобРеалЦБОргField;
            }
            set {
                this.приобРеалЦБОргField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтклЦенОрг {
            get {
                return this.сумОтклЦенОргField;
            }
            set {
                this.сумОтклЦенОргField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхОпер32 {
            get {
                return this.расхОпер32Field;
            }
            set {
                this.расхОпер32Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УбытПрошОбсл {
            get {
                return this.убытПрошОбслField;
            }
            set {
                this.убытПрошОбслField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УбытРеалАмИм {
            get {
                return this.убытРеалАмИмField;
            }
            set {
                this.убытРеалАмИмField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string УбытРеалЗемУч {
            get {
                return this.убытРеалЗемУчField;
            }
            set {
                this.убытРеалЗемУчField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НадбПокПред {
            get {
                return this.надбПокПредField;
            }
            set {
                this.надбПокПредField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхПризнИтого {
            get {
                return this.расхПризнИтогоField;
            }
            set {
                this.расхПризнИтогоField = value;
            }
        }
    }
}
