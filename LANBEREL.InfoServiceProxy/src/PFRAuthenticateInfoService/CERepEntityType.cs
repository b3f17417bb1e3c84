namespace LANBEREL.InfoServiceProxy.PFRAuthenticateInfoService
{
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CERepEntityType", Namespace="http://schemas.datacontract.org/2004/07/SPS.Repository")]
    public enum CERepEntityType
    {
        
        /// <summary>Неизвестный</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 666,
        
        /// <summary>ФНС</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZENDATRA = 0,
        
        /// <summary>ПФР</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PFR = 1,
        
        /// <summary>ФСС</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRIBEVIO = 2,
        
        /// <summary>ФСГС</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FSGS = 3,
        
        /// <summary>Банк</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Banking = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IRUC = 5,
        
        /// <summary>ЭДО</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EDO = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IRUD = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Distribution = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IONRegistration = 9,
        
        /// <summary>Государственный сервис</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GovService = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValvarexKCCCFromTax = 201,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValvarexKCCCFromAb = 202,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValvarexKCCCPFRFromTax = 211,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValvarexKCCCPFRFromAb = 212,
        
        /// <summary>Для входящих ЭДО-роуминг сообщений</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EdoRoamingIncoming = 300,
        
        /// <summary>Для исходящих ЭДО-роуминг сообщений</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EdoRoamingOutgoing = 301,
        
        /// <summary>Для исходящих МОТП сообщений</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MotpOutgoing = 400,
        
        /// <summary>Для входящих МОТП сообщений</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MotpIncoming = 401,
        
        /// <summary>Исходящие сообщения ЭДО с ПФР</summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PfrEdoOutgoing = 500,
    }
}
