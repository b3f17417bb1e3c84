namespace LANBEREL.InfoServiceProxy.AbonentRegService {
    using System;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AbonentRegService.IAbonentRegService", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IAbonentRegService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/BeginAutheticate", ReplyAction="http://tempuri.org/IAbonentRegService/BeginAutheticateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IAbonentRegService/BeginAutheticateStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        LANBEREL.InfoServiceProxy.AbonentRegService.ServerAuthInfo BeginAutheticate(byte[] abCertData, byte[] clientRandom, LANBEREL.InfoServiceProxy.AbonentRegService.CERepEntityType abonentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/EndAuthenticate", ReplyAction="http://tempuri.org/IAbonentRegService/EndAuthenticateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(string), Action="http://tempuri.org/IAbonentRegService/EndAuthenticateStringFault", Name="string", Namespace="http://schemas.microsoft.com/2003/10/Serialization/")]
        void EndAuthenticate(byte[] abCertData, byte[] signature);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/RegisterAbonentData", ReplyAction="http://tempuri.org/IAbonentRegService/RegisterAbonentDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/RegisterAbonentDataApplicationExceptionFault" +
            "", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        bool RegisterAbonentData(byte[] registrationPackage, bool IsRepresentative);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/RegisterPFRAbonentData", ReplyAction="http://tempuri.org/IAbonentRegService/RegisterPFRAbonentDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/RegisterPFRAbonentDataApplicationExceptionFault" +
            "", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void RegisterPFRAbonentData(byte[] registrationPackage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/RegisterFSGSAbonentData", ReplyAction="http://tempuri.org/IAbonentRegService/RegisterFSGSAbonentDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/RegisterFSGSAbonentDataApplicationExceptionFault" +
            "", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void RegisterFSGSAbonentData(byte[] registrationPackage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/InitialRegisterAbonent", ReplyAction="http://tempuri.org/IAbonentRegService/InitialRegisterAbonentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/InitialRegisterAbonentApplicationExceptionFaul" +
            "t", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettings InitialRegisterAbonent(string taxCode, bool IsRepresentative);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/GetAbonentSettingsNew", ReplyAction="http://tempuri.org/IAbonentRegService/GetAbonentSettingsNewResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/GetAbonentSettingsNewApplicationExceptionFau" +
            "lt", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        [System.ServiceModel.FaultContractAttribute(typeof(LANBEREL.InfoServiceProxy.AbonentRegService.AbonentNotFoundException), Action="http://tempuri.org/IAbonentRegService/GetAbonentSettingsNewAbonentNotFoundE" +
            "xceptionFault", Name="AbonentNotFoundException", Namespace="http://schemas.datacontract.org/2004/07/SPS.Repository")]
        LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettings[] GetAbonentSettingsNew(LANBEREL.InfoServiceProxy.AbonentRegService.ParamInfoOfAbonentRegServiceParamsHd_S64GDU[] searchParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/GetAbonentSettingsAuthRepresentativeNew", ReplyAction="http://tempuri.org/IAbonentRegService/GetAbonentSettingsAuthRepresentativeNew" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/GetAbonentSettingsAuthRepresentativeNew" +
            "ApplicationExceptionFault", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        [System.ServiceModel.FaultContractAttribute(typeof(LANBEREL.InfoServiceProxy.AbonentRegService.AbonentNotFoundException), Action="http://tempuri.org/IAbonentRegService/GetAbonentSettingsAuthRepresentativeNew" +
            "AbonentNotFoundExceptionFault", Name="AbonentNotFoundException", Namespace="http://schemas.datacontract.org/2004/07/SPS.Repository")]
        LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettings[] GetAbonentSettingsAuthRepresentativeNew(LANBEREL.InfoServiceProxy.AbonentRegService.ParamInfoOfAbonentRegServiceParamsHd_S64GDU[] searchParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/GetAbonentSettings", ReplyAction="http://tempuri.org/IAbonentRegService/GetAbonentSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/GetAbonentSettingsApplicationExceptionFaul" +
            "t", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        [System.ServiceModel.FaultContractAttribute(typeof(LANBEREL.InfoServiceProxy.AbonentRegService.AbonentNotFoundException), Action="http://tempuri.org/IAbonentRegService/GetAbonentSettingsAbonentNotFoundExceptio" +
            "nFault", Name="AbonentNotFoundException", Namespace="http://schemas.datacontract.org/2004/07/SPS.Repository")]
        LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettings[] GetAbonentSettings(string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/GetAbonentSettingsAuthRepresentative", ReplyAction="http://tempuri.org/IAbonentRegService/GetAbonentSettingsAuthRepresentativeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/GetAbonentSettingsAuthRepresentativeApplication" +
            "ExceptionFault", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        [System.ServiceModel.FaultContractAttribute(typeof(LANBEREL.InfoServiceProxy.AbonentRegService.AbonentNotFoundException), Action="http://tempuri.org/IAbonentRegService/GetAbonentSettingsAuthRepresentativeAb" +
            "onentNotFoundExceptionFault", Name="AbonentNotFoundException", Namespace="http://schemas.datacontract.org/2004/07/SPS.Repository")]
        LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettings[] GetAbonentSettingsAuthRepresentative(string thumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/InitialRegisterAbonentPFR", ReplyAction="http://tempuri.org/IAbonentRegService/InitialRegisterAbonentPFRResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/InitialRegisterAbonentPFRApplicationExceptionF" +
            "ault", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettingsDto InitialRegisterAbonentPFR(string regNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/RegisterRepresentedPfrAbonent", ReplyAction="http://tempuri.org/IAbonentRegService/RegisterRepresentedPfrAbonentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/RegisterRepresentedPfrAbonentApplicationExc" +
            "eptionFault", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        LANBEREL.InfoServiceProxy.AbonentRegService.PfrRegResult RegisterRepresentedPfrAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.PfrRepresentedRegData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/InitialRegisterAbonentFSGS", ReplyAction="http://tempuri.org/IAbonentRegService/InitialRegisterAbonentFSGSResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/InitialRegisterAbonentFSGSApplicationExce" +
            "ptionFault", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettingsDto InitialRegisterAbonentFSGS(string okpo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/RegisterRepresentedFsgsAbonent", ReplyAction="http://tempuri.org/IAbonentRegService/RegisterRepresentedFsgsAbonentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/RegisterRepresentedFsgsAbonentApplicatio" +
            "nExceptionFault", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        LANBEREL.InfoServiceProxy.AbonentRegService.FsgsRegResult RegisterRepresentedFsgsAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.FsgsRepresentedRegData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/RegisterRepresentedPribevioAbonent", ReplyAction="http://tempuri.org/IAbonentRegService/RegisterRepresentedPribevioAbonentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/RegisterRepresentedPribevioAbonentApplicatio" +
            "nExceptionFault", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        LANBEREL.InfoServiceProxy.AbonentRegService.PribevioRegResult RegisterRepresentedPribevioAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.PribevioRepresentedRegData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/GetFsgsSettingsByOkpo", ReplyAction="http://tempuri.org/IAbonentRegService/GetFsgsSettingsByOkpoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/GetFsgsSettingsByOkpoApplicationExcep" +
            "tionFault", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettingsDto GetFsgsSettingsByOkpo(string okpo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/GetFsgsSettings", ReplyAction="http://tempuri.org/IAbonentRegService/GetFsgsSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/GetFsgsSettingsApplicationExceptio" +
            "nFault", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        LANBEREL.InfoServiceProxy.AbonentRegService.AbonentSettingsDto GetFsgsSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/GetFsgsSettingsHashCode", ReplyAction="http://tempuri.org/IAbonentRegService/GetFsgsSettingsHashCodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ApplicationException), Action="http://tempuri.org/IAbonentRegService/GetFsgsSettingsHashCodeApplicationE" +
            "xceptionFault", Name="ApplicationException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        int GetFsgsSettingsHashCode(string okpo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/RegisterFsgsAbonent", ReplyAction="http://tempuri.org/IAbonentRegService/RegisterFsgsAbonentResponse")]
        LANBEREL.InfoServiceProxy.AbonentRegService.FsgsRegResult RegisterFsgsAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.FsgsRegData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/RegisterFsgsAbonentForOwner", ReplyAction="http://tempuri.org/IAbonentRegService/RegisterFsgsAbonentForOwnerResponse")]
        LANBEREL.InfoServiceProxy.AbonentRegService.FsgsRegResult RegisterFsgsAbonentForOwner(LANBEREL.InfoServiceProxy.AbonentRegService.FsgsRegData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/RegisterEdoAbonent", ReplyAction="http://tempuri.org/IAbonentRegService/RegisterEdoAbonentResponse")]
        LANBEREL.InfoServiceProxy.AbonentRegService.EdoRegResult RegisterEdoAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.EdoRegData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/RegisterPribevioAbonent", ReplyAction="http://tempuri.org/IAbonentRegService/RegisterPribevioAbonentResponse")]
        LANBEREL.InfoServiceProxy.AbonentRegService.PribevioRegResult RegisterPribevioAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.PribevioRegData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/RegisterPfrAbonent", ReplyAction="http://tempuri.org/IAbonentRegService/RegisterPfrAbonentResponse")]
        LANBEREL.InfoServiceProxy.AbonentRegService.PfrRegResult RegisterPfrAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.PfrRegData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/RegisterTaxAbonent", ReplyAction="http://tempuri.org/IAbonentRegService/RegisterTaxAbonentResponse")]
        LANBEREL.InfoServiceProxy.AbonentRegService.TaxRegResult RegisterTaxAbonent(LANBEREL.InfoServiceProxy.AbonentRegService.TaxRegData data);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/SignEDOReglament", ReplyAction="http://tempuri.org/IAbonentRegService/SignEDOReglamentResponse")]
        void SignEDOReglament(string abonentCode, byte[] detachedSignature);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/BlockPfrAbonent", ReplyAction="http://tempuri.org/IAbonentRegService/BlockPfrAbonentResponse")]
        void BlockPfrAbonent(string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/SetFEOwner", ReplyAction="http://tempuri.org/IAbonentRegService/SetFEOwnerResponse")]
        void SetFEOwner(string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAbonentRegService/ClearRepresentativeIdentifier", ReplyAction="http://tempuri.org/IAbonentRegService/ClearRepresentativeIdentifierResponse")]
        void ClearRepresentativeIdentifier(string email);
    }
}
