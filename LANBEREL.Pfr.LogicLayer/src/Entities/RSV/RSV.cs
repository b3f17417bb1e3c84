using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипРасчетПоНачисленнымИуплаченнымСтраховымВзносам2013 {
        
        private ТипРасчетПоНачисленнымИуплаченным2013 остатокЗадолженностиНаНачалоРасчетногоПериода2013Field;
        
        private ТипНачисленоУплачено2013 начисленоСначалаРасчетногоПериода2013Field;
        
        private ТипДоначисленоСначалаРасчетногоПериода2013 доначисленоСначалаРасчетногоПериода2013Field;
        
        private ТипРасчетПоНачисленнымИуплаченным2013 всегоКуплате2013Field;
        
        private ТипНачисленоУплачено2013 уплаченоСначалаРасчетногоПериода2013Field;
        
        private ТипРасчетПоНачисленнымИуплаченным2013 втомЧислеЗаПредыдущиеРасчетныеПериоды2013Field;

        private ТипРасчетПоНачисленнымИуплаченным2013 остатокЗадолженностиНаКонецРасчетногоПериода2013Field;
        
        private bool остатокЗадолженностиНаНачалоРасчетногоПериода2013FieldSpecified;
        
        private bool начисленоСначалаРасчетногоПериода2013FieldSpecified;
        
        private bool доначисленоСначалаРасчетногоПериода2013FieldSpecified;
        
        private bool всегоКуплате2013FieldSpecified;
        
        private bool уплаченоСначалаРасчетногоПериода2013FieldSpecified;
        
        private bool втомЧислеЗаПредыдущиеРасчетныеПериоды2013FieldSpecified;
        
        private bool остатокЗадолженностиНаКонецРасчетногоПериода2013FieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2013 ОстатокЗадолженностиНаНачалоРасчетногоПериода2013 {
            get {
                return this.остатокЗадолженностиНаНачалоРасчетногоПериода2013Field;
            }
            set {
                this.остатокЗадолженностиНаНачалоРасчетногоПериода2013Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачисленоУплачено2013 НачисленоСначалаРасчетногоПериода2013 {
            get {
                return this.начисленоСначалаРасчетногоПериода2013Field;
            }
            set {
                this.начисленоСначалаРасчетногоПериода2013Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоначисленоСначалаРасчетногоПериода2013 ДоначисленоСначалаРасчетногоПериода2013 {
            get {
                return this.доначисленоСначалаРасчетногоПериода2013Field;
            }
            set {
                this.доначисленоСначалаРасчетногоПериода2013Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2013 ВсегоКуплате2013 {
            get {
                return this.всегоКуплате2013Field;
            }
            set {
                this.всегоКуплате2013Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачисленоУплачено2013 УплаченоСначалаРасчетногоПериода2013 {
            get {
                return this.уплаченоСначалаРасчетногоПериода2013Field;
            }
            set {
                this.уплаченоСначалаРасчетногоПериода2013Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2013 ВтомЧислеЗаПредыдущиеРасчетныеПериоды2013 {
            get {
                return this.втомЧислеЗаПредыдущиеРасчетныеПериоды2013Field;
            }
            set {
                this.втомЧислеЗаПредыдущиеРасчетныеПериоды2013Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоНачисленнымИуплаченным2013 ОстатокЗадолженностиНаКонецРасчетногоПериода2013 {
            get {
                return this.остатокЗадолженностиНаКонецРасчетногоПериода2013Field;
            }
            set {
                this.остатокЗадолженностиНаКонецРасчетногоПериода2013Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокЗадолженностиНаНачалоРасчетногоПериода2013Specified {
            get {
                return this.остатокЗадолженностиНаНачалоРасчетногоПериода2013FieldSpecified;
            }
            set {
                this.остатокЗадолженностиНаНачалоРасчетногоПериода2013FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоСначалаРасчетногоПериода2013Specified {
            get {
                return this.начисленоСначалаРасчетногоПериода2013FieldSpecified;
            }
            set {
                this.начисленоСначалаРасчетногоПериода2013FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоСначалаРасчетногоПериода2013Specified {
            get {
                return this.доначисленоСначалаРасчетногоПериода2013FieldSpecified;
            }
            set {
                this.доначисленоСначалаРасчетногоПериода2013FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВсегоКуплате2013Specified {
            get {
                return this.всегоКуплате2013FieldSpecified;
            }
            set {
                this.всегоКуплате2013FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УплаченоСначалаРасчетногоПериода2013Specified {
            get {
                return this.уплаченоСначалаРасчетногоПериода2013FieldSpecified;
            }
            set {
                this.уплаченоСначалаРасчетногоПериода2013FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ВтомЧислеЗаПредыдущиеРасчетныеПериоды2013Specified {
            get {
                return this.втомЧислеЗаПредыдущиеРасчетныеПериоды2013FieldSpecified;
            }
            set {
                this.втомЧислеЗаПредыдущиеРасчетныеПериоды2013FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ОстатокЗадолженностиНаКонецРасчетногоПериода2013Specified {
            get {
                return this.остатокЗадолженностиНаКонецРасчетногоПериода2013FieldSpecified;
            }
            set {
                this.остатокЗадолженностиНаКонецРасчетногоПериода2013FieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипРасчетСтраховыхВзносовПоУстановленномуТарифу {
        
        private ТипКодУстановленногоТарифа кодТарифаField;
        
        private ТипРасчетПоТарифу расчетПоТарифуField;
        
        private ТипНачисленоСтраховыхВзносовПоТарифу начисленоСтраховыхВзносовПоТарифуField;
        
        private bool кодТарифаFieldSpecified;
        
        private bool расчетПоТарифуFieldSpecified;
        
        private bool начисленоСтраховыхВзносовПоТарифуFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипКодУстановленногоТарифа КодТарифа {
            get {
                return this.кодТарифаField;
            }
            set {
                this.кодТарифаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоТарифу РасчетПоТарифу {
            get {
                return this.расчетПоТарифуField;
            }
            set {
                this.расчетПоТарифуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипНачисленоСтраховыхВзносовПоТарифу НачисленоСтраховыхВзносовПоТарифу {
            get {
                return this.начисленоСтраховыхВзносовПоТарифуField;
            }
            set {
                this.начисленоСтраховыхВзносовПоТарифуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодТарифаSpecified {
            get {
                return this.кодТарифаFieldSpecified;
            }
            set {
                this.кодТарифаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РасчетПоТарифуSpecified {
            get {
                return this.расчетПоТарифуFieldSpecified;
            }
            set {
                this.расчетПоТарифуFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоСтраховыхВзносовПоТарифуSpecified {
            get {
                return this.начисленоСтраховыхВзносовПоТарифуFieldSpecified;
            }
            set {
                this.начисленоСтраховыхВзносовПоТарифуFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипРасчетСтраховыхВзносовПоУстановленномуТарифу2012 {
        
        private ТипКодУстановленногоТарифа2012 кодТарифаField;
        
        private ТипРасчетПоТарифу2012 наОбязательноеПенсионноеСтрахованиеField;
        
        private ТипРасчетОМС2012 наОбязательноеМедицинскоеСтрахованиеField;
        
        private bool кодТарифаFieldSpecified;

        private bool наОбязательноеПенсионноеСтрахованиеFieldSpecified;
        
        private bool наОбязательноеМедицинскоеСтрахованиеFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипКодУстановленногоТарифа2012 КодТарифа {
            get {
                return this.кодТарифаField;
            }
            set {
                this.кодТарифаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоТарифу2012 НаОбязательноеПенсионноеСтрахование {
            get {
                return this.наОбязательноеПенсионноеСтрахованиеField;
            }
            set {
                this.наОбязательноеПенсионноеСтрахованиеField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетОМС2012 НаОбязательноеМедицинскоеСтрахование {
            get {
                return this.наОбязательноеМедицинскоеСтрахованиеField;
            }
            set {
                this.наОбязательноеМедицинскоеСтрахованиеField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодТарифаSpecified {
            get {
                return this.кодТарифаFieldSpecified;
            }
            set {
                this.кодТарифаFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаОбязательноеПенсионноеСтрахованиеSpecified {
            get {
                return this.наОбязательноеПенсионноеСтрахованиеFieldSpecified;
            }
            set {
                this.наОбязательноеПенсионноеСтрахованиеFieldSpecified = value;
            }
        }
        
        /// <remarks/>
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипРасчетСтраховыхВзносовПоУстановленномуТарифу2013 {
        
        private ТипКодУстановленногоТарифа2012 кодТарифаField;
        
        private ТипРасчетПоТарифу2013 наОбязательноеПенсионноеСтрахованиеField;
        
        private ТипРасчетОМС2012 наОбязательноеМедицинскоеСтрахованиеField;
        
        private bool кодТарифаFieldSpecified;

        private bool наОбязательноеПенсионноеСтрахованиеFieldSpecified;
        
        private bool наОбязательноеМедицинскоеСтрахованиеFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипКодУстановленногоТарифа2012 КодТарифа {
            get {
                return this.кодТарифаField;
            }
            set {
                this.кодТарифаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетПоТарифу2013 НаОбязательноеПенсионноеСтрахование {
            get {
                return this.наОбязательноеПенсионноеСтрахованиеField;
            }
            set {
                this.наОбязательноеПенсионноеСтрахованиеField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетОМС2012 НаОбязательноеМедицинскоеСтрахование {
            get {
                return this.наОбязательноеМедицинскоеСтрахованиеField;
            }
            set {
                this.наОбязательноеМедицинскоеСтрахованиеField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодТарифаSpecified {
            get {
                return this.кодТарифаFieldSpecified;
            }
            set {
                this.кодТарифаFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НаОбязательноеПенсионноеСтрахованиеSpecified {
            get {
                return this.наОбязательноеПенсионноеСтрахованиеFieldSpecified;
            }
            set {
                this.наОбязательноеПенсионноеСтрахованиеFieldSpecified = value;
            }
        }
        
        /// <remarks/>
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    public partial class ТипРаздел2РасчетПоТарифуДопТарифу2013 {
        
        private ТипРасчетСтраховыхВзносовПоУстановленномуТарифу2013[] раздел2_1_РасчетСВпоТарифуField;
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2013Раздел2_2_РасчетСВпоДопТарифуЧ_1 раздел2_2_РасчетСВпоДопТарифуЧ_1Field;
        
        private ТипРаздел2РасчетПоТарифуДопТарифу2013Раздел2_3_РасчетСВпоДопТарифуЧ_2 раздел2_3_РасчетСВпоДопТарифуЧ_2Field;
        
        private bool раздел2_1_РасчетСВпоТарифуFieldSpecified;
        
        private bool раздел2_2_РасчетСВпоДопТарифуЧ_1FieldSpecified;
        
        private bool раздел2_3_РасчетСВпоДопТарифуЧ_2FieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Раздел2_1_РасчетСВпоТарифу", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРасчетСтраховыхВзносовПоУстановленномуТарифу2013[] Раздел2_1_РасчетСВпоТарифу {
            get {
                return this.раздел2_1_РасчетСВпоТарифуField;
            }
            set {
                this.раздел2_1_РасчетСВпоТарифуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2013Раздел2_2_РасчетСВпоДопТарифуЧ_1 Раздел2_2_РасчетСВпоДопТарифуЧ_1 {
            get {
                return this.раздел2_2_РасчетСВпоДопТарифуЧ_1Field;
            }
            set {
                this.раздел2_2_РасчетСВпоДопТарифуЧ_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел2РасчетПоТарифуДопТарифу2013Раздел2_3_РасчетСВпоДопТарифуЧ_2 Раздел2_3_РасчетСВпоДопТарифуЧ_2 {
            get {
                return this.раздел2_3_РасчетСВпоДопТарифуЧ_2Field;
            }
            set {
                this.раздел2_3_РасчетСВпоДопТарифуЧ_2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел2_1_РасчетСВпоТарифуSpecified {
            get {
                return this.раздел2_1_РасчетСВпоТарифуFieldSpecified;
            }
            set {
                this.раздел2_1_РасчетСВпоТарифуFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел2_2_РасчетСВпоДопТарифуЧ_1Specified {
            get {
                return this.раздел2_2_РасчетСВпоДопТарифуЧ_1FieldSpecified;
            }
            set {
                this.раздел2_2_РасчетСВпоДопТарифуЧ_1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел2_3_РасчетСВпоДопТарифуЧ_2Specified {
            get {
                return this.раздел2_3_РасчетСВпоДопТарифуЧ_2FieldSpecified;
            }
            set {
                this.раздел2_3_РасчетСВпоДопТарифуЧ_2FieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ТипРаздел2РасчетПоТарифуДопТарифу2013Раздел2_2_РасчетСВпоДопТарифуЧ_1 {
        
        private ТипПоказательРасчетСумм суммаВыплатИвознагражденийField;
        
        private ТипПоказательРасчетСумм неПодлежащиеОбложениюField;
        
        private ТипПоказательРасчетСумм суммаРасходовПринимаемыхКвычетуField;
        
        private ТипПоказательРасчетСумм базаДляНачисленияСтраховыхВзносовПоДопТарифуField;
        
        private ТипПоказательРасчетСумм начисленоПоДопТарифуField;
        
        private ТипПоказательЧисленность количествоФЛПоКоторымСВначисленыПоДопТарифуField;
        
        private bool суммаВыплатИвознагражденийFieldSpecified;
        
        private bool неПодлежащиеОбложениюFieldSpecified;
        
        private bool суммаРасходовПринимаемыхКвычетуFieldSpecified;
        
        private bool базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified;
        
        private bool начисленоПоДопТарифуFieldSpecified;
        
        private bool количествоФЛПоКоторымСВначисленыПоДопТарифуFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм СуммаВыплатИвознаграждений {
            get {
                return this.суммаВыплатИвознагражденийField;
            }
            set {
                this.суммаВыплатИвознагражденийField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложению {
            get {
                return this.неПодлежащиеОбложениюField;
            }
            set {
                this.неПодлежащиеОбложениюField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм СуммаРасходовПринимаемыхКвычету {
            get {
                return this.суммаРасходовПринимаемыхКвычетуField;
            }
            set {
                this.суммаРасходовПринимаемыхКвычетуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм БазаДляНачисленияСтраховыхВзносовПоДопТарифу {
            get {
                return this.базаДляНачисленияСтраховыхВзносовПоДопТарифуField;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовПоДопТарифуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НачисленоПоДопТарифу {
            get {
                return this.начисленоПоДопТарифуField;
            }
            set {
                this.начисленоПоДопТарифуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность КоличествоФЛПоКоторымСВначисленыПоДопТарифу {
            get {
                return this.количествоФЛПоКоторымСВначисленыПоДопТарифуField;
            }
            set {
                this.количествоФЛПоКоторымСВначисленыПоДопТарифуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВыплатИвознагражденийSpecified {
            get {
                return this.суммаВыплатИвознагражденийFieldSpecified;
            }
            set {
                this.суммаВыплатИвознагражденийFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюSpecified {
            get {
                return this.неПодлежащиеОбложениюFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаРасходовПринимаемыхКвычетуSpecified {
            get {
                return this.суммаРасходовПринимаемыхКвычетуFieldSpecified;
            }
            set {
                this.суммаРасходовПринимаемыхКвычетуFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовПоДопТарифуSpecified {
            get {
                return this.базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоПоДопТарифуSpecified {
            get {
                return this.начисленоПоДопТарифуFieldSpecified;
            }
            set {
                this.начисленоПоДопТарифуFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоФЛПоКоторымСВначисленыПоДопТарифуSpecified {
            get {
                return this.количествоФЛПоКоторымСВначисленыПоДопТарифуFieldSpecified;
            }
            set {
                this.количествоФЛПоКоторымСВначисленыПоДопТарифуFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ТипРаздел2РасчетПоТарифуДопТарифу2013Раздел2_3_РасчетСВпоДопТарифуЧ_2 {
        
        private ТипПоказательРасчетСумм суммаВыплатИвознагражденийField;
        
        private ТипПоказательРасчетСумм неПодлежащиеОбложениюField;
        
        private ТипПоказательРасчетСумм суммаРасходовПринимаемыхКвычетуField;
        
        private ТипПоказательРасчетСумм базаДляНачисленияСтраховыхВзносовПоДопТарифуField;
        
        private ТипПоказательРасчетСумм начисленоПоДопТарифуField;
        
        private ТипПоказательЧисленность количествоФЛПоКоторымСВначисленыПоДопТарифуField;
        
        private bool суммаВыплатИвознагражденийFieldSpecified;
        
        private bool неПодлежащиеОбложениюFieldSpecified;
        
        private bool суммаРасходовПринимаемыхКвычетуFieldSpecified;
        
        private bool базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified;
        
        private bool начисленоПоДопТарифуFieldSpecified;
        
        private bool количествоФЛПоКоторымСВначисленыПоДопТарифуFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм СуммаВыплатИвознаграждений {
            get {
                return this.суммаВыплатИвознагражденийField;
            }
            set {
                this.суммаВыплатИвознагражденийField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НеПодлежащиеОбложению {
            get {
                return this.неПодлежащиеОбложениюField;
            }
            set {
                this.неПодлежащиеОбложениюField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм СуммаРасходовПринимаемыхКвычету {
            get {
                return this.суммаРасходовПринимаемыхКвычетуField;
            }
            set {
                this.суммаРасходовПринимаемыхКвычетуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм БазаДляНачисленияСтраховыхВзносовПоДопТарифу {
            get {
                return this.базаДляНачисленияСтраховыхВзносовПоДопТарифуField;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовПоДопТарифуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм НачисленоПоДопТарифу {
            get {
                return this.начисленоПоДопТарифуField;
            }
            set {
                this.начисленоПоДопТарифуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность КоличествоФЛПоКоторымСВначисленыПоДопТарифу {
            get {
                return this.количествоФЛПоКоторымСВначисленыПоДопТарифуField;
            }
            set {
                this.количествоФЛПоКоторымСВначисленыПоДопТарифуField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаВыплатИвознагражденийSpecified {
            get {
                return this.суммаВыплатИвознагражденийFieldSpecified;
            }
            set {
                this.суммаВыплатИвознагражденийFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НеПодлежащиеОбложениюSpecified {
            get {
                return this.неПодлежащиеОбложениюFieldSpecified;
            }
            set {
                this.неПодлежащиеОбложениюFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаРасходовПринимаемыхКвычетуSpecified {
            get {
                return this.суммаРасходовПринимаемыхКвычетуFieldSpecified;
            }
            set {
                this.суммаРасходовПринимаемыхКвычетуFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool БазаДляНачисленияСтраховыхВзносовПоДопТарифуSpecified {
            get {
                return this.базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified;
            }
            set {
                this.базаДляНачисленияСтраховыхВзносовПоДопТарифуFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НачисленоПоДопТарифуSpecified {
            get {
                return this.начисленоПоДопТарифуFieldSpecified;
            }
            set {
                this.начисленоПоДопТарифуFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоФЛПоКоторымСВначисленыПоДопТарифуSpecified {
            get {
                return this.количествоФЛПоКоторымСВначисленыПоДопТарифуFieldSpecified;
            }
            set {
                this.количествоФЛПоКоторымСВначисленыПоДопТарифуFieldSpecified = value;
            }
        }
    }
}
