using System;
using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel.IncentivePayments
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/pvso/quarantine/covidworkerregistr/v01")]
    public partial class PaymentStatusDetailType {
        
        private string batchNoField;
        
        private System.DateTime stateDateField;
        
        private bool stateDateFieldSpecified;
        
        private decimal paymentSumField;
        
        private bool paymentSumFieldSpecified;
        
        private PayStateType paymentStateField;
        
        private bool paymentStateFieldSpecified;
        
        /// <remarks/>
        public string batchNo {
            get {
                return this.batchNoField;
            }
            set {
                this.batchNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime stateDate {
            get {
                return this.stateDateField;
            }
            set {
                this.stateDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateDateSpecified {
            get {
                return this.stateDateFieldSpecified;
            }
            set {
                this.stateDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal paymentSum {
            get {
                return this.paymentSumField;
            }
            set {
                this.paymentSumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paymentSumSpecified {
            get {
                return this.paymentSumFieldSpecified;
            }
            set {
                this.paymentSumFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PayStateType paymentState {
            get {
                return this.paymentStateField;
            }
            set {
                this.paymentStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paymentStateSpecified {
            get {
                return this.paymentStateFieldSpecified;
            }
            set {
                this.paymentStateFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/pvso/quarantine/covidworkerregistr/v01")]
    public partial class CalculationDataType {
        
        private decimal calcShiftsField;
        
        private bool calcShiftsFieldSpecified;
        
        private string calcDaysField;
        
        private decimal kfRegField;
        
        private KfMultiplierType kfMultiplierField;
        
        private string positionField;
        
        private string categoryField;
        
        private string emplNoteField;
        
        private EmplFlagType emplFlagField;
        
        private bool emplFlagFieldSpecified;
        
        /// <remarks/>
        public decimal calcShifts {
            get {
                return this.calcShiftsField;
            }
            set {
                this.calcShiftsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool calcShiftsSpecified {
            get {
                return this.calcShiftsFieldSpecified;
            }
            set {
                this.calcShiftsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string calcDays {
            get {
                return this.calcDaysField;
            }
            set {
                this.calcDaysField = value;
            }
        }
        
        /// <remarks/>
        public decimal kfReg {
            get {
                return this.kfRegField;
            }
            set {
                this.kfRegField = value;
            }
        }
        
        /// <remarks/>
        public KfMultiplierType kfMultiplier {
            get {
                return this.kfMultiplierField;
            }
            set {
                this.kfMultiplierField = value;
            }
        }
        
        /// <remarks/>
        public string position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        /// <remarks/>
        public string emplNote {
            get {
                return this.emplNoteField;
            }
            set {
                this.emplNoteField = value;
            }
        }
        
        /// <remarks/>
        public EmplFlagType emplFlag {
            get {
                return this.emplFlagField;
            }
            set {
                this.emplFlagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool emplFlagSpecified {
            get {
                return this.emplFlagFieldSpecified;
            }
            set {
                this.emplFlagFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/pvso/quarantine/covidworkerregistr/v01")]
    public partial class EmployerDataType {
        
        private string employerField;
        
        private string emplRegnumField;
        
        private string emplParentNumField;
        
        private string emplInnField;
        
        /// <remarks/>
        public string employer {
            get {
                return this.employerField;
            }
            set {
                this.employerField = value;
            }
        }
        
        /// <remarks/>
        public string emplRegnum {
            get {
                return this.emplRegnumField;
            }
            set {
                this.emplRegnumField = value;
            }
        }
        
        /// <remarks/>
        public string emplParentNum {
            get {
                return this.emplParentNumField;
            }
            set {
                this.emplParentNumField = value;
            }
        }
        
        /// <remarks/>
        public string emplInn {
            get {
                return this.emplInnField;
            }
            set {
                this.emplInnField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/pvso/quarantine/covidworkerregistr/v01")]
    public partial class InsuredDataType {
        
        private string snilsField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string middleNameField;
        
        private PaymentTypeType paymentTypeField;
        
        private string accountBicField;
        
        private string accountNameField;
        
        private string accountField;
        
        private string paycardNumField;
        
        private System.DateTime birthdayField;
        
        /// <remarks/>
        public string snils {
            get {
                return this.snilsField;
            }
            set {
                this.snilsField = value;
            }
        }
        
        /// <remarks/>
        public string firstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        /// <remarks/>
        public string lastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        /// <remarks/>
        public string middleName {
            get {
                return this.middleNameField;
            }
            set {
                this.middleNameField = value;
            }
        }
        
        /// <remarks/>
        public PaymentTypeType paymentType {
            get {
                return this.paymentTypeField;
            }
            set {
                this.paymentTypeField = value;
            }
        }
        
        /// <remarks/>
        public string accountBic {
            get {
                return this.accountBicField;
            }
            set {
                this.accountBicField = value;
            }
        }
        
        /// <remarks/>
        public string accountName {
            get {
                return this.accountNameField;
            }
            set {
                this.accountNameField = value;
            }
        }
        
        /// <remarks/>
        public string account {
            get {
                return this.accountField;
            }
            set {
                this.accountField = value;
            }
        }
        
        /// <remarks/>
        public string paycardNum {
            get {
                return this.paycardNumField;
            }
            set {
                this.paycardNumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime birthday {
            get {
                return this.birthdayField;
            }
            set {
                this.birthdayField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/pvso/quarantine/covidworkerregistr/v01")]
    [System.Xml.Serialization.XmlRootAttribute("submitCovidWorkerRegistrResponse", Namespace="http://www.pribevio.ru/integration/types/pvso/quarantine/covidworkerregistr/v01", IsNullable=false)]
    public partial class SubmitCovidWorkerRegistrResponseType {
        
        private System.DateTime dateTimeReceiveField;
        
        private string recriveIDField;
        
        private StateType statusGeneralField;
        
        private ErrorType[] firstErrorListField;
        
        private ProtocolType protocolField;
        
        /// <remarks/>
        public System.DateTime dateTimeReceive {
            get {
                return this.dateTimeReceiveField;
            }
            set {
                this.dateTimeReceiveField = value;
            }
        }
        
        /// <remarks/>
        public string recriveID {
            get {
                return this.recriveIDField;
            }
            set {
                this.recriveIDField = value;
            }
        }
        
        /// <remarks/>
        public StateType statusGeneral {
            get {
                return this.statusGeneralField;
            }
            set {
                this.statusGeneralField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("error", IsNullable=false)]
        public ErrorType[] firstErrorList {
            get {
                return this.firstErrorListField;
            }
            set {
                this.firstErrorListField = value;
            }
        }
        
        /// <remarks/>
        public ProtocolType protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
    }
    

    // The values of the enumerations below are not read or set anywhere in the program, so only
    // the type names are given.
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/pvso/quarantine/covidworkerregistr/v01")]
    public enum PayStateType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/pvso/quarantine/covidworkerregistr/v01")]
    public enum KfMultiplierType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/pvso/quarantine/covidworkerregistr/v01")]
    public enum EmplFlagType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/pvso/quarantine/covidworkerregistr/v01")]
    public enum PaymentTypeType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/pvso/quarantine/covidworkerregistr/v01")]
    public enum StateType {
        
        /// <remarks/>
        Valid,
        
        /// <remarks/>
        Invalid,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/pvso/quarantine/covidworkerregistr/v01")]
    public partial class ErrorType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/pvso/quarantine/covidworkerregistr/v01")]
    public partial class ProtocolType {
    }
}
