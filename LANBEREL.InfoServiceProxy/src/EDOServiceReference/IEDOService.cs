namespace LANBEREL.InfoServiceProxy.EDOServiceReference {
    using System;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="EDOServiceReference.IEDOService")]
    public interface IEDOService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/Ping", ReplyAction="http://tempuri.org/IEDOService/PingResponse")]
        void Ping();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/TryRegisterNewOurAbonent", ReplyAction="http://tempuri.org/IEDOService/TryRegisterNewOurAbonentResponse")]
        void TryRegisterNewOurAbonent(string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/RegisterNewAbonent", ReplyAction="http://tempuri.org/IEDOService/RegisterNewAbonentResponse")]
        void RegisterNewAbonent(LANBEREL.InfoServiceProxy.EDOServiceReference.EdoAbonentRegistrationData registrationData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/CanCertBeUsedForEDO", ReplyAction="http://tempuri.org/IEDOService/CanCertBeUsedForEDOResponse")]
        bool CanCertBeUsedForEDO(byte[] certData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/IsCertUsedForEDO", ReplyAction="http://tempuri.org/IEDOService/IsCertUsedForEDOResponse")]
        bool IsCertUsedForEDO(byte[] certData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/SaveExternalEDOAbonent", ReplyAction="http://tempuri.org/IEDOService/SaveExternalEDOAbonentResponse")]
        string SaveExternalEDOAbonent(byte[] signedSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/InviteContractingParty", ReplyAction="http://tempuri.org/IEDOService/InviteContractingPartyResponse")]
        void InviteContractingParty(byte[] signedInvitation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/IsJoinReglamentSigned", ReplyAction="http://tempuri.org/IEDOService/IsJoinReglamentSignedResponse")]
        bool IsJoinReglamentSigned(string abonentCode, string ceoThumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/CanSendData", ReplyAction="http://tempuri.org/IEDOService/CanSendDataResponse")]
        bool CanSendData(string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/GetEDOAbonentSettings", ReplyAction="http://tempuri.org/IEDOService/GetEDOAbonentSettingsResponse")]
        TORDALOR.Repository.EDO.AbonentSettingsDto GetEDOAbonentSettings(string inn, string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/GetEDOAbonentSettingsByCode", ReplyAction="http://tempuri.org/IEDOService/GetEDOAbonentSettingsByCodeResponse")]
        TORDALOR.Repository.EDO.AbonentSettingsDto GetEDOAbonentSettingsByCode(string code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/GetMatchingAbonents", ReplyAction="http://tempuri.org/IEDOService/GetMatchingAbonentsResponse")]
        TORDALOR.Repository.EDO.MatchedAbonentResult GetMatchingAbonents(string innFilter, string nameFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/GetEDOAbonentForUpdate", ReplyAction="http://tempuri.org/IEDOService/GetEDOAbonentForUpdateResponse")]
        string[] GetEDOAbonentForUpdate(System.Collections.Generic.KeyValuePair<string, string>[] toUpdateInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/FilterEDOAbonentForUpdate", ReplyAction="http://tempuri.org/IEDOService/FilterEDOAbonentForUpdateResponse")]
        LANBEREL.InfoServiceProxy.EDOServiceReference.EdoAbonentUpdateDTO FilterEDOAbonentForUpdate(System.Collections.Generic.KeyValuePair<string, string>[] toUpdateInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/GetEDOReglamentToSign", ReplyAction="http://tempuri.org/IEDOService/GetEDOReglamentToSignResponse")]
        byte[] GetEDOReglamentToSign(string abonentCode, string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/GetAbonentEdoPackagesInfo", ReplyAction="http://tempuri.org/IEDOService/GetAbonentEdoPackagesInfoResponse")]
        LANBEREL.InfoServiceProxy.EDOServiceReference.PackagesInfo GetAbonentEdoPackagesInfo(string abonentCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/GetEdoRoamingAbonent", ReplyAction="http://tempuri.org/IEDOService/GetEdoRoamingAbonentResponse")]
        LANBEREL.InfoServiceProxy.EDOServiceReference.EdoAbonentSearchResult GetEdoRoamingAbonent(string inn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/SearchAbonentInZendatra", ReplyAction="http://tempuri.org/IEDOService/SearchAbonentInZendatraResponse")]
        LANBEREL.InfoServiceProxy.EDOServiceReference.EdoAbonentZendatraInfo[] SearchAbonentInZendatra(string inn, string kpp, string sourceAbonentCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/NeedSendInviteToRoamingAbonent", ReplyAction="http://tempuri.org/IEDOService/NeedSendInviteToRoamingAbonentResponse")]
        bool NeedSendInviteToRoamingAbonent(string abonentIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/CanLetterText", ReplyAction="http://tempuri.org/IEDOService/CanLetterTextResponse")]
        bool CanLetterText(string contractorIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/CanCancellation", ReplyAction="http://tempuri.org/IEDOService/CanCancellationResponse")]
        bool CanCancellation(string contractorIdentifier);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/CreateRoute", ReplyAction="http://tempuri.org/IEDOService/CreateRouteResponse")]
        void CreateRoute(LANBEREL.InfoServiceProxy.EDOServiceReference.CreateRouteData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/GetParams", ReplyAction="http://tempuri.org/IEDOService/GetParamsResponse")]
        LANBEREL.InfoServiceProxy.EDOServiceReference.AbonentParamsDto GetParams(string abonentCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IEDOService/SetParams", ReplyAction="http://tempuri.org/IEDOService/SetParamsResponse")]
        void SetParams(LANBEREL.InfoServiceProxy.EDOServiceReference.AbonentParamsDto dto);
    }
}
