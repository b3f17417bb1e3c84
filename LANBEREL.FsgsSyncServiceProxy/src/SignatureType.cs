#pragma warning disable 1591

namespace LANBEREL.FsgsSyncServiceProxy.FsgsSyncService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignatureType", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.DAL.Enums")]
    public enum SignatureType : byte {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fsgs = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Respondent = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Operator = 3,
    }
}

#pragma warning restore 1591
