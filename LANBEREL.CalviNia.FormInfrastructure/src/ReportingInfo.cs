using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;

// 
// Этот исходный код был создан с помощью xsd, версия=4.0.30319.33440.
// 


namespace LANBEREL.CalviNia.FormInfrastructure {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/calvinia/configuration")]
    [System.Xml.Serialization.XmlRootAttribute("ReportingInfo", Namespace="http://www.quavomex.ru/Schema/calvinia/configuration", IsNullable=false)]
    public class ReportingInfo : IBaseReportingInfo {

        private IEnumerable<TaxpayerTypeEnum> _taxTypes;

        private string nameField;

        private string labelField;

        private string periodsField;

        private string[] taxpayerTypesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FormCode {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public string Label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }

        /// <remarks/>
        public string Periods {
            get {
                return this.periodsField;
            }
            set {
                this.periodsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("TaxpayerType", IsNullable=false)]
        public string[] TaxpayersTypes {
            get {
                return this.taxpayerTypesField;
            }
            set {
                this.taxpayerTypesField = value;
            }
        }

        public string Identifier { get { return this.FormCode; } }
        public List<string> PeriodCodes {
            get { return Periods == null ? new List<string>() : Periods.Split(' ').ToList(); }
        }

        List<TaxpayerTypeEnum> IBaseReportingInfo.TaxpayerTypes {
            get { return _taxTypes.ToList(); }
        }

        public void SetTaxTypes(IEnumerable<TaxpayerTypeEnum> taxTypes) {
            _taxTypes = taxTypes;
        }

        public override string ToString() {
            return this.Label;
        }
    }
}
