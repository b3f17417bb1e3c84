using TORDALOR.Repository;
using TORDALOR.Repository.EDO;
using TORDALOR.Repository.PFR;

namespace LANBEREL.InfoServiceProxy.PFRSecureInfoService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PFRSecureInfoService.IPFRSecureInfoService")]
    public interface IPFRSecureInfoService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRSecureInfoService/GetEDOAbonentSettings", ReplyAction="http://tempuri.org/IPFRSecureInfoService/GetEDOAbonentSettingsResponse")]
        TORDALOR.Repository.EDO.AbonentSettingsDto GetEDOAbonentSettings(string inn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRSecureInfoService/GetEDOAbonentSettingsByCode", ReplyAction="http://tempuri.org/IPFRSecureInfoService/GetEDOAbonentSettingsByCodeResponse")]
        TORDALOR.Repository.EDO.AbonentSettingsDto GetEDOAbonentSettingsByCode(string code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRSecureInfoService/GetEDOAbonentForUpdate", ReplyAction="http://tempuri.org/IPFRSecureInfoService/GetEDOAbonentForUpdateResponse")]
        string[] GetEDOAbonentForUpdate(System.Collections.Generic.KeyValuePair<string, string>[] toUpdateInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRSecureInfoService/FilterEDOAbonentForUpdate", ReplyAction="http://tempuri.org/IPFRSecureInfoService/FilterEDOAbonentForUpdateResponse")]
        TORDALOR.Repository.EDO.EdoAbonentUpdateDTO FilterEDOAbonentForUpdate(System.Collections.Generic.KeyValuePair<string, string>[] toUpdateInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRSecureInfoService/GetEDOReglamentToSign", ReplyAction="http://tempuri.org/IPFRSecureInfoService/GetEDOReglamentToSignResponse")]
        byte[] GetEDOReglamentToSign(string abonentCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRSecureInfoService/SignEDOReglament", ReplyAction="http://tempuri.org/IPFRSecureInfoService/SignEDOReglamentResponse")]
        void SignEDOReglament(string abonentCode, byte[] detachedSignature);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRSecureInfoService/GetSettings", ReplyAction="http://tempuri.org/IPFRSecureInfoService/GetSettingsResponse")]
        TORDALOR.Repository.PFR.AbonentSettingsDto GetSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRSecureInfoService/GetMatchingAbonents", ReplyAction="http://tempuri.org/IPFRSecureInfoService/GetMatchingAbonentsResponse")]
        TORDALOR.Repository.EDO.MatchedAbonentResult GetMatchingAbonents(string innFilter, string nameFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRSecureInfoService/GetZendatraSettingsFE4", ReplyAction="http://tempuri.org/IPFRSecureInfoService/GetZendatraSettingsFE4Response")]
        FE4ZendatraSettings GetZendatraSettingsFE4(string abonentCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRSecureInfoService/GetPfrSettingsFE4", ReplyAction="http://tempuri.org/IPFRSecureInfoService/GetPfrSettingsFE4Response")]
        FE4PfrSettings GetPfrSettingsFE4(string regNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRSecureInfoService/GetPribevioSettingsFE4", ReplyAction="http://tempuri.org/IPFRSecureInfoService/GetPribevioSettingsFE4Response")]
        FE4PribevioSettings GetPribevioSettingsFE4(string regNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRSecureInfoService/GetFsgsSettingsFE4", ReplyAction="http://tempuri.org/IPFRSecureInfoService/GetFsgsSettingsFE4Response")]
        FE4FsgsSettings GetFsgsSettingsFE4(string okpo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPFRSecureInfoService/BlockPfrAbonent", ReplyAction="http://tempuri.org/IPFRSecureInfoService/BlockPfrAbonentResponse")]
        void BlockPfrAbonent(string email);
    }
}
