namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public class ТипСуммаДоначисленныхВзносовЗаПериодНачинаяС2015 {
        
        private ulong номерППField;
        
        private ТипСуммаДоначисленныхВзносовЗаПериодНачинаяС2015ОснованиеДляДоначисления основаниеДляДоначисленияField;
        
        private ТипСуммаДоначисленныхВзносовЗаПериодНачинаяС2015КодОснованияДляДопТарифа кодОснованияДляДопТарифаField;
        
        private bool кодОснованияДляДопТарифаFieldSpecified;
        
        private string годField;
        
        private string месяцField;
        
        private decimal суммаДоначисленныхВзносовОПС2014всегоField;
        
        private bool суммаДоначисленныхВзносовОПС2014всегоFieldSpecified;
        
        private decimal суммаДоначисленныхВзносовОПС2014превыщающиеField;
        
        private bool суммаДоначисленныхВзносовОПС2014превыщающиеFieldSpecified;
        
        private decimal суммаДоначисленныхВзносовНаСтраховуюВсегоField;
        
        private bool суммаДоначисленныхВзносовНаСтраховуюВсегоFieldSpecified;
        
        private decimal суммаДоначисленныхВзносовНаСтраховуюПревышающиеField;
        
        private bool суммаДоначисленныхВзносовНаСтраховуюПревышающиеFieldSpecified;
        
        private decimal суммаДоначисленныхВзносовНаНакопительнуюField;
        
        private bool суммаДоначисленныхВзносовНаНакопительнуюFieldSpecified;
        
        private decimal страховыхДоначисленныхВзносовПоДопТарифуЧ1Field;
        
        private bool страховыхДоначисленныхВзносовПоДопТарифуЧ1FieldSpecified;
        
        private decimal страховыхДоначисленныхВзносовПоДопТарифуЧ2Field;
        
        private bool страховыхДоначисленныхВзносовПоДопТарифуЧ2FieldSpecified;
        
        private decimal страховыхДоначисленныхВзносовПоДопТарифуЧ2_1Field;
        
        private bool страховыхДоначисленныхВзносовПоДопТарифуЧ2_1FieldSpecified;
        
        private decimal страховыеВзносыОМСField;
        
        private bool страховыеВзносыОМСFieldSpecified;
        
        private bool номерППFieldSpecified;
        
        private bool основаниеДляДоначисленияFieldSpecified;
        
        private bool годFieldSpecified;
        
        private bool месяцFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong НомерПП {
            get {
                return this.номерППField;
            }
            set {
                this.номерППField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоначисленныхВзносовЗаПериодНачинаяС2015ОснованиеДляДоначисления ОснованиеДляДоначисления {
            get {
                return this.основаниеДляДоначисленияField;
            }
            set {
                this.основаниеДляДоначисленияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоначисленныхВзносовЗаПериодНачинаяС2015КодОснованияДляДопТарифа КодОснованияДляДопТарифа {
            get {
                return this.кодОснованияДляДопТарифаField;
            }
            set {
                this.кодОснованияДляДопТарифаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодОснованияДляДопТарифаSpecified {
            get {
                return this.кодОснованияДляДопТарифаFieldSpecified;
            }
            set {
                this.кодОснованияДляДопТарифаFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="gYear")]
        public string Год {
            get {
                return this.годField;
            }
            set {
                this.годField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Месяц {
            get {
                return this.месяцField;
            }
            set {
                this.месяцField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаДоначисленныхВзносовОПС2014всего {
            get {
                return this.суммаДоначисленныхВзносовОПС2014всегоField;
            }
            set {
                this.суммаДоначисленныхВзносовОПС2014всегоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоначисленныхВзносовОПС2014всегоSpecified {
            get {
                return this.суммаДоначисленныхВзносовОПС2014всегоFieldSpecified;
            }
            set {
                this.суммаДоначисленныхВзносовОПС2014всегоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаДоначисленныхВзносовОПС2014превыщающие {
            get {
                return this.суммаДоначисленныхВзносовОПС2014превыщающиеField;
            }
            set {
                this.суммаДоначисленныхВзносовОПС2014превыщающиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоначисленныхВзносовОПС2014превыщающиеSpecified {
            get {
                return this.суммаДоначисленныхВзносовОПС2014превыщающиеFieldSpecified;
            }
            set {
                this.суммаДоначисленныхВзносовОПС2014превыщающиеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаДоначисленныхВзносовНаСтраховуюВсего {
            get {
                return this.суммаДоначисленныхВзносовНаСтраховуюВсегоField;
            }
            set {
                this.суммаДоначисленныхВзносовНаСтраховуюВсегоField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоначисленныхВзносовНаСтраховуюВсегоSpecified {
            get {
                return this.суммаДоначисленныхВзносовНаСтраховуюВсегоFieldSpecified;
            }
            set {
                this.суммаДоначисленныхВзносовНаСтраховуюВсегоFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаДоначисленныхВзносовНаСтраховуюПревышающие {
            get {
                return this.суммаДоначисленныхВзносовНаСтраховуюПревышающиеField;
            }
            set {
                this.суммаДоначисленныхВзносовНаСтраховуюПревышающиеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоначисленныхВзносовНаСтраховуюПревышающиеSpecified {
            get {
                return this.суммаДоначисленныхВзносовНаСтраховуюПревышающиеFieldSpecified;
            }
            set {
                this.суммаДоначисленныхВзносовНаСтраховуюПревышающиеFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СуммаДоначисленныхВзносовНаНакопительную {
            get {
                return this.суммаДоначисленныхВзносовНаНакопительнуюField;
            }
            set {
                this.суммаДоначисленныхВзносовНаНакопительнуюField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоначисленныхВзносовНаНакопительнуюSpecified {
            get {
                return this.суммаДоначисленныхВзносовНаНакопительнуюFieldSpecified;
            }
            set {
                this.суммаДоначисленныхВзносовНаНакопительнуюFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыхДоначисленныхВзносовПоДопТарифуЧ1 {
            get {
                return this.страховыхДоначисленныхВзносовПоДопТарифуЧ1Field;
            }
            set {
                this.страховыхДоначисленныхВзносовПоДопТарифуЧ1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыхДоначисленныхВзносовПоДопТарифуЧ1Specified {
            get {
                return this.страховыхДоначисленныхВзносовПоДопТарифуЧ1FieldSpecified;
            }
            set {
                this.страховыхДоначисленныхВзносовПоДопТарифуЧ1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыхДоначисленныхВзносовПоДопТарифуЧ2 {
            get {
                return this.страховыхДоначисленныхВзносовПоДопТарифуЧ2Field;
            }
            set {
                this.страховыхДоначисленныхВзносовПоДопТарифуЧ2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыхДоначисленныхВзносовПоДопТарифуЧ2Specified {
            get {
                return this.страховыхДоначисленныхВзносовПоДопТарифуЧ2FieldSpecified;
            }
            set {
                this.страховыхДоначисленныхВзносовПоДопТарифуЧ2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыхДоначисленныхВзносовПоДопТарифуЧ2_1 {
            get {
                return this.страховыхДоначисленныхВзносовПоДопТарифуЧ2_1Field;
            }
            set {
                this.страховыхДоначисленныхВзносовПоДопТарифуЧ2_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыхДоначисленныхВзносовПоДопТарифуЧ2_1Specified {
            get {
                return this.страховыхДоначисленныхВзносовПоДопТарифуЧ2_1FieldSpecified;
            }
            set {
                this.страховыхДоначисленныхВзносовПоДопТарифуЧ2_1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal СтраховыеВзносыОМС {
            get {
                return this.страховыеВзносыОМСField;
            }
            set {
                this.страховыеВзносыОМСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтраховыеВзносыОМСSpecified {
            get {
                return this.страховыеВзносыОМСFieldSpecified;
            }
            set {
                this.страховыеВзносыОМСFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерППSpecified {
            get {
                return this.номерППFieldSpecified;
            }
            set {
                this.номерППFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОснованиеДляДоначисленияSpecified {
            get {
                return this.основаниеДляДоначисленияFieldSpecified;
            }
            set {
                this.основаниеДляДоначисленияFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ГодSpecified {
            get {
                return this.годFieldSpecified;
            }
            set {
                this.годFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МесяцSpecified {
            get {
                return this.месяцFieldSpecified;
            }
            set {
                this.месяцFieldSpecified = value;
            }
        }
    }
}
