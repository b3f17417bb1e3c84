namespace LANBEREL.CameralCheckModel.Entities.NO_BOKRO1_1_088_00_05_02_01
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБухБалансКОИстСбстСр {
        
        private ДанСтат средАкцнрField;
        
        private ДанСтат собствАкцField;
        
        private ДанСтат дохЭмисField;
        
        private ДанСтат резФондField;
        
        private ДанСтат прцЦенБумField;
        
        private ДанСтат прцОснКапField;
        
        private ДанСтат нераспПрибПрField;
        
        private ДанСтат неиспПрибОтчField;
        
        private string истССОтчВсField;
        
        private string истССОтчВсПрField;
        
        public ФайлДокументБухБалансКОИстСбстСр() {
            this.неиспПрибОтчField = new ДанСтат();
            this.нераспПрибПрField = new ДанСтат();
            this.прцОснКапField = new ДанСтат();
            this.прцЦенБумField = new ДанСтат();
            this.резФондField = new ДанСтат();
            this.дохЭмисField = new ДанСтат();
            this.собствАкцField = new ДанСтат();
            this.средАкцнрField = new ДанСтат();
        }
        
        public ДанСтат СредАкцнр {
            get {
                return this.средАкцнрField;
            }
            set {
                this.средАкцнрField = value;
            }
        }
        
        public ДанСтат СобствАкц {
            get {
                return this.собствАкцField;
            }
            set {
                this.собствАкцField = value;
            }
        }
        
        public ДанСтат ДохЭмис {
            get {
                return this.дохЭмисField;
            }
            set {
                this.дохЭмисField = value;
            }
        }
        
        public ДанСтат РезФонд {
            get {
                return this.резФондField;
            }
            set {
                this.резФондField = value;
            }
        }
        
        public ДанСтат ПрцЦенБум {
            get {
                return this.прцЦенБумField;
            }
            set {
                this.прцЦенБумField = value;
            }
        }
        
        public ДанСтат ПрцОснКап {
            get {
                return this.прцОснКапField;
            }
            set {
                this.прцОснКапField = value;
            }
        }
        
        public ДанСтат НераспПрибПр {
            get {
                return this.нераспПрибПрField;
            }
            set {
                this.нераспПрибПрField = value;
            }
        }
        
        public ДанСтат НеиспПрибОтч {
            get {
                return this.неиспПрибОтчField;
            }
            set {
                this.неиспПрибОтчField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ИстССОтчВс {
            get {
                return this.истССОтчВсField;
            }
            set {
                this.истССОтчВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ИстССОтчВсПр {
            get {
                return this.истССОтчВсПрField;
            }
            set {
                this.истССОтчВсПрField = value;
            }
        }
    }
}
