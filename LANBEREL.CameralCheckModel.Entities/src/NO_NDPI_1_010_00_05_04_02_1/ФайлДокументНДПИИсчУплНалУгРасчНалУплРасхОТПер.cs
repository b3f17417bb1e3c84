namespace LANBEREL.CameralCheckModel.Entities.NO_NDPI_1_010_00_05_04_02_1
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДПИИсчУплНалУгРасчНалУплРасхОТПер {
        
        private string расхОТПерВсField;
        
        private double матРасхField;
        
        private bool матРасхFieldSpecified;
        
        private double расхАмИмущField;
        
        private bool расхАмИмущFieldSpecified;
        
        private double расхРеконField;
        
        private bool расхРеконFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасхОТПерВс {
            get {
                return this.расхОТПерВсField;
            }
            set {
                this.расхОТПерВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double МатРасх {
            get {
                return this.матРасхField;
            }
            set {
                this.матРасхField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МатРасхSpecified {
            get {
                return this.матРасхFieldSpecified;
            }
            set {
                this.матРасхFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double РасхАмИмущ {
            get {
                return this.расхАмИмущField;
            }
            set {
                this.расхАмИмущField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхАмИмущSpecified {
            get {
                return this.расхАмИмущFieldSpecified;
            }
            set {
                this.расхАмИмущFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double РасхРекон {
            get {
                return this.расхРеконField;
            }
            set {
                this.расхРеконField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасхРеконSpecified {
            get {
                return this.расхРеконFieldSpecified;
            }
            set {
                this.расхРеконFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДПИИсчУплНалУгРасчНалВычПер {
        
        private string начПравНалВычField;
        
        private string налВычНачField;
        
        private string налВычПредField;
        
        private string налВычТекField;
        
        private string остНалВычКонField;
        
        private string конПравНалВычField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НачПравНалВыч {
            get {
                return this.начПравНалВычField;
            }
            set {
                this.начПравНалВычField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалВычНач {
            get {
                return this.налВычНачField;
            }
            set {
                this.налВычНачField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалВычПред {
            get {
                return this.налВычПредField;
            }
            set {
                this.налВычПредField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалВычТек {
            get {
                return this.налВычТекField;
            }
            set {
                this.налВычТекField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ОстНалВычКон {
            get {
                return this.остНалВычКонField;
            }
            set {
                this.остНалВычКонField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КонПравНалВыч {
            get {
                return this.конПравНалВычField;
            }
            set {
                this.конПравНалВычField = value;
            }
        }
    }
}
