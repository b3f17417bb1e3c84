namespace LANBEREL.CameralCheckModel.Entities.NO_BOKRO1_1_088_00_05_02_01
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБухБалансКОАктив {
        
        private ДанСтат денСредField;
        
        private ДанСтат средКОЦБField;
        
        private ДанСтат обязРезField;
        
        private ДанСтат средКОКОField;
        
        private ДанСтат вложЦБСтField;
        
        private ДанСтат ссудДолгField;
        
        private ДанСтат вложЦБПрField;
        
        private ДанСтат инвестДЗОргField;
        
        private ДанСтат вложЦБПгField;
        
        private ДанСтат оснСредField;
        
        private ДанСтат активПрочField;
        
        private string активОтчВсField;
        
        private string актОтчВсПрField;
        
        public ФайлДокументБухБалансКОАктив() {
            this.активПрочField = new ДанСтат();
            this.оснСредField = new ДанСтат();
            this.вложЦБПгField = new ДанСтат();
            this.инвестДЗОргField = new ДанСтат();
            this.вложЦБПрField = new ДанСтат();
            this.ссудДолгField = new ДанСтат();
            this.вложЦБСтField = new ДанСтат();
            this.средКОКОField = new ДанСтат();
            this.обязРезField = new ДанСтат();
            this.средКОЦБField = new ДанСтат();
            this.денСредField = new ДанСтат();
        }
        
        public ДанСтат ДенСред {
            get {
                return this.денСредField;
            }
            set {
                this.денСредField = value;
            }
        }
        
        public ДанСтат СредКОЦБ {
            get {
                return this.средКОЦБField;
            }
            set {
                this.средКОЦБField = value;
            }
        }
        
        public ДанСтат ОбязРез {
            get {
                return this.обязРезField;
            }
            set {
                this.обязРезField = value;
            }
        }
        
        public ДанСтат СредКОКО {
            get {
                return this.средКОКОField;
            }
            set {
                this.средКОКОField = value;
            }
        }
        
        public ДанСтат ВложЦБСт {
            get {
                return this.вложЦБСтField;
            }
            set {
                this.вложЦБСтField = value;
            }
        }
        
        public ДанСтат СсудДолг {
            get {
                return this.ссудДолгField;
            }
            set {
                this.ссудДолгField = value;
            }
        }
        
        public ДанСтат ВложЦБПр {
            get {
                return this.вложЦБПрField;
            }
            set {
                this.вложЦБПрField = value;
            }
        }
        
        public ДанСтат ИнвестДЗОрг {
            get {
                return this.инвестДЗОргField;
            }
            set {
                this.инвестДЗОргField = value;
            }
        }
        
        public ДанСтат ВложЦБПг {
            get {
                return this.вложЦБПгField;
            }
            set {
                this.вложЦБПгField = value;
            }
        }
        
        public ДанСтат ОснСред {
            get {
                return this.оснСредField;
            }
            set {
                this.оснСредField = value;
            }
        }
        
        public ДанСтат АктивПроч {
            get {
                return this.активПрочField;
            }
            set {
                this.активПрочField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АктивОтчВс {
            get {
                return this.активОтчВсField;
            }
            set {
                this.активОтчВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АктОтчВсПр {
            get {
                return this.актОтчВсПрField;
            }
            set {
                this.актОтчВсПрField = value;
            }
        }
    }
}
