namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ТипСведенияОзадолженностиПоСтраховымВзносамНаОПСпоСостояниюНа31.12.2009")]
    [System.Xml.Serialization.XmlRootAttribute("ТипСведенияОзадолженностиПоСтраховымВзносамНаОПСпоСостояниюНа31.12.2009", IsNullable=true)]
    public partial class ТипСведенияОзадолженностиПоСтраховымВзносамНаОПСпоСостояниюНа31122009 {
        
        private ТипРасчетПоНачисленнымИуплаченнымЗадолженность остатокЗадолженностиНаНачалоРасчетногоПериодаField;
        
        private ТипРасчетПоНачисленнымИуплаченнымЗадолженность уплаченоВотчетномПериодеField;
        
        private ТипРасчетПоНачисленнымИуплаченнымЗадолженность остатокЗадолженностиНаКонецРасчетногоПериодаField;
        
        private bool остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified;
        
        private bool уплаченоВотчетномПериодеFieldSpecified;
        
        private bool остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченнымЗадолженность ОстатокЗадолженностиНаНачалоРасчетногоПериода {
            get {
                return this.остатокЗадолженностиНаНачалоРасчетногоПериодаField;
            }
            set {
                this.остатокЗадолженностиНаНачалоРасчетногоПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченнымЗадолженность УплаченоВотчетномПериоде {
            get {
                return this.уплаченоВотчетномПериодеField;
            }
            set {
                this.уплаченоВотчетномПериодеField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченнымЗадолженность ОстатокЗадолженностиНаКонецРасчетногоПериода {
            get {
                return this.остатокЗадолженностиНаКонецРасчетногоПериодаField;
            }
            set {
                this.остатокЗадолженностиНаКонецРасчетногоПериодаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокЗадолженностиНаНачалоРасчетногоПериодаSpecified {
            get {
                return this.остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified;
            }
            set {
                this.остатокЗадолженностиНаНачалоРасчетногоПериодаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УплаченоВотчетномПериодеSpecified {
            get {
                return this.уплаченоВотчетномПериодеFieldSpecified;
            }
            set {
                this.уплаченоВотчетномПериодеFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокЗадолженностиНаКонецРасчетногоПериодаSpecified {
            get {
                return this.остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified;
            }
            set {
                this.остатокЗадолженностиНаКонецРасчетногоПериодаFieldSpecified = value;
            }
        }
    }
}
