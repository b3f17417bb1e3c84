using TORDALOR.Repository;
using TORDALOR.Repository.EDO;

namespace LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PFRAuthenticateInfoService.IPFRAuthenticateInfoService", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IPFRAuthenticateInfoService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRAuthenticateInfoService/BeginAutheticate", ReplyAction="http://tempuri.org/IPFRAuthenticateInfoService/BeginAutheticateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IPFRAuthenticateInfoService/BeginAutheticateStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        ServerAuthInfo BeginAutheticate(string upn, byte[] clientRandom);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRAuthenticateInfoService/EndAuthenticate", ReplyAction="http://tempuri.org/IPFRAuthenticateInfoService/EndAuthenticateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IPFRAuthenticateInfoService/EndAuthenticateStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        void EndAuthenticate(byte[] thumbprint, byte[] signature);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRAuthenticateInfoService/GetSettings", ReplyAction="http://tempuri.org/IPFRAuthenticateInfoService/GetSettingsResponse")]
        AbonentSettingsDto GetSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRAuthenticateInfoService/GetPribevioSettings", ReplyAction="http://tempuri.org/IPFRAuthenticateInfoService/GetPribevioSettingsResponse")]
        AbonentSettingsDto GetPribevioSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRAuthenticateInfoService/GetPribevioSettingsByRegNumber", ReplyAction="http://tempuri.org/IPFRAuthenticateInfoService/GetPribevioSettingsByRegNumberResponse")]
        AbonentSettingsDto GetPribevioSettingsByRegNumber(string regNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRAuthenticateInfoService/GetFsgsSettings", ReplyAction="http://tempuri.org/IPFRAuthenticateInfoService/GetFsgsSettingsResponse")]
        AbonentSettingsDto GetFsgsSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRAuthenticateInfoService/GetFsgsSettingsByOkpo", ReplyAction="http://tempuri.org/IPFRAuthenticateInfoService/GetFsgsSettingsByOkpoResponse")]
        AbonentSettingsDto GetFsgsSettingsByOkpo(string okpo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRAuthenticateInfoService/GetFsgsSettingsHashCode", ReplyAction="http://tempuri.org/IPFRAuthenticateInfoService/GetFsgsSettingsHashCodeResponse")]
        int GetFsgsSettingsHashCode(string okpo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRAuthenticateInfoService/GetSettingsByRegNumber", ReplyAction="http://tempuri.org/IPFRAuthenticateInfoService/GetSettingsByRegNumberResponse")]
        AbonentSettingsDto GetSettingsByRegNumber(string regNum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRAuthenticateInfoService/BeginAutheticateEx", ReplyAction="http://tempuri.org/IPFRAuthenticateInfoService/BeginAutheticateExResponse")]
        ServerAuthInfo BeginAutheticateEx(string upn, byte[] clientRandom, CERepEntityType abonentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRAuthenticateInfoService/GetPfrConnectStatementState", ReplyAction="http://tempuri.org/IPFRAuthenticateInfoService/GetPfrConnectStatementStateResponse")]
        LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService.PfrStatementState GetPfrConnectStatementState(string regNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRAuthenticateInfoService/GetPfrAuthorizationNoticeState", ReplyAction="http://tempuri.org/IPFRAuthenticateInfoService/GetPfrAuthorizationNoticeStateResponse")]
        LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService.PfrStatementState GetPfrAuthorizationNoticeState(string regNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRAuthenticateInfoService/GetPfrOperatorInfoForEdo", ReplyAction="http://tempuri.org/IPFRAuthenticateInfoService/GetPfrOperatorInfoForEdoResponse")]
        EDOStatementOperator GetPfrOperatorInfoForEdo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRAuthenticateInfoService/SetPfrConnectStatementAcceptState", ReplyAction="http://tempuri.org/IPFRAuthenticateInfoService/SetPfrConnectStatementAcceptStateRes" +
            "ponse")]
        void SetPfrConnectStatementAcceptState(string regNumber);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PfrStatementState", Namespace="http://schemas.datacontract.org/2004/07/TORDALOR.PostServer.Model.PFRDocumentExchange")]
    public enum PfrStatementState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Processing = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Accepted = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rejected = 4,
    }
}
