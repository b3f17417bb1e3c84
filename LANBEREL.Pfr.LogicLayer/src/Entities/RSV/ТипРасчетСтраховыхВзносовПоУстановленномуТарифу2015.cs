#pragma warning disable 1591

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ТипРасчетСтраховыхВзносовПоУстановленномуТарифу2015 {
        
        private ТипКодУстановленногоТарифа2015 кодТарифаField;

        private ТипРасчетПоТарифу2014 наОбязательноеПенсионноеСтрахованиеField;

        private ТипРасчетОМС2015 наОбязательноеМедицинскоеСтрахованиеField;

        private bool кодТарифаFieldSpecified;

        private bool наОбязательноеПенсионноеСтрахованиеFieldSpecified;

        private bool наОбязательноеМедицинскоеСтрахованиеFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипКодУстановленногоТарифа2015 КодТарифа {
            get {
                return this.кодТарифаField;
            }
            set {
                this.кодТарифаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоТарифу2014 НаОбязательноеПенсионноеСтрахование {
            get {
                return this.наОбязательноеПенсионноеСтрахованиеField;
            }
            set {
                this.наОбязательноеПенсионноеСтрахованиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетОМС2015 НаОбязательноеМедицинскоеСтрахование {
            get {
                return this.наОбязательноеМедицинскоеСтрахованиеField;
            }
            set {
                this.наОбязательноеМедицинскоеСтрахованиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодТарифаSpecified {
            get {
                return this.кодТарифаFieldSpecified;
            }
            set {
                this.кодТарифаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаОбязательноеПенсионноеСтрахованиеSpecified {
            get {
                return this.наОбязательноеПенсионноеСтрахованиеFieldSpecified;
            }
            set {
                this.наОбязательноеПенсионноеСтрахованиеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаОбязательноеМедицинскоеСтрахованиеSpecified {
            get {
                return this.наОбязательноеМедицинскоеСтрахованиеFieldSpecified;
            }
            set {
                this.наОбязательноеМедицинскоеСтрахованиеFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
