// Data contracts and client of the AbonentRegService reference: the members that the proxy and its callers use.
namespace LANBEREL.InfoServiceProxy.AbonentRegService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CERepEntityType", Namespace="http://schemas.datacontract.org/2004/07/SPS.Repository")]
    public enum CERepEntityType {
        [System.Runtime.Serialization.EnumMemberAttribute()] Unknown = 666,
        [System.Runtime.Serialization.EnumMemberAttribute()] ZENDATRA = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()] PFR = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()] PRIBEVIO = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()] FSGS = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()] Banking = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()] IRUC = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()] EDO = 6,
        [System.Runtime.Serialization.EnumMemberAttribute()] IRUD = 7,
        [System.Runtime.Serialization.EnumMemberAttribute()] Distribution = 8,
        [System.Runtime.Serialization.EnumMemberAttribute()] IONRegistration = 9,
        [System.Runtime.Serialization.EnumMemberAttribute()] GovService = 101,
        [System.Runtime.Serialization.EnumMemberAttribute()] ValvarexKCCCFromTax = 201,
        [System.Runtime.Serialization.EnumMemberAttribute()] ValvarexKCCCFromAb = 202,
        [System.Runtime.Serialization.EnumMemberAttribute()] ValvarexKCCCPFRFromTax = 211,
        [System.Runtime.Serialization.EnumMemberAttribute()] ValvarexKCCCPFRFromAb = 212,
        [System.Runtime.Serialization.EnumMemberAttribute()] EdoRoamingIncoming = 300,
        [System.Runtime.Serialization.EnumMemberAttribute()] EdoRoamingOutgoing = 301,
        [System.Runtime.Serialization.EnumMemberAttribute()] MotpOutgoing = 400,
        [System.Runtime.Serialization.EnumMemberAttribute()] MotpIncoming = 401,
        [System.Runtime.Serialization.EnumMemberAttribute()] PfrEdoOutgoing = 500,
        [System.Runtime.Serialization.EnumMemberAttribute()] Ceo = 501,
        [System.Runtime.Serialization.EnumMemberAttribute()] Representative = 502,
        [System.Runtime.Serialization.EnumMemberAttribute()] RepresentedPfr = 503,
        [System.Runtime.Serialization.EnumMemberAttribute()] Fsgs = 504,
        [System.Runtime.Serialization.EnumMemberAttribute()] Fsgs_Represented = 505,
        [System.Runtime.Serialization.EnumMemberAttribute()] FSGSAbonent = 506,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerAuthInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class ServerAuthInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbonentSettings", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class AbonentSettings : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbonentNotFoundException", Namespace="http://schemas.datacontract.org/2004/07/SPS.Repository")]
    public partial class AbonentNotFoundException : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParamInfoOfAbonentRegServiceParamsHd_S64GDU", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class ParamInfoOfAbonentRegServiceParamsHd_S64GDU : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbonentSettingsDto", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class AbonentSettingsDto : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Okpo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PFRDepartmentRegistrationNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PfrRegData", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class PfrRegData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PfrRegResult", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class PfrRegResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsSuccess { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ErrorMessage { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PfrRepresentedRegData", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class PfrRepresentedRegData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string AdditionalDepartmentCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string DepartmentCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Inn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OrgName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RegNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RepresentativeIdentifier { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FsgsRegData", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class FsgsRegData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string DepartmentCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string DivisionCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Inn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Okpo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OrgName { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FsgsRegResult", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class FsgsRegResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsSuccess { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ErrorMessage { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FsgsRepresentedRegData", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class FsgsRepresentedRegData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string DepartmentCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string DivisionCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Inn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Okpo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OrgName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RepresentativeIdentifier { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PribevioRegData", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class PribevioRegData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PribevioRegResult", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class PribevioRegResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsSuccess { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ErrorMessage { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PribevioRepresentedRegData", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class PribevioRepresentedRegData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Inn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RegNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RepresentativeIdentifier { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EdoRegData", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class EdoRegData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string City { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string District { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FirstName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string House { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Housing { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Inn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Locality { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string MainKpp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string MainTaxCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Office { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Ogrn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string OrgName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Patronymic { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string PostCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RegionCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Street { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string SurName { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EdoRegResult", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class EdoRegResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsSuccess { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string ErrorMessage { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string AbonentIdentifier { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaxRegData", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class TaxRegData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaxRegResult", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class TaxRegResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AbonentRegServiceClient : System.ServiceModel.ClientBase<LANBEREL.InfoServiceProxy.AbonentRegService.IAbonentRegService>, LANBEREL.InfoServiceProxy.AbonentRegService.IAbonentRegService {
        
        public AbonentRegServiceClient() {
        }
        
        public AbonentRegServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LANBEREL.InfoServiceProxy.AbonentRegService.ServerAuthInfo BeginAutheticate(byte[] abCertData, byte[] clientRandom, LANBEREL.InfoServiceProxy.AbonentRegService.CERepEntityType abonentType) { return base.Channel.BeginAutheticate(abCertData, clientRandom, abonentType); }
        public void EndAuthenticate(byte[] abCertData, byte[] signature) { base.Channel.EndAuthenticate(abCertData, signature); }
        public bool RegisterAbonentData(byte[] registrationPackage, bool IsRepresentative) { return base.Channel.RegisterAbonentData(registrationPackage, IsRepresentative); }
        public void RegisterPFRAbonentData(byte[] registrationPackage) { base.Channel.RegisterPFRAbonentData(registrationPackage); }
        public void RegisterFSGSAbonentData(byte[] registrationPackage) { base.Channel.RegisterFSGSAbonentData(registrationPackage); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettings InitialRegisterAbonent(string taxCode, bool IsRepresentative) { return base.Channel.InitialRegisterAbonent(taxCode, IsRepresentative); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettings[] GetAbonentSettingsNew(LANBEREL.InfoServiceProxy.AbonentRegService.ParamInfoOfAbonentRegServiceParamsHd_S64GDU[] searchParams) { return base.Channel.GetAbonentSettingsNew(searchParams); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettings[] GetAbonentSettingsAuthRepresentativeNew(LANBEREL.InfoServiceProxy.AbonentRegService.ParamInfoOfAbonentRegServiceParamsHd_S64GDU[] searchParams) { return base.Channel.GetAbonentSettingsAuthRepresentativeNew(searchParams); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettings[] GetAbonentSettings(string thumbprint) { return base.Channel.GetAbonentSettings(thumbprint); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettings[] GetAbonentSettingsAuthRepresentative(string thumbprint) { return base.Channel.GetAbonentSettingsAuthRepresentative(thumbprint); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettingsDto InitialRegisterAbonentPFR(string regNumber) { return base.Channel.InitialRegisterAbonentPFR(regNumber); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.PfrRegResult RegisterRepresentedPfrAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.PfrRepresentedRegData data) { return base.Channel.RegisterRepresentedPfrAbonent(data); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettingsDto InitialRegisterAbonentFSGS(string okpo) { return base.Channel.InitialRegisterAbonentFSGS(okpo); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.FsgsRegResult RegisterRepresentedFsgsAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.FsgsRepresentedRegData data) { return base.Channel.RegisterRepresentedFsgsAbonent(data); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.PribevioRegResult RegisterRepresentedPribevioAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.PribevioRepresentedRegData data) { return base.Channel.RegisterRepresentedPribevioAbonent(data); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettingsDto GetFsgsSettingsByOkpo(string okpo) { return base.Channel.GetFsgsSettingsByOkpo(okpo); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettingsDto GetFsgsSettings() { return base.Channel.GetFsgsSettings(); }
        public int GetFsgsSettingsHashCode(string okpo) { return base.Channel.GetFsgsSettingsHashCode(okpo); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.FsgsRegResult RegisterFsgsAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.FsgsRegData data) { return base.Channel.RegisterFsgsAbonent(data); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.FsgsRegResult RegisterFsgsAbonentForOwner(LANBEREL.InfoServiceProxy.AbonentRegService.FsgsRegData data) { return base.Channel.RegisterFsgsAbonentForOwner(data); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.EdoRegResult RegisterEdoAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.EdoRegData data) { return base.Channel.RegisterEdoAbonent(data); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.PribevioRegResult RegisterPribevioAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.PribevioRegData data) { return base.Channel.RegisterPribevioAbonent(data); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.PfrRegResult RegisterPfrAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.PfrRegData data) { return base.Channel.RegisterPfrAbonent(data); }
        public LANBEREL.InfoServiceProxy.AbonentRegService.TaxRegResult RegisterTaxAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.TaxRegData data) { return base.Channel.RegisterTaxAbonent(data); }
        public void SignEDOReglament(string abonentCode, byte[] detachedSignature) { base.Channel.SignEDOReglament(abonentCode, detachedSignature); }
        public void BlockPfrAbonent(string email) { base.Channel.BlockPfrAbonent(email); }
        public void SetFEOwner(string email) { base.Channel.SetFEOwner(email); }
        public void ClearRepresentativeIdentifier(string email) { base.Channel.ClearRepresentativeIdentifier(email); }
    }
}
