namespace SPSClientServiceProxy.SPSClientServiceReference {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public class CreateInvoice2RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] zip;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool InvoiceOnly;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool NeedLISSILicense;
        
        public CreateInvoice2RequestBody() {
        }
        
        public CreateInvoice2RequestBody(byte[] zip, bool InvoiceOnly, bool NeedLISSILicense) {
            this.zip = zip;
            this.InvoiceOnly = InvoiceOnly;
            this.NeedLISSILicense = NeedLISSILicense;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public class CreateInvoice3RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] zip;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool InvoiceOnly;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool NeedLISSILicense;
        
        public CreateInvoice3RequestBody() {
        }
        
        public CreateInvoice3RequestBody(byte[] zip, bool InvoiceOnly, bool NeedLISSILicense) {
            this.zip = zip;
            this.InvoiceOnly = InvoiceOnly;
            this.NeedLISSILicense = NeedLISSILicense;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public class CheckPRIBEVIOReestrNumberRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public byte[] certificate;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string pribevio;
        
        public CheckPRIBEVIOReestrNumberRequestBody() {
        }
        
        public CheckPRIBEVIOReestrNumberRequestBody(byte[] certificate, string pribevio) {
            this.certificate = certificate;
            this.pribevio = pribevio;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://jalrelix.ru/")]
    public class SetSNILSRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string thumbprint;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string snils;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string organizationUnit;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public byte[] signedBytes;
        
        public SetSNILSRequestBody() {
        }
        
        public SetSNILSRequestBody(string thumbprint, string snils, string organizationUnit, byte[] signedBytes) {
            this.thumbprint = thumbprint;
            this.snils = snils;
            this.organizationUnit = organizationUnit;
            this.signedBytes = signedBytes;
        }
    }
}
