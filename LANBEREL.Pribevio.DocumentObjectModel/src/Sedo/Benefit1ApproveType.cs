using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel.Sedo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    [XmlRootAttribute("benefit1Approve", Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01", IsNullable = false)]
    public partial class Benefit1ApproveType
    {
        private Benefit1ApproveTypeElnInfo elnInfoField;

        private Benefit1ApproveTypeInsurerInfo insurerInfoField;

        private Benefit1ApproveTypeInsuredInfo insuredInfoField;

        private Benefit1ApproveTypeReceivePayment receivePaymentField;

        private Benefit1ApproveTypeCalculationData calculationDataField;

        private Benefit1ApproveTypeInsuranceCase insuranceCaseField;

        private Benefit1ApproveTypeNotice noticeField;

        /// <summary>
        /// Сведения об ЭЛН
        /// </summary>
        public Benefit1ApproveTypeElnInfo elnInfo
        {
            get
            {
                return this.elnInfoField;
            }
            set
            {
                this.elnInfoField = value;
            }
        }

        /// <summary>
        /// Данные о страхователе
        /// </summary>
        public Benefit1ApproveTypeInsurerInfo insurerInfo
        {
            get
            {
                return this.insurerInfoField;
            }
            set
            {
                this.insurerInfoField = value;
            }
        }

        /// <summary>
        /// Данные о застрахованном
        /// </summary>
        public Benefit1ApproveTypeInsuredInfo insuredInfo
        {
            get
            {
                return this.insuredInfoField;
            }
            set
            {
                this.insuredInfoField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(IsNullable = true)]
        public Benefit1ApproveTypeReceivePayment receivePayment
        {
            get
            {
                return this.receivePaymentField;
            }
            set
            {
                this.receivePaymentField = value;
            }
        }

        /// <remarks/>
        public Benefit1ApproveTypeCalculationData calculationData
        {
            get
            {
                return this.calculationDataField;
            }
            set
            {
                this.calculationDataField = value;
            }
        }

        /// <remarks/>
        public Benefit1ApproveTypeInsuranceCase insuranceCase
        {
            get
            {
                return this.insuranceCaseField;
            }
            set
            {
                this.insuranceCaseField = value;
            }
        }

        /// <remarks/>
        public Benefit1ApproveTypeNotice notice
        {
            get
            {
                return this.noticeField;
            }
            set
            {
                this.noticeField = value;
            }
        }
    }

    /// <summary>
    /// Сведения об ЭЛН
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeElnInfo
    {
        public Benefit1ApproveTypeElnInfo()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        public Benefit1ApproveTypeElnInfoCode code { get; set; }
    }

    /// <summary>
    /// Номер ЭЛН
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeElnInfoCode
    {
        public Benefit1ApproveTypeElnInfoCode()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlTextAttribute()]
        public string Value { get; set; }
    }

    /// <summary>
    /// Способ получения пособия: элементы выбора переносятся как есть
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeReceivePayment
    {
        public Benefit1ApproveTypeReceivePayment()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Items { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public string[] ItemsElementName { get; set; }
    }

    /// <summary>
    /// Данные для расчета пособия
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationData
    {
        /// <remarks/>
        public int baseCalcDays { get; set; }

        /// <remarks/>
        [XmlArrayItemAttribute("calcCondition", IsNullable = false)]
        public Benefit1ApproveTypeCalculationDataCalcCondition[] calcConditionList { get; set; }

        /// <remarks/>
        public bool causeRadiation { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool causeRadiationSpecified { get; set; }

        /// <remarks/>
        public Benefit1ApproveTypeCalculationDataDownPeriodList downPeriodList { get; set; }

        /// <remarks/>
        public Benefit1ApproveTypeCalculationDataExcludePeriodList excludePeriodList { get; set; }

        /// <remarks/>
        public Benefit1ApproveTypeCalculationDataExperience experience { get; set; }

        /// <remarks/>
        public Benefit1ApproveTypeCalculationDataKfReg kfReg { get; set; }

        /// <remarks/>
        public Benefit1ApproveTypeCalculationDataKfShortDays kfShortDays { get; set; }

        /// <remarks/>
        public Benefit1ApproveTypeCalculationDataPayPeriodPRIBEVIO payPeriodPRIBEVIO { get; set; }

        /// <remarks/>
        public Benefit1ApproveTypeCalculationDataYears years { get; set; }
    }

    /// <summary>
    /// Условие исчисления
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataCalcCondition
    {
        public Benefit1ApproveTypeCalculationDataCalcCondition()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlTextAttribute()]
        public string Value { get; set; }
    }

    /// <summary>
    /// Периоды простоя
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataDownPeriodList
    {
        public Benefit1ApproveTypeCalculationDataDownPeriodList()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlElementAttribute("downPeriod")]
        public Benefit1ApproveTypeCalculationDataDownPeriodListDownPeriod[] downPeriod { get; set; }
    }

    /// <summary>
    /// Период простоя
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataDownPeriodListDownPeriod
    {
        /// <remarks/>
        public decimal idleAverage { get; set; }

        /// <remarks/>
        public PeriodType period { get; set; }
    }

    /// <summary>
    /// Исключаемые периоды
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataExcludePeriodList
    {
        public Benefit1ApproveTypeCalculationDataExcludePeriodList()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlElementAttribute("excludePeriod")]
        public PeriodType[] excludePeriod { get; set; }
    }

    /// <summary>
    /// Страховой стаж
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataExperience
    {
        public Benefit1ApproveTypeCalculationDataExperience()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        public Benefit1ApproveTypeCalculationDataExperienceInsurYY insurYY { get; set; }

        /// <remarks/>
        public Benefit1ApproveTypeCalculationDataExperienceInsurMM insurMM { get; set; }

        /// <remarks/>
        public Benefit1ApproveTypeCalculationDataExperienceNotInsurYY notInsurYY { get; set; }

        /// <remarks/>
        public Benefit1ApproveTypeCalculationDataExperienceNotInsurMM notInsurMM { get; set; }
    }

    /// <summary>
    /// Стаж: полных лет
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataExperienceInsurYY
    {
        public Benefit1ApproveTypeCalculationDataExperienceInsurYY()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlTextAttribute()]
        public int Value { get; set; }
    }

    /// <summary>
    /// Стаж: полных месяцев
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataExperienceInsurMM
    {
        public Benefit1ApproveTypeCalculationDataExperienceInsurMM()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlTextAttribute()]
        public int Value { get; set; }
    }

    /// <summary>
    /// Нестраховые периоды: полных лет
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataExperienceNotInsurYY
    {
        public Benefit1ApproveTypeCalculationDataExperienceNotInsurYY()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlTextAttribute()]
        public int Value { get; set; }
    }

    /// <summary>
    /// Нестраховые периоды: полных месяцев
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataExperienceNotInsurMM
    {
        public Benefit1ApproveTypeCalculationDataExperienceNotInsurMM()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlTextAttribute()]
        public int Value { get; set; }
    }

    /// <summary>
    /// Районный коэффициент
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataKfReg
    {
        public Benefit1ApproveTypeCalculationDataKfReg()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlTextAttribute()]
        public decimal Value { get; set; }
    }

    /// <summary>
    /// Коэффициент неполного рабочего времени
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataKfShortDays
    {
        public Benefit1ApproveTypeCalculationDataKfShortDays()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlTextAttribute()]
        public decimal Value { get; set; }
    }

    /// <summary>
    /// Период выплаты за счет средств Фонда
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataPayPeriodPRIBEVIO
    {
        /// <remarks/>
        [XmlElementAttribute(DataType = "date")]
        public System.DateTime begin { get; set; }

        /// <remarks/>
        [XmlElementAttribute(DataType = "date")]
        public System.DateTime end { get; set; }
    }

    /// <summary>
    /// Расчетные годы
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataYears
    {
        /// <remarks/>
        public bool changeYear { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool changeYearSpecified { get; set; }

        /// <remarks/>
        [XmlElementAttribute("year")]
        public Benefit1ApproveTypeCalculationDataYearsYear[] year { get; set; }
    }

    /// <summary>
    /// Расчетный год
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataYearsYear
    {
        /// <remarks/>
        public Benefit1ApproveTypeCalculationDataYearsYearCalc calc { get; set; }

        /// <remarks/>
        public Benefit1ApproveTypeCalculationDataYearsYearBaseSum baseSum { get; set; }
    }

    /// <summary>
    /// Год
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataYearsYearCalc
    {
        public Benefit1ApproveTypeCalculationDataYearsYearCalc()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlTextAttribute()]
        public int Value { get; set; }
    }

    /// <summary>
    /// Сумма заработка за год
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeCalculationDataYearsYearBaseSum
    {
        public Benefit1ApproveTypeCalculationDataYearsYearBaseSum()
        {
            this.editable = true;
            this.required = true;
        }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool editable { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool editableSpecified { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
        public bool required { get; set; }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool requiredSpecified { get; set; }

        /// <remarks/>
        [XmlTextAttribute()]
        public decimal Value { get; set; }
    }

    /// <summary>
    /// Страховой случай
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeInsuranceCase
    {
    }

    /// <summary>
    /// Уведомление
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
    public partial class Benefit1ApproveTypeNotice
    {
    }

    /// <summary>
    /// Период
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "urn:ru:pribevio:integration:types:proactive:v01")]
    public partial class PeriodType
    {
        /// <remarks/>
        [XmlElementAttribute(DataType = "date")]
        public System.DateTime begin { get; set; }

        /// <remarks/>
        [XmlElementAttribute(DataType = "date")]
        public System.DateTime end { get; set; }
    }
}
