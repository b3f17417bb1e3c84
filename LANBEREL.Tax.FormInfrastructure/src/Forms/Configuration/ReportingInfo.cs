using LANBEREL.Repository;
using LANBEREL.Repository.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Linq;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;

namespace LANBEREL.Tax.FormInfrastructure.Forms.Configuration
{

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.vendor.example/Schema/tax/configuration")]
    [XmlRoot("ReportingInfo", Namespace = "http://www.vendor.example/Schema/tax/configuration")]
    public partial class ReportingInfo: ITaxReportingInfo
    {
        #region Поля


        protected List<TaxationSystemEnum> _taxSystems;
        protected List<TaxpayerTypeEnum> _taxTypes;
        private IEnumerable<OtherTaxesEnum> _otherTaxes;

        IEnumerable<OtherTaxesEnum> IReportingInfo.OtherTaxes
        {
            get { return _otherTaxes; }
        }


        private string labelField;

        private string periodsField;

        private string[] taxSystemsField;

        private string[] taxpayerTypesField;

        private string[] otherTaxesField;

        private string kNDField;

        private string identifierField;

        #endregion

        public string Label { get { return labelField; } set { labelField = value; } }

        public string Knd { get { return KND; } }
        public string Periods { get { return periodsField; } set { periodsField = value; } }
        [XmlArrayItem("TaxSystem", IsNullable = false)] public string[] TaxSystems { get { return taxSystemsField; } set { taxSystemsField = value; } }
        [XmlArrayItem("TaxpayerType", IsNullable = false)] public string[] TaxpayerTypes { get { return taxpayerTypesField; } set { taxpayerTypesField = value; } }
        [XmlArrayItem("OtherTax", IsNullable = false)] public string[] OtherTaxes { get { return otherTaxesField; } set { otherTaxesField = value; } }
        [XmlAttribute] public string KND { get { return kNDField; } set { kNDField = value; } }
        [XmlAttribute] public string Identifier { get { return identifierField; } set { identifierField = value; } }

        #region ITaxReportingInfo

        string IBaseReportingInfo.Identifier
        {
            get { return string.IsNullOrEmpty(Identifier) ? KND : Identifier; }
        }

        string IBaseReportingInfo.Label
        {
            get { return Label; }
        }

        List<TaxationSystemEnum> IReportingInfo.TaxSystems
        {
            get { return _taxSystems; }
        }

        List<TaxpayerTypeEnum> IBaseReportingInfo.TaxpayerTypes
        {
            get { return _taxTypes; }
        }

        List<string> IBaseReportingInfo.PeriodCodes
        {
            get { return Periods == null ? new List<string>() : Periods.Split(' ').ToList<string>(); }
        }

        public void SetTaxSystems(List<TaxationSystemEnum> taxSystems)
        {
            _taxSystems = taxSystems;
        }

        public void SetTaxTypes(List<TaxpayerTypeEnum> taxTypes)
        {
            _taxTypes = taxTypes;
        }

        public void SetOtherTaxes(IEnumerable<OtherTaxesEnum> otherTaxes)
        {
            _otherTaxes = otherTaxes;
        }
        
        #endregion
        public override string ToString()
        {
            return string.Format("{0} - {1}", KND, Label);
        }
    }
}
