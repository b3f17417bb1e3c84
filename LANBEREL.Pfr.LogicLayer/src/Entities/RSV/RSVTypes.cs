namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипОсобыеУсловияТрудаСПВ2015 {
        
        private ТипОсобыеУсловияТрудаСПВ2015ОснованиеОУТ основаниеОУТField;
        
        private string позицияСпискаField;
        
        private bool основаниеОУТFieldSpecified;
        
        private bool позицияСпискаFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипОсобыеУсловияТрудаСПВ2015ОснованиеОУТ ОснованиеОУТ {
            get {
                return this.основаниеОУТField;
            }
            set {
                this.основаниеОУТField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ПозицияСписка {
            get {
                return this.позицияСпискаField;
            }
            set {
                this.позицияСпискаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОснованиеОУТSpecified {
            get {
                return this.основаниеОУТFieldSpecified;
            }
            set {
                this.основаниеОУТFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПозицияСпискаSpecified {
            get {
                return this.позицияСпискаFieldSpecified;
            }
            set {
                this.позицияСпискаFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипВыслугаЛетСПВ2015 {
        
        private ТипВыслугаЛетСПВ2015ОснованиеВЛ основаниеВЛField;

        private bool основаниеВЛFieldSpecified;

        private object itemField;

        private decimal доляСтавкиField;

        private bool доляСтавкиFieldSpecified;

        private bool itemFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипВыслугаЛетСПВ2015ОснованиеВЛ ОснованиеВЛ {
            get {
                return this.основаниеВЛField;
            }
            set {
                this.основаниеВЛField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОснованиеВЛSpecified {
            get {
                return this.основаниеВЛFieldSpecified;
            }
            set {
                this.основаниеВЛFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ВыработкаВчасах", typeof(ТипВыработкаВчасах), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("ВыработкаКалендарная", typeof(ТипВыработкаКалендарная), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоляСтавки {
            get {
                return this.доляСтавкиField;
            }
            set {
                this.доляСтавкиField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляСтавкиSpecified {
            get {
                return this.доляСтавкиFieldSpecified;
            }
            set {
                this.доляСтавкиFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemSpecified {
            get {
                return this.itemFieldSpecified;
            }
            set {
                this.itemFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетПоНачисленнымИуплаченным {
        
        private string кодСтрокиField;
        
        private decimal оПСстраховаяЧастьField;
        
        private decimal оПСнакопительнаяЧастьField;
        
        private decimal страховыеВзносыФФОМСField;
        
        private decimal страховыеВзносыТФОМСField;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool оПСстраховаяЧастьFieldSpecified;
        
        private bool оПСнакопительнаяЧастьFieldSpecified;
        
        private bool страховыеВзносыФФОМСFieldSpecified;
        
        private bool страховыеВзносыТФОМСFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧасть {
            get {
                return this.оПСстраховаяЧастьField;
            }
            set {
                this.оПСстраховаяЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСнакопительнаяЧасть {
            get {
                return this.оПСнакопительнаяЧастьField;
            }
            set {
                this.оПСнакопительнаяЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыФФОМС {
            get {
                return this.страховыеВзносыФФОМСField;
            }
            set {
                this.страховыеВзносыФФОМСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыТФОМС {
            get {
                return this.страховыеВзносыТФОМСField;
            }
            set {
                this.страховыеВзносыТФОМСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСстраховаяЧастьSpecified {
            get {
                return this.оПСстраховаяЧастьFieldSpecified;
            }
            set {
                this.оПСстраховаяЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСнакопительнаяЧастьSpecified {
            get {
                return this.оПСнакопительнаяЧастьFieldSpecified;
            }
            set {
                this.оПСнакопительнаяЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыеВзносыФФОМСSpecified {
            get {
                return this.страховыеВзносыФФОМСFieldSpecified;
            }
            set {
                this.страховыеВзносыФФОМСFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыеВзносыТФОМСSpecified {
            get {
                return this.страховыеВзносыТФОМСFieldSpecified;
            }
            set {
                this.страховыеВзносыТФОМСFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетПоНачисленнымИуплаченным2012 {
        
        private string кодСтрокиField;
        
        private decimal оПСстраховаяЧастьField;
        
        private decimal оПСнакопительнаяЧастьField;
        
        private decimal страховыеВзносыОМСField;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool оПСстраховаяЧастьFieldSpecified;
        
        private bool оПСнакопительнаяЧастьFieldSpecified;
        
        private bool страховыеВзносыОМСFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧасть {
            get {
                return this.оПСстраховаяЧастьField;
            }
            set {
                this.оПСстраховаяЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСнакопительнаяЧасть {
            get {
                return this.оПСнакопительнаяЧастьField;
            }
            set {
                this.оПСнакопительнаяЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыОМС {
            get {
                return this.страховыеВзносыОМСField;
            }
            set {
                this.страховыеВзносыОМСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСстраховаяЧастьSpecified {
            get {
                return this.оПСстраховаяЧастьFieldSpecified;
            }
            set {
                this.оПСстраховаяЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСнакопительнаяЧастьSpecified {
            get {
                return this.оПСнакопительнаяЧастьFieldSpecified;
            }
            set {
                this.оПСнакопительнаяЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыеВзносыОМСSpecified {
            get {
                return this.страховыеВзносыОМСFieldSpecified;
            }
            set {
                this.страховыеВзносыОМСFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетПоНачисленнымИуплаченным2013 {
        
        private string кодСтрокиField;
        
        private decimal оПСстраховаяЧастьField;
        
        private decimal оПСнакопительнаяЧастьField;
        
        private decimal оПСстраховаяЧастьПоДопТар1Field;
        
        private decimal оПСстраховаяЧастьПоДопТар2Field;
        
        private decimal страховыеВзносыОМСField;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool оПСстраховаяЧастьFieldSpecified;
        
        private bool оПСнакопительнаяЧастьFieldSpecified;
        
        private bool оПСстраховаяЧастьПоДопТар1FieldSpecified;
        
        private bool оПСстраховаяЧастьПоДопТар2FieldSpecified;
        
        private bool страховыеВзносыОМСFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧасть {
            get {
                return this.оПСстраховаяЧастьField;
            }
            set {
                this.оПСстраховаяЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСнакопительнаяЧасть {
            get {
                return this.оПСнакопительнаяЧастьField;
            }
            set {
                this.оПСнакопительнаяЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧастьПоДопТар1 {
            get {
                return this.оПСстраховаяЧастьПоДопТар1Field;
            }
            set {
                this.оПСстраховаяЧастьПоДопТар1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧастьПоДопТар2 {
            get {
                return this.оПСстраховаяЧастьПоДопТар2Field;
            }
            set {
                this.оПСстраховаяЧастьПоДопТар2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыОМС {
            get {
                return this.страховыеВзносыОМСField;
            }
            set {
                this.страховыеВзносыОМСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСстраховаяЧастьSpecified {
            get {
                return this.оПСстраховаяЧастьFieldSpecified;
            }
            set {
                this.оПСстраховаяЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСнакопительнаяЧастьSpecified {
            get {
                return this.оПСнакопительнаяЧастьFieldSpecified;
            }
            set {
                this.оПСнакопительнаяЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСстраховаяЧастьПоДопТар1Specified {
            get {
                return this.оПСстраховаяЧастьПоДопТар1FieldSpecified;
            }
            set {
                this.оПСстраховаяЧастьПоДопТар1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСстраховаяЧастьПоДопТар2Specified {
            get {
                return this.оПСстраховаяЧастьПоДопТар2FieldSpecified;
            }
            set {
                this.оПСстраховаяЧастьПоДопТар2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыеВзносыОМСSpecified {
            get {
                return this.страховыеВзносыОМСFieldSpecified;
            }
            set {
                this.страховыеВзносыОМСFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипДоначисленоСначалаРасчетногоПериода2013 {
        
        private ТипРасчетПоНачисленнымИуплаченным2013 всегоСначалаРасчетногоПериода2013Field;
        
        private ТипДоначисленоСначалаРасчетногоПериода2013СсуммПревышающихПредельнуюВеличинуБазы ссуммПревышающихПредельнуюВеличинуБазыField;
        
        private bool всегоСначалаРасчетногоПериода2013FieldSpecified;
        
        private bool ссуммПревышающихПредельнуюВеличинуБазыFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2013 ВсегоСначалаРасчетногоПериода2013 {
            get {
                return this.всегоСначалаРасчетногоПериода2013Field;
            }
            set {
                this.всегоСначалаРасчетногоПериода2013Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоначисленоСначалаРасчетногоПериода2013СсуммПревышающихПредельнуюВеличинуБазы СсуммПревышающихПредельнуюВеличинуБазы {
            get {
                return this.ссуммПревышающихПредельнуюВеличинуБазыField;
            }
            set {
                this.ссуммПревышающихПредельнуюВеличинуБазыField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсегоСначалаРасчетногоПериода2013Specified {
            get {
                return this.всегоСначалаРасчетногоПериода2013FieldSpecified;
            }
            set {
                this.всегоСначалаРасчетногоПериода2013FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СсуммПревышающихПредельнуюВеличинуБазыSpecified {
            get {
                return this.ссуммПревышающихПредельнуюВеличинуБазыFieldSpecified;
            }
            set {
                this.ссуммПревышающихПредельнуюВеличинуБазыFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ТипДоначисленоСначалаРасчетногоПериода2013СсуммПревышающихПредельнуюВеличинуБазы {
        
        private string кодСтрокиField;
        
        private decimal оПСстраховаяЧастьField;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool оПСстраховаяЧастьFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧасть {
            get {
                return this.оПСстраховаяЧастьField;
            }
            set {
                this.оПСстраховаяЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСстраховаяЧастьSpecified {
            get {
                return this.оПСстраховаяЧастьFieldSpecified;
            }
            set {
                this.оПСстраховаяЧастьFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипРасчетПоНачисленнымИуплаченнымЗадолженность {
        
        private string кодСтрокиField;
        
        private decimal оПСстраховаяЧастьField;
        
        private decimal оПСнакопительнаяЧастьField;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool оПСстраховаяЧастьFieldSpecified;
        
        private bool оПСнакопительнаяЧастьFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСстраховаяЧасть {
            get {
                return this.оПСстраховаяЧастьField;
            }
            set {
                this.оПСстраховаяЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ОПСнакопительнаяЧасть {
            get {
                return this.оПСнакопительнаяЧастьField;
            }
            set {
                this.оПСнакопительнаяЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСстраховаяЧастьSpecified {
            get {
                return this.оПСстраховаяЧастьFieldSpecified;
            }
            set {
                this.оПСстраховаяЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОПСнакопительнаяЧастьSpecified {
            get {
                return this.оПСнакопительнаяЧастьFieldSpecified;
            }
            set {
                this.оПСнакопительнаяЧастьFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипПоказательУдельныйВес {
        
        private string кодСтрокиField;
        
        private decimal удельныйВес_ВсегоField;
        
        private decimal удельныйВес_1месяцField;
        
        private decimal удельныйВес_2месяцField;
        
        private decimal удельныйВес_3месяцField;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool удельныйВес_ВсегоFieldSpecified;
        
        private bool удельныйВес_1месяцFieldSpecified;
        
        private bool удельныйВес_2месяцFieldSpecified;
        
        private bool удельныйВес_3месяцFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal УдельныйВес_Всего {
            get {
                return this.удельныйВес_ВсегоField;
            }
            set {
                this.удельныйВес_ВсегоField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal УдельныйВес_1месяц {
            get {
                return this.удельныйВес_1месяцField;
            }
            set {
                this.удельныйВес_1месяцField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal УдельныйВес_2месяц {
            get {
                return this.удельныйВес_2месяцField;
            }
            set {
                this.удельныйВес_2месяцField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal УдельныйВес_3месяц {
            get {
                return this.удельныйВес_3месяцField;
            }
            set {
                this.удельныйВес_3месяцField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УдельныйВес_ВсегоSpecified {
            get {
                return this.удельныйВес_ВсегоFieldSpecified;
            }
            set {
                this.удельныйВес_ВсегоFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УдельныйВес_1месяцSpecified {
            get {
                return this.удельныйВес_1месяцFieldSpecified;
            }
            set {
                this.удельныйВес_1месяцFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УдельныйВес_2месяцSpecified {
            get {
                return this.удельныйВес_2месяцFieldSpecified;
            }
            set {
                this.удельныйВес_2месяцFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УдельныйВес_3месяцSpecified {
            get {
                return this.удельныйВес_3месяцFieldSpecified;
            }
            set {
                this.удельныйВес_3месяцFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипПоказательЧисленность {
        
        private string кодСтрокиField;
        
        private ulong количествоЗЛ_ВсегоField;
        
        private ulong количествоЗЛ_1месяцField;
        
        private ulong количествоЗЛ_2месяцField;
        
        private ulong количествоЗЛ_3месяцField;
        
        private bool кодСтрокиFieldSpecified;
        
        private bool количествоЗЛ_ВсегоFieldSpecified;
        
        private bool количествоЗЛ_1месяцFieldSpecified;
        
        private bool количествоЗЛ_2месяцFieldSpecified;
        
        private bool количествоЗЛ_3месяцFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string КодСтроки {
            get {
                return this.кодСтрокиField;
            }
            set {
                this.кодСтрокиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоЗЛ_Всего {
            get {
                return this.количествоЗЛ_ВсегоField;
            }
            set {
                this.количествоЗЛ_ВсегоField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоЗЛ_1месяц {
            get {
                return this.количествоЗЛ_1месяцField;
            }
            set {
                this.количествоЗЛ_1месяцField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоЗЛ_2месяц {
            get {
                return this.количествоЗЛ_2месяцField;
            }
            set {
                this.количествоЗЛ_2месяцField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоЗЛ_3месяц {
            get {
                return this.количествоЗЛ_3месяцField;
            }
            set {
                this.количествоЗЛ_3месяцField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодСтрокиSpecified {
            get {
                return this.кодСтрокиFieldSpecified;
            }
            set {
                this.кодСтрокиFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЗЛ_ВсегоSpecified {
            get {
                return this.количествоЗЛ_ВсегоFieldSpecified;
            }
            set {
                this.количествоЗЛ_ВсегоFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЗЛ_1месяцSpecified {
            get {
                return this.количествоЗЛ_1месяцFieldSpecified;
            }
            set {
                this.количествоЗЛ_1месяцFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЗЛ_2месяцSpecified {
            get {
                return this.количествоЗЛ_2месяцFieldSpecified;
            }
            set {
                this.количествоЗЛ_2месяцFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЗЛ_3месяцSpecified {
            get {
                return this.количествоЗЛ_3месяцFieldSpecified;
            }
            set {
                this.количествоЗЛ_3месяцFieldSpecified = value;
            }
        }
    }
}
