namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльРасчНалРасхРеалВнеРеал {
        
        private ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеал расхРеалField;
        
        private ФайлДокументПрибыльРасчНалРасхРеалВнеРеалСумАморт сумАмортField;
        
        private ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхВнеРеал расхВнеРеалField;
        
        private ФайлДокументПрибыльРасчНалРасхРеалВнеРеалУбытПриравн убытПриравнField;
        
        private ФайлДокументПрибыльРасчНалРасхРеалВнеРеалКорНБЛиш корНБЛишField;
        
        private ФайлДокументПрибыльРасчНалРасхРеалВнеРеалТипНП типНПField;
        
        private string серЛицНедрField;
        
        private string номЛицНедрField;
        
        private string видЛицНедрField;
        
        private string номМорМестField;
        
        /// <remarks/>
        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхРеал РасхРеал {
            get {
                return this.расхРеалField;
            }
            set {
                this.расхРеалField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеалСумАморт СумАморт {
            get {
                return this.сумАмортField;
            }
            set {
                this.сумАмортField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеалРасхВнеРеал РасхВнеРеал {
            get {
                return this.расхВнеРеалField;
            }
            set {
                this.расхВнеРеалField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеалУбытПриравн УбытПриравн {
            get {
                return this.убытПриравнField;
            }
            set {
                this.убытПриравнField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеалКорНБЛиш КорНБЛиш {
            get {
                return this.корНБЛишField;
            }
            set {
                this.корНБЛишField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПрибыльРасчНалРасхРеалВнеРеалТипНП ТипНП {
            get {
                return this.типНПField;
            }
            set {
                this.типНПField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СерЛицНедр {
            get {
                return this.серЛицНедрField;
            }
            set {
                this.серЛицНедрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомЛицНедр {
            get {
                return this.номЛицНедрField;
            }
            set {
                this.номЛицНедрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидЛицНедр {
            get {
                return this.видЛицНедрField;
            }
            set {
                this.видЛицНедрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомМорМест {
            get {
                return this.номМорМестField;
            }
            set {
                this.номМорМестField = value;
            }
        }
    }
}
