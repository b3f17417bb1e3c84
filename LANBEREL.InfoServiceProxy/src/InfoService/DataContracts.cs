// Data contracts of the InfoService reference: the members that the proxy and its callers use.
namespace LANBEREL.InfoServiceProxy.InfoService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientType", Namespace="http://schemas.datacontract.org/2004/07/SPS.Utility.Common")]
    public enum ClientType : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()] Unknown = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()] FE = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()] GNIVC = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()] CommonSps = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PostServerInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class PostServerInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] CertificateData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string EDOInn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string EDOSpecopIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string EDOSpecopName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string FsgsName { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PFRInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class PFRInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool Blocked { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[][] Certificates { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<int> Flags { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<byte> PackageVersion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RegNumber { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public System.Nullable<short> TimeZone { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PfrAbonentSearchResult", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class PfrAbonentSearchResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.InfoServiceProxy.InfoService.PfrAbonentInfo[] Abonents { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PfrAbonentInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class PfrAbonentInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string AdditionalDepartmentCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string DepartmentCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RegNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FsgsAbonentSearchResult", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class FsgsAbonentSearchResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.InfoServiceProxy.InfoService.FsgsAbonentInfo[] Abonents { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FsgsAbonentInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class FsgsAbonentInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CertificateThumbprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string DepartmentCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string DivisionCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Okpo { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PribevioAbonentSearchResult", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class PribevioAbonentSearchResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.InfoServiceProxy.InfoService.PribevioAbonentInfo[] Abonents { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PribevioAbonentInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class PribevioAbonentInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CertificateThumbprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string RegNumber { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaxAbonentSearchResult", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class TaxAbonentSearchResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.InfoServiceProxy.InfoService.TaxAbonentInfo[] Abonents { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaxAbonentInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class TaxAbonentInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string AbonentIdentifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool AuthRepresentative { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string CertificateThumbprint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Inn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsMain { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.InfoServiceProxy.InfoService.TaxRouteInfo[] Routes { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaxRouteInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class TaxRouteInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string Kpp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string TaxCode { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EdoAbonentSearchResult", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class EdoAbonentSearchResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public LANBEREL.InfoServiceProxy.InfoService.EdoAbonentInfo[] Abonents { get; set; }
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
    [System.Runtime.Serialization.DataContractAttribute(Name="PribevioDepartmentInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class PribevioDepartmentInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public byte[] CertificateData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public bool IsNewCert { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaxDepartmentInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class TaxDepartmentInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public string TaxDepartmentEmail { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TaxDepartmentUpdateInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class TaxDepartmentUpdateInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RepresentativePackagesInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class RepresentativePackagesInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int CountPaidPackages { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()] public int CountSendedPackages { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExtendedAbonentInfo", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class ExtendedAbonentInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbonentSettingsConsulting", Namespace="http://schemas.datacontract.org/2004/07/SPS.PostServer.Model.Services")]
    public partial class AbonentSettingsConsulting : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
}
