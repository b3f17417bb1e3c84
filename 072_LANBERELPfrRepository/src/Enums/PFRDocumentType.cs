namespace LANBEREL.Pfr.Repository.Enums 
{
    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// The EnumDescription strings are the type names used in package descriptions, so changing one
    /// breaks matching with existing packages.
    /// </summary>
    [FriendlyName( typeof( global::LANBEREL.Resources.Pfr.Text ) )]
    public enum DocumentType : byte
    {
        [EnumDescription("неизвестно")]
        Unknown = 0,	// Неизвестный тип документа

        [EnumDescription("пачкаАДВ")]
        PackageADV = 1,

        [EnumDescription("пачкаИС")]
        PackageIS = 2,	//пачка документов информационного сообщения

        [EnumDescription("описаниеСведений")]
        Description = 3, // Файл закрывающего тэга пакета

        [EnumDescription("протокол")]
        Protocol = 4,	// Файл протокола контроля формата и целостности ЭЦП выходного пакета

        [EnumDescription("протоколПриложение")]
        ProtocolAttachment = 5, //Файл с приложением к протоколу 

        [EnumDescription("подтверждениеПолучения")]
        ReceiveConfirm = 6,	// Уведомление о приеме

        [EnumDescription("декларация")]
        Declaration = 7, // Файл декларации пакета

        [EnumDescription("описаниеДекларации")]
        DeclarationDescription = 8, //Файл описания декларации пакета

        [EnumDescription("описаниеОшибки")]
        ErrorDescription = 9, //Файл с ошибками (Error_*.xml)

        [EnumDescription("описаниеОшибочногоПакета")]
        ErrorPackageDescription = 10, //Файл с описанием ошибочного пакета

        [EnumDescription("регистрационнаяИнформация")]
        RegistrationInfo = 11, //Файл с регистрационной информацией владельца сертификата

        [EnumDescription("запрос")]
        Request = 12, //Файл с запросом

        [EnumDescription("описаниеЗапроса")]
        RequestDescription = 13, //Файл описания запроса

        [EnumDescription("ответ")]
        Response = 14, //Файл с ответом

        [EnumDescription("ответПриложение")]
        ResponseAttachment = 15,

        [EnumDescription("письмо")]
        Letter = 16, //Файл с письмом

        [EnumDescription("описаниеПисьма")]
        LetterDescription = 17, //Файл описания

        [EnumDescription("транспортнаяИнформация")]
        LetterTransportInfo = 18, //Файл с транспортной информацией

        [EnumDescription("письмоПриложение")]
        LetterAttachment = 19, //Файл с приложением к письму

        [EnumDescription("пачкаДСВ")]
        PackageDSV = 20,

        [EnumDescription("реестрДСВ")]
        ReestrDSV = 21,

        [EnumDescription("пачкаЗПФ")]
        PackageZPF = 22,

        [EnumDescription("пачкаЗВУК")]
        PackageZVUK = 23,

        [EnumDescription("сведенияПриложение")]
        AbonentInformationAttachment = 24,

        [EnumDescription("пачкаРСВ")]
        PackageRSV = 25,

        [EnumDescription("подтверждениеНачалаДокументооборота")]
        DocumentExchangeStartConfirm = 26, //квитанция

        [EnumDescription("пачкаСВВ")]
        PackageSVV = 27,

        [EnumDescription("пачкаНПФ")]
        PackageNPF = 28,

		[EnumDescription("УОПП")]
		RejectionNotice = 29,

		[EnumDescription("УУОН-ПУ")]
		FixErrorNotice = 30,

		[EnumDescription("УОРР")]
		ReviewResult = 31,

        /// <summary>
        /// This member has no EnumDescription and uses the top byte value, 255, apart from the
        /// numbered sequence.
        /// </summary>
        PackageDescription = 255
    }

    [FriendlyName( typeof( global::LANBEREL.Resources.Pfr.Text ) )]
    public enum ExchangeType : byte
    {
        [EnumDescription("неизвестно")]
        Unknown = 0,

        [EnumDescription("СведенияПФР")]
        Information = 1,

        [EnumDescription("УточнениеПлатежей")]
        PaymentsClarification = 2,

        [EnumDescription("Декларация")]
        Declaration = 3,

        [EnumDescription("Письмо")]
        Letter = 4,

        [EnumDescription("ОшибкаОбработкиПакета")]
        Error = 5,

        [EnumDescription("РегистрацияСертификатов")]
        CertificateRegistration = 6,

        [EnumDescription("ЗапросыФССП")]
        Query = 7,

        [EnumDescription("СверкаФИОиСНИЛС")]
        CoordinationFIOandSNILS = 8,

        [EnumDescription("ОтчДок")]
        reportDoc = 9,

        [EnumDescription("ЗППВ")]
        PreRetirementRequest = 10,

        [EnumDescription("ЭДОПФР")]
        EDO = 11
    }

    /// <summary>
    /// Bit flags: each node is a separate power of two, so nodes can be combined and tested with
    /// bitwise AND. None is 1 and no combination below includes it.
    /// </summary>
    public enum NavigationTreeNodes
    {
        [StringValue( "Принято", 0 ), EnumDescription( "ПФР" )]
        None = 1,

        [StringValue( "Принято", 0 ), EnumDescription( "Принятая" )]
        AcceptedNode = 2,

        [StringValue( "Отвергнуто", 0 ), EnumDescription( "Отвергнутая" )]
        RejectedNode = 4,

        [StringValue( "К уточнению", 0 ), EnumDescription( "Сверки" )]
        SpecificationRequaredNode = 8,

        [StringValue( "В процессе", 0 ), EnumDescription( "В процессе" )]
        ProcessingNode = 16,

        [StringValue( "Отправленные письма", 0 ), EnumDescription( "Отправленные" )]
        OutInfoRequestNode = 32,

        [StringValue( "Принятые письма", 0 ), EnumDescription( "Входящие" )]
        InInfoRequestNode = 64,

        [StringValue( "Черновики", 0 ), EnumDescription( "Черновики" )]
        DirtyNode = 128,

        [StringValue( "Ошибки", 0 ), EnumDescription( "Ошибки" )]
        ErrorNode = 256,

        [StringValue("Необработанные", 0), EnumDescription("Необработанные")] 
        NotProcessedNode = 512,

        /// <summary>
        /// Sum of every node bit except None: 2 + 4 + ... + 512 = 1022.
        /// </summary>
        [EnumDescription("ПФР")]
        AllNodes = 2 + 4 + 8 + 16 + 32 + 64 + 128 + 256 + 512,
        
        /// <summary>
        /// Accepted, rejected, reconciliation, processing and both letter folders: 2 + 4 + 8 + 16 +
        /// 32 + 64 = 126.
        /// </summary>
        [EnumDescription( "Отчетность" )]
        ExchangeNodes = 2 + 4 + 8 + 16 + 32 + 64,
        
        /// <summary>
        /// Sent plus incoming letters: 32 + 64 = 96.
        /// </summary>
        [EnumDescription( "Письма" )]
        LettersNodes = 32 + 64
    }

    public enum PFRCheckType
    {
        CheckXML,
        CheckXMLPfr
    }
}
