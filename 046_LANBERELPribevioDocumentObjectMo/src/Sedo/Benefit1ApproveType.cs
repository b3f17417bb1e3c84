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
}
