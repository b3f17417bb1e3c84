namespace LANBEREL.Pfr.LogicLayer.Entities.RSV {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекКорректирующихСведенийПУСведенияОпачкеКорректирующих {
        
        private ulong номерППField;
        
        private ТипОтчетныйПериод корректируемыйОтчетныйПериодField;
        
        private decimal доначисленоСтраховыхВзносовОПСField;
        
        private bool доначисленоСтраховыхВзносовОПСFieldSpecified;
        
        private decimal доначисленоНаСтраховуюЧастьField;
        
        private bool доначисленоНаСтраховуюЧастьFieldSpecified;
        
        private decimal доначисленоНаНакопительнуюЧастьField;
        
        private bool доначисленоНаНакопительнуюЧастьFieldSpecified;
        
        private ulong количествоЗЛвПачкеField;
        
        private string имяФайлаField;
        
        private bool номерППFieldSpecified;
        
        private bool корректируемыйОтчетныйПериодFieldSpecified;
        
        private bool количествоЗЛвПачкеFieldSpecified;
        
        private bool имяФайлаFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong НомерПП {
            get {
                return this.номерППField;
            }
            set {
                this.номерППField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипОтчетныйПериод КорректируемыйОтчетныйПериод {
            get {
                return this.корректируемыйОтчетныйПериодField;
            }
            set {
                this.корректируемыйОтчетныйПериодField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоначисленоСтраховыхВзносовОПС {
            get {
                return this.доначисленоСтраховыхВзносовОПСField;
            }
            set {
                this.доначисленоСтраховыхВзносовОПСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоСтраховыхВзносовОПСSpecified {
            get {
                return this.доначисленоСтраховыхВзносовОПСFieldSpecified;
            }
            set {
                this.доначисленоСтраховыхВзносовОПСFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоначисленоНаСтраховуюЧасть {
            get {
                return this.доначисленоНаСтраховуюЧастьField;
            }
            set {
                this.доначисленоНаСтраховуюЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоНаСтраховуюЧастьSpecified {
            get {
                return this.доначисленоНаСтраховуюЧастьFieldSpecified;
            }
            set {
                this.доначисленоНаСтраховуюЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоначисленоНаНакопительнуюЧасть {
            get {
                return this.доначисленоНаНакопительнуюЧастьField;
            }
            set {
                this.доначисленоНаНакопительнуюЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоНаНакопительнуюЧастьSpecified {
            get {
                return this.доначисленоНаНакопительнуюЧастьFieldSpecified;
            }
            set {
                this.доначисленоНаНакопительнуюЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоЗЛвПачке {
            get {
                return this.количествоЗЛвПачкеField;
            }
            set {
                this.количествоЗЛвПачкеField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ИмяФайла {
            get {
                return this.имяФайлаField;
            }
            set {
                this.имяФайлаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool НомерППSpecified {
            get {
                return this.номерППFieldSpecified;
            }
            set {
                this.номерППFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КорректируемыйОтчетныйПериодSpecified {
            get {
                return this.корректируемыйОтчетныйПериодFieldSpecified;
            }
            set {
                this.корректируемыйОтчетныйПериодFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЗЛвПачкеSpecified {
            get {
                return this.количествоЗЛвПачкеFieldSpecified;
            }
            set {
                this.количествоЗЛвПачкеFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИмяФайлаSpecified {
            get {
                return this.имяФайлаFieldSpecified;
            }
            set {
                this.имяФайлаFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ТипРаздел2РасчетПоТарифуДопТарифу2014Раздел_2_5ПереченьПачекКорректирующихСведенийПУИтогоСведенияПоПачкамКорректирующих {
        
        private decimal доначисленоСтраховыхВзносовОПСField;
        
        private bool доначисленоСтраховыхВзносовОПСFieldSpecified;
        
        private decimal доначисленоНаСтраховуюЧастьField;
        
        private bool доначисленоНаСтраховуюЧастьFieldSpecified;
        
        private decimal доначисленоНаНакопительнуюЧастьField;
        
        private bool доначисленоНаНакопительнуюЧастьFieldSpecified;
        
        private ulong количествоЗЛвПачкеField;
        
        private bool количествоЗЛвПачкеFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоначисленоСтраховыхВзносовОПС {
            get {
                return this.доначисленоСтраховыхВзносовОПСField;
            }
            set {
                this.доначисленоСтраховыхВзносовОПСField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоСтраховыхВзносовОПСSpecified {
            get {
                return this.доначисленоСтраховыхВзносовОПСFieldSpecified;
            }
            set {
                this.доначисленоСтраховыхВзносовОПСFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоначисленоНаСтраховуюЧасть {
            get {
                return this.доначисленоНаСтраховуюЧастьField;
            }
            set {
                this.доначисленоНаСтраховуюЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоНаСтраховуюЧастьSpecified {
            get {
                return this.доначисленоНаСтраховуюЧастьFieldSpecified;
            }
            set {
                this.доначисленоНаСтраховуюЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ДоначисленоНаНакопительнуюЧасть {
            get {
                return this.доначисленоНаНакопительнуюЧастьField;
            }
            set {
                this.доначисленоНаНакопительнуюЧастьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоначисленоНаНакопительнуюЧастьSpecified {
            get {
                return this.доначисленоНаНакопительнуюЧастьFieldSpecified;
            }
            set {
                this.доначисленоНаНакопительнуюЧастьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong КоличествоЗЛвПачке {
            get {
                return this.количествоЗЛвПачкеField;
            }
            set {
                this.количествоЗЛвПачкеField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоличествоЗЛвПачкеSpecified {
            get {
                return this.количествоЗЛвПачкеFieldSpecified;
            }
            set {
                this.количествоЗЛвПачкеFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014 {
        
        private ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_1_ДляОбщественныхОрганизацийИнвалидов раздел3_1_ДляОбщественныхОрганизацийИнвалидовField;
        
        private ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_2_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидов раздел3_2_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовField;
        
        private ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_3_ДляОрганизацийИТ раздел3_3_ДляОрганизацийИТField;
        
        private ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_4_ДляОрганизацийСМИ раздел3_4_ДляОрганизацийСМИField;
        
        private ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_5_ДляОрганизацийПрименяющихУСН раздел3_5_ДляОрганизацийПрименяющихУСНField;
        
        private ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСН раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСНField;
        
        private bool раздел3_1_ДляОбщественныхОрганизацийИнвалидовFieldSpecified;
        
        private bool раздел3_2_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовFieldSpecified;
        
        private bool раздел3_3_ДляОрганизацийИТFieldSpecified;
        
        private bool раздел3_4_ДляОрганизацийСМИFieldSpecified;
        
        private bool раздел3_5_ДляОрганизацийПрименяющихУСНFieldSpecified;
        
        private bool раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСНFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_1_ДляОбщественныхОрганизацийИнвалидов Раздел3_1_ДляОбщественныхОрганизацийИнвалидов {
            get {
                return this.раздел3_1_ДляОбщественныхОрганизацийИнвалидовField;
            }
            set {
                this.раздел3_1_ДляОбщественныхОрганизацийИнвалидовField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_2_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидов Раздел3_2_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидов {
            get {
                return this.раздел3_2_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовField;
            }
            set {
                this.раздел3_2_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_3_ДляОрганизацийИТ Раздел3_3_ДляОрганизацийИТ {
            get {
                return this.раздел3_3_ДляОрганизацийИТField;
            }
            set {
                this.раздел3_3_ДляОрганизацийИТField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_4_ДляОрганизацийСМИ Раздел3_4_ДляОрганизацийСМИ {
            get {
                return this.раздел3_4_ДляОрганизацийСМИField;
            }
            set {
                this.раздел3_4_ДляОрганизацийСМИField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_5_ДляОрганизацийПрименяющихУСН Раздел3_5_ДляОрганизацийПрименяющихУСН {
            get {
                return this.раздел3_5_ДляОрганизацийПрименяющихУСНField;
            }
            set {
                this.раздел3_5_ДляОрганизацийПрименяющихУСНField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСН Раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСН {
            get {
                return this.раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСНField;
            }
            set {
                this.раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСНField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_1_ДляОбщественныхОрганизацийИнвалидовSpecified {
            get {
                return this.раздел3_1_ДляОбщественныхОрганизацийИнвалидовFieldSpecified;
            }
            set {
                this.раздел3_1_ДляОбщественныхОрганизацийИнвалидовFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_2_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовSpecified {
            get {
                return this.раздел3_2_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовFieldSpecified;
            }
            set {
                this.раздел3_2_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидовFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_3_ДляОрганизацийИТSpecified {
            get {
                return this.раздел3_3_ДляОрганизацийИТFieldSpecified;
            }
            set {
                this.раздел3_3_ДляОрганизацийИТFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_4_ДляОрганизацийСМИSpecified {
            get {
                return this.раздел3_4_ДляОрганизацийСМИFieldSpecified;
            }
            set {
                this.раздел3_4_ДляОрганизацийСМИFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_5_ДляОрганизацийПрименяющихУСНSpecified {
            get {
                return this.раздел3_5_ДляОрганизацийПрименяющихУСНFieldSpecified;
            }
            set {
                this.раздел3_5_ДляОрганизацийПрименяющихУСНFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСНSpecified {
            get {
                return this.раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСНFieldSpecified;
            }
            set {
                this.раздел3_6_ДляНекоммерческихОрганизацийПрименяющихУСНFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_1_ДляОбщественныхОрганизацийИнвалидов {
        
        private ТипПоказательЧисленность численностьЧленовОрганизацииField;
        
        private ТипПоказательЧисленность численностьИнвалидовField;
        
        private ТипПоказательУдельныйВес удельныйВесЧисленностиField;
        
        private bool численностьЧленовОрганизацииFieldSpecified;
        
        private bool численностьИнвалидовFieldSpecified;
        
        private bool удельныйВесЧисленностиFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность ЧисленностьЧленовОрганизации {
            get {
                return this.численностьЧленовОрганизацииField;
            }
            set {
                this.численностьЧленовОрганизацииField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность ЧисленностьИнвалидов {
            get {
                return this.численностьИнвалидовField;
            }
            set {
                this.численностьИнвалидовField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательУдельныйВес УдельныйВесЧисленности {
            get {
                return this.удельныйВесЧисленностиField;
            }
            set {
                this.удельныйВесЧисленностиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ЧисленностьЧленовОрганизацииSpecified {
            get {
                return this.численностьЧленовОрганизацииFieldSpecified;
            }
            set {
                this.численностьЧленовОрганизацииFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ЧисленностьИнвалидовSpecified {
            get {
                return this.численностьИнвалидовFieldSpecified;
            }
            set {
                this.численностьИнвалидовFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УдельныйВесЧисленностиSpecified {
            get {
                return this.удельныйВесЧисленностиFieldSpecified;
            }
            set {
                this.удельныйВесЧисленностиFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_2_ДляОрганизацийУставныйКапиталСостоитИзВкладовОбщОргИнвалидов {
        
        private ТипПоказательЧисленность среднесписочнаяЧисленностьField;
        
        private ТипПоказательЧисленность среднесписочнаяЧисленностьИнвалидовField;
        
        private ТипПоказательУдельныйВес удельныйВесЧисленностиField;
        
        private ТипПоказательРасчетСумм2014 фондОплатыТрудаField;
        
        private ТипПоказательРасчетСумм2014 зарплатаИнвалидовField;
        
        private ТипПоказательУдельныйВес удельныйВесЗарплатыИнвалидовField;
        
        private bool среднесписочнаяЧисленностьFieldSpecified;
        
        private bool среднесписочнаяЧисленностьИнвалидовFieldSpecified;
        
        private bool удельныйВесЧисленностиFieldSpecified;
        
        private bool фондОплатыТрудаFieldSpecified;
        
        private bool зарплатаИнвалидовFieldSpecified;
        
        private bool удельныйВесЗарплатыИнвалидовFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность СреднесписочнаяЧисленность {
            get {
                return this.среднесписочнаяЧисленностьField;
            }
            set {
                this.среднесписочнаяЧисленностьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательЧисленность СреднесписочнаяЧисленностьИнвалидов {
            get {
                return this.среднесписочнаяЧисленностьИнвалидовField;
            }
            set {
                this.среднесписочнаяЧисленностьИнвалидовField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательУдельныйВес УдельныйВесЧисленности {
            get {
                return this.удельныйВесЧисленностиField;
            }
            set {
                this.удельныйВесЧисленностиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 ФондОплатыТруда {
            get {
                return this.фондОплатыТрудаField;
            }
            set {
                this.фондОплатыТрудаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательРасчетСумм2014 ЗарплатаИнвалидов {
            get {
                return this.зарплатаИнвалидовField;
            }
            set {
                this.зарплатаИнвалидовField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипПоказательУдельныйВес УдельныйВесЗарплатыИнвалидов {
            get {
                return this.удельныйВесЗарплатыИнвалидовField;
            }
            set {
                this.удельныйВесЗарплатыИнвалидовField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СреднесписочнаяЧисленностьSpecified {
            get {
                return this.среднесписочнаяЧисленностьFieldSpecified;
            }
            set {
                this.среднесписочнаяЧисленностьFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СреднесписочнаяЧисленностьИнвалидовSpecified {
            get {
                return this.среднесписочнаяЧисленностьИнвалидовFieldSpecified;
            }
            set {
                this.среднесписочнаяЧисленностьИнвалидовFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УдельныйВесЧисленностиSpecified {
            get {
                return this.удельныйВесЧисленностиFieldSpecified;
            }
            set {
                this.удельныйВесЧисленностиFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ФондОплатыТрудаSpecified {
            get {
                return this.фондОплатыТрудаFieldSpecified;
            }
            set {
                this.фондОплатыТрудаFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ЗарплатаИнвалидовSpecified {
            get {
                return this.зарплатаИнвалидовFieldSpecified;
            }
            set {
                this.зарплатаИнвалидовFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool УдельныйВесЗарплатыИнвалидовSpecified {
            get {
                return this.удельныйВесЗарплатыИнвалидовFieldSpecified;
            }
            set {
                this.удельныйВесЗарплатыИнвалидовFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ТипРаздел3РасчетНаПравоПримененияПониженногоТарифа2014Раздел3_3_ДляОрганизацийИТ {
        
        private ТипСуммаДоходовПоИтогамПериодов2014 суммаДоходовПоНКвсегоField;
        
        private ТипСуммаДоходовПоИтогамПериодов2014 суммаДоходовИТизНихField;
        
        private ТипДоляДоходовПоИтогамПериодов2014 доляДоходовИТField;
        
        private ТипЧисленностьРаботниковПоИтогамПериодов2014 численностьРаботниковИТField;
        
        private ТипСведенияИзРеестра2014 сведенияИзРеестраИТField;
        
        private bool суммаДоходовПоНКвсегоFieldSpecified;
        
        private bool суммаДоходовИТизНихFieldSpecified;
        
        private bool доляДоходовИТFieldSpecified;
        
        private bool численностьРаботниковИТFieldSpecified;
        
        private bool сведенияИзРеестраИТFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходовПоИтогамПериодов2014 СуммаДоходовПоНКвсего {
            get {
                return this.суммаДоходовПоНКвсегоField;
            }
            set {
                this.суммаДоходовПоНКвсегоField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСуммаДоходовПоИтогамПериодов2014 СуммаДоходовИТизНих {
            get {
                return this.суммаДоходовИТизНихField;
            }
            set {
                this.суммаДоходовИТизНихField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипДоляДоходовПоИтогамПериодов2014 ДоляДоходовИТ {
            get {
                return this.доляДоходовИТField;
            }
            set {
                this.доляДоходовИТField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипЧисленностьРаботниковПоИтогамПериодов2014 ЧисленностьРаботниковИТ {
            get {
                return this.численностьРаботниковИТField;
            }
            set {
                this.численностьРаботниковИТField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ТипСведенияИзРеестра2014 СведенияИзРеестраИТ {
            get {
                return this.сведенияИзРеестраИТField;
            }
            set {
                this.сведенияИзРеестраИТField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходовПоНКвсегоSpecified {
            get {
                return this.суммаДоходовПоНКвсегоFieldSpecified;
            }
            set {
                this.суммаДоходовПоНКвсегоFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СуммаДоходовИТизНихSpecified {
            get {
                return this.суммаДоходовИТизНихFieldSpecified;
            }
            set {
                this.суммаДоходовИТизНихFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДоляДоходовИТSpecified {
            get {
                return this.доляДоходовИТFieldSpecified;
            }
            set {
                this.доляДоходовИТFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ЧисленностьРаботниковИТSpecified {
            get {
                return this.численностьРаботниковИТFieldSpecified;
            }
            set {
                this.численностьРаботниковИТFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СведенияИзРеестраИТSpecified {
            get {
                return this.сведенияИзРеестраИТFieldSpecified;
            }
            set {
                this.сведенияИзРеестраИТFieldSpecified = value;
            }
        }
    }
}
