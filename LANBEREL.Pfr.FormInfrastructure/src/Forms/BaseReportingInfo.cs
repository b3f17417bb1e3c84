using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Pfr.FormInfrastructure.Forms
{
    /// <remarks/>
    [Serializable]
    [XmlType(Namespace = "http://www.vendor.example/Schema/pfr/configuration")]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public abstract class BaseReportingInfo : IPfrReportingInfo
    {
        protected List<TaxationSystemEnum> _taxSystems;
        protected List<TaxpayerTypeEnum> _taxTypes;
        private IEnumerable<OtherTaxesEnum> _otherTaxes;

        private string labelField;
        private FormType formTypeField;
        private bool formTypeFieldSpecified;
        private TaxSystemTypeTaxSystem[] taxSystemsField;
        private TaxpayerTypeTaxpayerType[] taxpayerTypesField;
        private OtherTaxTypeOtherTax[] otherTaxesField;
        private string documentTypeField;

        public abstract bool HasReportingPeriod { get; }
        public abstract bool IsMonthlyReport { get; }
        public abstract List<string> PeriodCodes { get; }

        public BaseReportingInfo() { }

        #region IBaseReportingInfo

        string IBaseReportingInfo.Identifier
        {
            get { return DocumentType; }
        }

        string IBaseReportingInfo.Label
        {
            get { return Label; }
        }
        #endregion

        #region IReportingInfo

        List<TaxationSystemEnum> IReportingInfo.TaxSystems
        {
            get { return _taxSystems; }
        }

        List<TaxpayerTypeEnum> IBaseReportingInfo.TaxpayerTypes
        {
            get { return _taxTypes; }

        }
        #endregion

        FormType IPfrReportingInfo.FormType
        {
            get { return this.FormType; }
        }

        IEnumerable<OtherTaxesEnum> IReportingInfo.OtherTaxes
        {
            get { return _otherTaxes; }
        }

        /// <summary>Задает системы налогообложения, к которым применим декларируемый для формы отчетный период.
        /// </summary>
        /// <param name="taxSystems">Список систем налогообложения.</param>
        public void SetTaxSystems(List<TaxationSystemEnum> taxSystems)
        {
            _taxSystems = taxSystems;
        }
        /// <summary>Задает категории плательщиков, для которых применим декларируемый для формы отчетный период.
        /// </summary>
        /// <param name="taxTypes">Список категорий плательщиков.</param>
        public void SetTaxTypes(List<TaxpayerTypeEnum> taxTypes)
        {
            _taxTypes = taxTypes;
        }
        /// <summary>Задает категории прочих платежей, для которых применим декларируемый для формы отчетный период.
        /// </summary>
        /// <param name="otherTaxes">Список категорий платежей.</param>
        public void SetOtherTaxes(IEnumerable<OtherTaxesEnum> otherTaxes)
        {
            _otherTaxes = otherTaxes;
        }

        public override string ToString()
        {
            return Label;
        }

        /// <remarks/>
        public string Label
        {
            get
            {
                return labelField;
            }
            set
            {
                labelField = value;
            }
        }

        /// <remarks/>
        public FormType FormType
        {
            get
            {
                return formTypeField;
            }
            set
            {
                formTypeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool FormTypeSpecified
        {
            get
            {
                return formTypeFieldSpecified;
            }
            set
            {
                formTypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlArrayItem("TaxSystem", IsNullable = false)]
        public TaxSystemTypeTaxSystem[] TaxSystems
        {
            get
            {
                return taxSystemsField;
            }
            set
            {
                taxSystemsField = value;
            }
        }

        /// <remarks/>
        [XmlArrayItem("TaxpayerType", IsNullable = false)]
        public TaxpayerTypeTaxpayerType[] TaxpayerTypes
        {
            get
            {
                return taxpayerTypesField;
            }
            set
            {
                taxpayerTypesField = value;
            }
        }

        /// <remarks/>
        [XmlArrayItem("OtherTax", IsNullable = false)]
        public OtherTaxTypeOtherTax[] OtherTaxes
        {
            get
            {
                return otherTaxesField;
            }
            set
            {
                otherTaxesField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute]
        public string DocumentType
        {
            get
            {
                return documentTypeField;
            }
            set
            {
                documentTypeField = value;
            }
        }
    }
}
