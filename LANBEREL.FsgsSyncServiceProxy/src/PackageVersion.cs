#pragma warning disable 1591

namespace LANBEREL.FsgsSyncServiceProxy.FsgsSyncService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PackageVersion", Namespace="http://schemas.datacontract.org/2004/07/FESync.Fsgs.DAL.Enums")]
    public enum PackageVersion : byte {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ver_1_1 = 0,
    }
}

#pragma warning restore 1591
