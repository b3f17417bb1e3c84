// Data contracts and client of the EDOServiceReference reference: the members that the proxy and its callers use.
namespace LANBEREL.InfoServiceProxy.EDOServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EdoAbonentRegistrationData", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class EdoAbonentRegistrationData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PackagesInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class PackagesInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int CountPaidPackages { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int CountSendedPackages { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EdoAbonentSearchResult", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class EdoAbonentSearchResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.InfoServiceProxy.EDOServiceReference.EdoAbonentInfo[] Abonents { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EdoAbonentInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class EdoAbonentInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string AbonentIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CertificateThumbprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string MainKpp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Ogrn { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EdoAbonentZendatraInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class EdoAbonentZendatraInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OperatorName { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateRouteData", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class CreateRouteData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbonentParamsDto", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class AbonentParamsDto : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string AbonentCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool AllowShare { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ResponsibleFirstName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ResponsibleLastName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ResponsiblePatronymic { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] SignContent { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EdoAbonentUpdateDTO", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class EdoAbonentUpdateDTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string[] IdentifiersAbonentsToUpdate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string[] IdentifiersNotFoundAbonents { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class EDOServiceClient : System.ServiceModel.ClientBase<LANBEREL.InfoServiceProxy.EDOServiceReference.IEDOService>, LANBEREL.InfoServiceProxy.EDOServiceReference.IEDOService {
        
        public EDOServiceClient() {
        }
        
        public EDOServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public void Ping() { base.Channel.Ping(); }
        public void TryRegisterNewOurAbonent(string thumbprint) { base.Channel.TryRegisterNewOurAbonent(thumbprint); }
        public void RegisterNewAbonent(LANBEREL.InfoServiceProxy.EDOServiceReference.EdoAbonentRegistrationData registrationData) { base.Channel.RegisterNewAbonent(registrationData); }
        public bool CanCertBeUsedForEDO(byte[] certData) { return base.Channel.CanCertBeUsedForEDO(certData); }
        public bool IsCertUsedForEDO(byte[] certData) { return base.Channel.IsCertUsedForEDO(certData); }
        public string SaveExternalEDOAbonent(byte[] signedSettings) { return base.Channel.SaveExternalEDOAbonent(signedSettings); }
        public void InviteContractingParty(byte[] signedInvitation) { base.Channel.InviteContractingParty(signedInvitation); }
        public bool IsJoinReglamentSigned(string abonentCode, string ceoThumbprint) { return base.Channel.IsJoinReglamentSigned(abonentCode, ceoThumbprint); }
        public bool CanSendData(string thumbprint) { return base.Channel.CanSendData(thumbprint); }
        public TORDALOR.Repository.EDO.AbonentSettingsDto GetEDOAbonentSettings(string inn, string thumbprint) { return base.Channel.GetEDOAbonentSettings(inn, thumbprint); }
        public TORDALOR.Repository.EDO.AbonentSettingsDto GetEDOAbonentSettingsByCode(string code) { return base.Channel.GetEDOAbonentSettingsByCode(code); }
        public TORDALOR.Repository.EDO.MatchedAbonentResult GetMatchingAbonents(string innFilter, string nameFilter) { return base.Channel.GetMatchingAbonents(innFilter, nameFilter); }
        public string[] GetEDOAbonentForUpdate(System.Collections.Generic.KeyValuePair<string, string>[] toUpdateInfo) { return base.Channel.GetEDOAbonentForUpdate(toUpdateInfo); }
        public LANBEREL.InfoServiceProxy.EDOServiceReference.EdoAbonentUpdateDTO FilterEDOAbonentForUpdate(System.Collections.Generic.KeyValuePair<string, string>[] toUpdateInfo) { return base.Channel.FilterEDOAbonentForUpdate(toUpdateInfo); }
        public byte[] GetEDOReglamentToSign(string abonentCode, string thumbprint) { return base.Channel.GetEDOReglamentToSign(abonentCode, thumbprint); }
        public LANBEREL.InfoServiceProxy.EDOServiceReference.PackagesInfo GetAbonentEdoPackagesInfo(string abonentCode) { return base.Channel.GetAbonentEdoPackagesInfo(abonentCode); }
        public LANBEREL.InfoServiceProxy.EDOServiceReference.EdoAbonentSearchResult GetEdoRoamingAbonent(string inn) { return base.Channel.GetEdoRoamingAbonent(inn); }
        public LANBEREL.InfoServiceProxy.EDOServiceReference.EdoAbonentZendatraInfo[] SearchAbonentInZendatra(string inn, string kpp, string sourceAbonentCode) { return base.Channel.SearchAbonentInZendatra(inn, kpp, sourceAbonentCode); }
        public bool NeedSendInviteToRoamingAbonent(string abonentIdentifier) { return base.Channel.NeedSendInviteToRoamingAbonent(abonentIdentifier); }
        public bool CanLetterText(string contractorIdentifier) { return base.Channel.CanLetterText(contractorIdentifier); }
        public bool CanCancellation(string contractorIdentifier) { return base.Channel.CanCancellation(contractorIdentifier); }
        public void CreateRoute(LANBEREL.InfoServiceProxy.EDOServiceReference.CreateRouteData data) { base.Channel.CreateRoute(data); }
        public LANBEREL.InfoServiceProxy.EDOServiceReference.AbonentParamsDto GetParams(string abonentCode) { return base.Channel.GetParams(abonentCode); }
        public void SetParams(LANBEREL.InfoServiceProxy.EDOServiceReference.AbonentParamsDto dto) { base.Channel.SetParams(dto); }
    }
}
