namespace LANBEREL.CameralCheckModel.Entities.NO_BOKRO1_1_088_00_05_02_01
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБухБалансКОВнеБалОбяз {
        
        private ДанСтат бОтзывОбязField;
        
        private ДанСтат выдГарантField;
        
        private ДанСтат услОбНеКрField;
        
        public ФайлДокументБухБалансКОВнеБалОбяз() {
            this.услОбНеКрField = new ДанСтат();
            this.выдГарантField = new ДанСтат();
            this.бОтзывОбязField = new ДанСтат();
        }
        
        public ДанСтат БОтзывОбяз {
            get {
                return this.бОтзывОбязField;
            }
            set {
                this.бОтзывОбязField = value;
            }
        }
        
        public ДанСтат ВыдГарант {
            get {
                return this.выдГарантField;
            }
            set {
                this.выдГарантField = value;
            }
        }
        
        public ДанСтат УслОбНеКр {
            get {
                return this.услОбНеКрField;
            }
            set {
                this.услОбНеКрField = value;
            }
        }
    }
}
