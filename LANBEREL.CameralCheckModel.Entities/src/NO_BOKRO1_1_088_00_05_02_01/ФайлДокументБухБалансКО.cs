namespace LANBEREL.CameralCheckModel.Entities.NO_BOKRO1_1_088_00_05_02_01
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБухБалансКО {
        
        private ФайлДокументБухБалансКОАктив активField;
        
        private ФайлДокументБухБалансКОПассив пассивField;
        
        private ФайлДокументБухБалансКОИстСбстСр истСбстСрField;
        
        private ФайлДокументБухБалансКОВнеБалОбяз внеБалОбязField;
        
        private ФайлДокументБухБалансКООКЕИ оКЕИField;
        
        public ФайлДокументБухБалансКО() {
            this.внеБалОбязField = new ФайлДокументБухБалансКОВнеБалОбяз();
            this.истСбстСрField = new ФайлДокументБухБалансКОИстСбстСр();
            this.пассивField = new ФайлДокументБухБалансКОПассив();
            this.активField = new ФайлДокументБухБалансКОАктив();
        }
        
        public ФайлДокументБухБалансКОАктив Актив {
            get {
                return this.активField;
            }
            set {
                this.активField = value;
            }
        }
        
        public ФайлДокументБухБалансКОПассив Пассив {
            get {
                return this.пассивField;
            }
            set {
                this.пассивField = value;
            }
        }
        
        public ФайлДокументБухБалансКОИстСбстСр ИстСбстСр {
            get {
                return this.истСбстСрField;
            }
            set {
                this.истСбстСрField = value;
            }
        }
        
        public ФайлДокументБухБалансКОВнеБалОбяз ВнеБалОбяз {
            get {
                return this.внеБалОбязField;
            }
            set {
                this.внеБалОбязField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументБухБалансКООКЕИ ОКЕИ {
            get {
                return this.оКЕИField;
            }
            set {
                this.оКЕИField = value;
            }
        }
    }
}
