#pragma warning disable 1591

namespace LANBEREL.FsgsSyncServiceProxy.FsgsSyncService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TransactionDirection", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.DAL.Enums")]
    public enum TransactionDirection : byte {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        In = 0,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Out = 1,
    }
}

#pragma warning restore 1591
