// Data contracts and client of the PFRAuthenticateInfoService reference: the members that the proxy and its callers use.
namespace LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerAuthInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class ServerAuthInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbonentSettingsDto", Namespace="http://schemas.datacontract.org/2004/07/TORDALOR.Repository.PFR")]
    public partial class AbonentSettingsDto : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Okpo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PFRDepartmentRegistrationNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EDOStatementOperator", Namespace="http://schemas.datacontract.org/2004/07/TORDALOR.PostServer.Model.PFRDocumentExchange")]
    public partial class EDOStatementOperator : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Inn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Kpp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RegNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ShortOrgName { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PFRAuthenticateInfoServiceClient : System.ServiceModel.ClientBase<LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService.IPFRAuthenticateInfoService>, LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService.IPFRAuthenticateInfoService {
        
        public PFRAuthenticateInfoServiceClient() {
        }
        
        public PFRAuthenticateInfoServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServerAuthInfo BeginAutheticate(string upn, byte[] clientRandom) { return base.Channel.BeginAutheticate(upn, clientRandom); }
        public void EndAuthenticate(byte[] thumbprint, byte[] signature) { base.Channel.EndAuthenticate(thumbprint, signature); }
        public AbonentSettingsDto GetSettings() { return base.Channel.GetSettings(); }
        public AbonentSettingsDto GetPribevioSettings() { return base.Channel.GetPribevioSettings(); }
        public AbonentSettingsDto GetPribevioSettingsByRegNumber(string regNumber) { return base.Channel.GetPribevioSettingsByRegNumber(regNumber); }
        public AbonentSettingsDto GetFsgsSettings() { return base.Channel.GetFsgsSettings(); }
        public AbonentSettingsDto GetFsgsSettingsByOkpo(string okpo) { return base.Channel.GetFsgsSettingsByOkpo(okpo); }
        public int GetFsgsSettingsHashCode(string okpo) { return base.Channel.GetFsgsSettingsHashCode(okpo); }
        public AbonentSettingsDto GetSettingsByRegNumber(string regNum) { return base.Channel.GetSettingsByRegNumber(regNum); }
        public ServerAuthInfo BeginAutheticateEx(string upn, byte[] clientRandom, CERepEntityType abonentType) { return base.Channel.BeginAutheticateEx(upn, clientRandom, abonentType); }
        public LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService.PfrStatementState GetPfrConnectStatementState(string regNumber) { return base.Channel.GetPfrConnectStatementState(regNumber); }
        public LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService.PfrStatementState GetPfrAuthorizationNoticeState(string regNumber) { return base.Channel.GetPfrAuthorizationNoticeState(regNumber); }
        public EDOStatementOperator GetPfrOperatorInfoForEdo() { return base.Channel.GetPfrOperatorInfoForEdo(); }
        public void SetPfrConnectStatementAcceptState(string regNumber) { base.Channel.SetPfrConnectStatementAcceptState(regNumber); }
    }
}
