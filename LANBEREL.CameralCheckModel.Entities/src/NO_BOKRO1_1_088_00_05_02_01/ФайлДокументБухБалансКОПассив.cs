namespace LANBEREL.CameralCheckModel.Entities.NO_BOKRO1_1_088_00_05_02_01
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБухБалансКОПассив {
        
        private ДанСтат кредДепЦБField;
        
        private ДанСтат средКОField;
        
        private ДанСтат средНеКОField;
        
        private ДанСтат вкладФЛField;
        
        private ДанСтат финОбязСтField;
        
        private ДанСтат выпДолгОбязField;
        
        private ДанСтат обязПрочField;
        
        private ДанСтат резервПотерField;
        
        private string обязОтчВсField;
        
        private string обязОтчВсПрField;
        
        public ФайлДокументБухБалансКОПассив() {
            this.резервПотерField = new ДанСтат();
            this.обязПрочField = new ДанСтат();
            this.выпДолгОбязField = new ДанСтат();
            this.финОбязСтField = new ДанСтат();
            this.вкладФЛField = new ДанСтат();
            this.средНеКОField = new ДанСтат();
            this.средКОField = new ДанСтат();
            this.кредДепЦБField = new ДанСтат();
        }
        
        public ДанСтат КредДепЦБ {
            get {
                return this.кредДепЦБField;
            }
            set {
                this.кредДепЦБField = value;
            }
        }
        
        public ДанСтат СредКО {
            get {
                return this.средКОField;
            }
            set {
                this.средКОField = value;
            }
        }
        
        public ДанСтат СредНеКО {
            get {
                return this.средНеКОField;
            }
            set {
                this.средНеКОField = value;
            }
        }
        
        public ДанСтат ВкладФЛ {
            get {
                return this.вкладФЛField;
            }
            set {
                this.вкладФЛField = value;
            }
        }
        
        public ДанСтат ФинОбязСт {
            get {
                return this.финОбязСтField;
            }
            set {
                this.финОбязСтField = value;
            }
        }
        
        public ДанСтат ВыпДолгОбяз {
            get {
                return this.выпДолгОбязField;
            }
            set {
                this.выпДолгОбязField = value;
            }
        }
        
        public ДанСтат ОбязПроч {
            get {
                return this.обязПрочField;
            }
            set {
                this.обязПрочField = value;
            }
        }
        
        public ДанСтат РезервПотер {
            get {
                return this.резервПотерField;
            }
            set {
                this.резервПотерField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ОбязОтчВс {
            get {
                return this.обязОтчВсField;
            }
            set {
                this.обязОтчВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ОбязОтчВсПр {
            get {
                return this.обязОтчВсПрField;
            }
            set {
                this.обязОтчВсПрField = value;
            }
        }
    }
}
