namespace SPSClientServiceProxy.SPSClientServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SNILSStatus", Namespace="http://jalrelix.example/")]
    public enum SNILSStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        wait = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        success = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        error = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        server_error = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        wait_result = 4,
    }
}
