#pragma warning disable 1591

namespace LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SystemErrorType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusinessErrorType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/common/v01")]
    public abstract partial class BaseErrorType {
        
        private string uuidField;
        
        private string faultNameField;
        
        private string messageField;
        
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
        
        public string faultName {
            get {
                return this.faultNameField;
            }
            set {
                this.faultNameField = value;
            }
        }
        
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/person/v01")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.pribevio.ru/integration/types/person/v01", IsNullable=false)]
    public partial class address {
        
        private string residenceField;
        
        private bool isFixPlaceResidenceField;
        
        private string placeRegistrationField;
        
        private bool isHomelessField;
        
        public string residence {
            get {
                return this.residenceField;
            }
            set {
                this.residenceField = value;
            }
        }
        
        public bool isFixPlaceResidence {
            get {
                return this.isFixPlaceResidenceField;
            }
            set {
                this.isFixPlaceResidenceField = value;
            }
        }
        
        public string placeRegistration {
            get {
                return this.placeRegistrationField;
            }
            set {
                this.placeRegistrationField = value;
            }
        }
        
        public bool isHomeless {
            get {
                return this.isHomelessField;
            }
            set {
                this.isHomelessField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/v01")]
    public partial class TreatPeriod {
        
        private System.DateTime treatDt1Field;
        
        private System.DateTime treatDt2Field;
        
        private bool treatDt2FieldSpecified;
        
        private string idDoctorField;
        
        private string treatDoctorRoleField;
        
        private string treatDoctorField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime treatDt1 {
            get {
                return this.treatDt1Field;
            }
            set {
                this.treatDt1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime treatDt2 {
            get {
                return this.treatDt2Field;
            }
            set {
                this.treatDt2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool treatDt2Specified {
            get {
                return this.treatDt2FieldSpecified;
            }
            set {
                this.treatDt2FieldSpecified = value;
            }
        }
        
        public string idDoctor {
            get {
                return this.idDoctorField;
            }
            set {
                this.idDoctorField = value;
            }
        }
        
        public string treatDoctorRole {
            get {
                return this.treatDoctorRoleField;
            }
            set {
                this.treatDoctorRoleField = value;
            }
        }
        
        public string treatDoctor {
            get {
                return this.treatDoctorField;
            }
            set {
                this.treatDoctorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/common/v01")]
    public partial class SystemErrorType : BaseErrorType {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/common/v01")]
    public partial class BusinessErrorType : BaseErrorType {
    }
}
