/*
 * Declares the enumerations that classify exchanged documents and exchanges, index navigation-tree
 * nodes by bit values, and name individual document forms. DocumentType and ExchangeType are
 * byte-backed; PFRDocumentType is int-backed. Members carry EnumDescription, StringValue or
 * MultipleEnumDescription texts. RepositoryExtensions maps PFRDocumentType onto DocumentType and
 * groups its members into families. A member without an explicit value takes the previous value
 * plus one, so inserting a member ahead of such members renumbers them.
 */
namespace LANBEREL.Pfr.Repository.Enums 
{
    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// Every value must fit a byte, 0 to 255. All values here are written out, so the order in
    /// which members appear does not set their numbers.
    /// </summary>
    [FriendlyName( typeof( global::LANBEREL.Resources.Pfr.Text ) )]
    public enum DocumentType : byte
    {
        /// <summary>
        /// Zero is both Unknown and default(DocumentType); ConvertToDocumentType returns it for
        /// PFRDocumentType.None.
        /// </summary>
        [EnumDescription("неизвестно")]
        Unknown = 0,	// Неизвестный тип документа

        [EnumDescription("пачкаАДВ")]
        PackageADV = 1,

        /// <summary>
        /// ConvertToDocumentType sends most individual form members, such as SZV_M or ADV_1, to
        /// this member.
        /// </summary>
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

        /// <summary>
        /// ConvertToDocumentType sends DSV_pack here and DSV_reestr to ReestrDSV, so the two DSV
        /// forms land on different members.
        /// </summary>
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

        /// <summary>
        /// This is the ConvertToDocumentType target for RSV_1, RSV_2, RV_3 and the yearly RSV_1
        /// members, but not for the two Part6 members, which map to PackageIS.
        /// </summary>
        [EnumDescription("пачкаРСВ")]
        PackageRSV = 25,

        [EnumDescription("подтверждениеНачалаДокументооборота")]
        DocumentExchangeStartConfirm = 26, //квитанция

        [EnumDescription("пачкаСВВ")]
        PackageSVV = 27,

        [EnumDescription("пачкаНПФ")]
        PackageNPF = 28,

		/// <summary>
		/// These three share their description texts with PFRDocumentType.RejectionNotice,
		/// FixErrorNotice and ReviewResult but hold 29 to 31 instead of 46, 47 and 50. A numeric
		/// cast between the two enums therefore does not pair them, and ConvertToDocumentType has
		/// no case for them and throws.
		/// </summary>
		[EnumDescription("УОПП")]
		RejectionNotice = 29,

		[EnumDescription("УУОН-ПУ")]
		FixErrorNotice = 30,

		[EnumDescription("УОРР")]
		ReviewResult = 31,

        /// <summary>
        /// This member uses 255, the largest byte value, and has no description text. Confirm after
        /// it still gets 32 because its value is written out.
        /// </summary>
        PackageDescription = 255,
        [EnumDescription("подтверждение")]
        Confirm = 32,
        /// <summary>
        /// Members 33 to 40 carry no EnumDescription, unlike the members above them.
        /// </summary>
        CompressedServiceFileVersion_1_2 = 33,
        DataServicesJournal = 34,
        ErrorMessageVersion_v1_2 = 35,
        Primary = 36,
        ProtocolSystemEDO = 37,
        ProtocolSystemMessage = 38,
        ProtocolTextual = 39,
        ReceiveConfirmationInformationMessage_v1_2 = 40
    }

    /// <summary>
    /// Also byte-backed. The described members run from 0 to 11; the later ones have no
    /// description.
    /// </summary>
    [FriendlyName( typeof( global::LANBEREL.Resources.Pfr.Text ) )]
    public enum ExchangeType : byte
    {
        [EnumDescription("неизвестно")]
        Unknown = 0,

        [EnumDescription("СведенияПФР")]
        Information = 1,

        /// <summary>
        /// Among these members, IsRequest is true only for PaymentsClarification,
        /// CoordinationFIOandSNILS and PreRetirementRequest.
        /// </summary>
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
        EDO = 11,
        Outgoing = 12,
        DirectOutgoing = 13,
        OutgoingSPServerPackage = 14,
        OutgoingUKPackage = 15,
        SendPfr = 16,
        PfrXml = 17,
        PFRInformationCollectionForm = 18,
        /// <summary>
        /// From here values are implicit and continue from 18: IncomingRequestVR_DP is 19 and
        /// Reports1r is 28.
        /// </summary>
        IncomingRequestVR_DP,
        IncomingRequestVR_OKBUL,
        InformationRequest,
        NPF,
        Notification,
        OutgoingRequestSNILS_FIOs,
        OutgoingRequestVR_DP,
        OutgoingRequestVR_JuridicalPerson,
        Payment,
        Reports1r
    }

    /// <summary>
    /// Members 2 to 512 are single bits, so nodes can be combined with bitwise OR and tested with
    /// AND, even though the enum has no [Flags] attribute.
    /// </summary>
    public enum NavigationTreeNodes
    {
        /// <summary>
        /// None is 1 rather than 0, so default(NavigationTreeNodes) matches no member. None shares
        /// its StringValue text with AcceptedNode and its description with AllNodes.
        /// </summary>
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
        /// Sums to 1022, bits 2 through 512, so None (1) and the members from 1024 upward are left
        /// out.
        /// </summary>
        [EnumDescription("ПФР")]
        AllNodes = 2 + 4 + 8 + 16 + 32 + 64 + 128 + 256 + 512,
        
        /// <summary>
        /// ExchangeNodes sums to 126 (bits 2 to 64), and LettersNodes below sums to 96, the
        /// OutInfoRequestNode and InInfoRequestNode bits. Both lie inside AllNodes.
        /// </summary>
        [EnumDescription( "Отчетность" )]
        ExchangeNodes = 2 + 4 + 8 + 16 + 32 + 64,
        
        [EnumDescription( "Письма" )]
        LettersNodes = 32 + 64,
        /// <summary>
        /// Each later member is a further single bit, from 1024 to 65536, outside every combined
        /// member above.
        /// </summary>
        AllLetters = 1024,
        AllReports = 2048,
        AttentionDocuments = 4096,
        Incoming = 8192,
        Modules = 16384,
        Outgoing = 32768,
        Root = 65536
    }

    /// <summary>
    /// Implicitly numbered: CheckXML is 0 and CheckXMLPfr is 1.
    /// </summary>
    public enum PFRCheckType
    {
        CheckXML,
        CheckXMLPfr
    }

    /// <summary>
    /// An int-backed enum whose zero member, None, is also default(PFRDocumentType). IsRsv,
    /// HasYear, ConvertToDocumentType and the other extensions switch on these members.
    /// </summary>
    [FriendlyName(typeof(Resources.Pfr.Text))]
    public enum PFRDocumentType
    {
        /// <summary>
        /// Using in PFRDocument and PFRDocumentProxy classes.
        ///  Do not use it in other cases.
        /// </summary>
        [StringValue("None")]
        None = 0,

        /// <summary>
        /// The EnumDescription texts are Russian form names, while up to member 43 the StringValue
        /// texts mostly repeat the member name.
        /// </summary>
        [EnumDescription("ИС_СЗВ-4-1"), StringValue("SZV_4_1")]
        SZV_4_1 = 1,

        [EnumDescription("ИС_СЗВ-4-2"), StringValue("SZV_4_2")]
        SZV_4_2 = 2,
        
        [EnumDescription("СТАРЫЕ_ИС_СЗВ-1"), StringValue("SZV_1")]
        SZV_1 = 3,

        [EnumDescription("СТАРЫЕ_ИС_СЗВ-3"), StringValue("SZV_3")]
        SZV_3 = 4,

        [EnumDescription("АНКЕТА_ЗЛ"), StringValue("ADV_1")]
        ADV_1 = 5,

        [EnumDescription("ЗАЯВЛЕНИЕ_ОБ_ОБМЕНЕ"), StringValue("ADV_2")]
        ADV_2 = 6,

        [EnumDescription("ЗАЯВЛЕНИЕ_О_ДУБЛИКАТЕ"), StringValue("ADV_3")]
        ADV_3 = 7,

        [EnumDescription("СВОДНАЯ_ВЕДОМОСТЬ"), StringValue("ADV_10")]
        ADV_10 = 8,

        [EnumDescription("ВЕДОМОСТЬ_УПЛАТЫ"), StringValue("ADV_11")]
        ADV_11 = 9,

        [EnumDescription("ЗАЯВЛЕНИЕ_О_ДОБРОВОЛЬНОМ_ВСТУПЛЕНИИ_В_ПРАВООТНОШЕНИЯ_В_ЦЕЛЯХ_УПЛАТЫ_ДСВ")]
        [StringValue("DSV_pack")]
        DSV_pack = 10,

        [EnumDescription("РЕЕСТР_ДСВ_РАБОТОДАТЕЛЬ"), StringValue("DSV_reestr")]
        DSV_reestr = 11,

        [EnumDescription("ЗАЯВЛЕНИЕ_О_ВЫБОРЕ_УК"), StringValue("ZVUK")]
        ZVUK = 12,

        [EnumDescription("ЗАЯВЛЕНИЕ_О_ВЫБОРЕ_НПФ"), StringValue("ZPF_SELECT_NPF")]
        ZPF_SELECT_NPF = 13,

        /// <summary>
        /// Letter, LetterAttachment and AbonentInformationAttachment have only a StringValue.
        /// IsLetterFile is true for the first two, and ConvertToDocumentType maps each one to the
        /// DocumentType member of the same name.
        /// </summary>
        [StringValue("Letter")]
        Letter = 14,

        [StringValue("LetterAttachment")]
        LetterAttachment = 15,

        [StringValue("AbonentInformationAttachment")]
        AbonentInformationAttachment = 16,

        [EnumDescription("запрос"), StringValue("Request")]
        Request = 17,

        [EnumDescription("КОНВЕРТАЦИЯ")]
        [StringValue("SZV_K")]
        SZV_K = 18,

        /// <summary>
        /// RSV_1 carries two MultipleEnumDescription texts in place of one EnumDescription; RSV_2
        /// and RV_3 below carry four and two.
        /// </summary>
        [MultipleEnumDescription("РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ")]
        [MultipleEnumDescription("РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2012_ГОДА")]
        [StringValue("RSV_1")]
        RSV_1 = 19,

        [EnumDescription("СВЕДЕНИЯ_О_СМЕРТИ"), StringValue("ADV_8")]
        ADV_8 = 20,

        [EnumDescription("ОПИСЬ_СВЕДЕНИЙ_ПЕРЕДАВАЕМЫХ_СТРАХОВАТЕЛЕМ"), StringValue("ADV_6_2")]
        ADV_6_2 = 21,

        [EnumDescription("ВХОДЯЩАЯ_ОПИСЬ_ПО_СТРАХОВЫМ_ВЗНОСАМ"), StringValue("ADV_6_3")]
        ADV_6_3 = 22,

        /// <summary>
        /// SZV_6_1, SZV_6_2 and SPV_1 have no EnumDescription, only a StringValue.
        /// </summary>
        [StringValue("SZV_6_1")]
        SZV_6_1 = 23,

        [StringValue("SZV_6_2")]
        SZV_6_2 = 24,

        [EnumDescription("СВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_ВОЗНАГРАЖДЕНИЙ"), StringValue("SZV_6_3_ADV_6_4")]
        SZV_6_3_ADV_6_4 = 25,

        [StringValue("SPV_1")]
        SPV_1 = 26,

        [MultipleEnumDescription("РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_НЕ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ")]
        [MultipleEnumDescription("РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ГЛАВАМИ_КФХ")]
        [MultipleEnumDescription("РСВ2_2014")]
        [MultipleEnumDescription("РСВ-2")]
        [StringValue("RSV_2")]
        RSV_2 = 27,
        
        /// <summary>
        /// RV_3 counts toward PackageRSV in ConvertToDocumentType, but IsRsv does not accept it.
        /// </summary>
        [MultipleEnumDescription("РАСЧЕТ_ПО_ВЗНОСАМ_НА_ДОПОЛНИТЕЛЬНОЕ_СОЦИАЛЬНОЕ_ОБЕСПЕЧЕНИЕ")]
        [MultipleEnumDescription("РВ-3")]
        [StringValue("RV_3")]
        RV_3 = 28,

        [EnumDescription("СВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_О_СТРАХОВЫХ_ВЗНОСАХ_И_СТРАХОВОМ_СТАЖЕ_ЗЛ")]
        [StringValue("SZV_6_4_ADV_6_5")]
        SZV_6_4_ADV_6_5 = 29,

        [EnumDescription("РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2013_ГОДА")]
        [StringValue("RSV_1_2013")]
        RSV_1_2013 = 30,
        
        [EnumDescription("СВЕДЕНИЯ_О_СТРАХОВОМ_СТАЖЕ_ЗЛ_ДЛЯ_УСТАНОВЛЕНИЯ_ПЕНСИИ")]
        [StringValue("SPV_2")]
        SPV_2 = 31,

        [EnumDescription("РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014")]
        [StringValue("RSV_1_2014")]
        RSV_1_2014 = 32,

        /// <summary>
        /// RSV_1_2014_Part6 and RSV_1_2015_Part6 share one EnumDescription text, so that text alone
        /// cannot tell them apart; their StringValue texts differ.
        /// </summary>
        [EnumDescription("СВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛ")]
        [StringValue("RSV_1_2014_Part6")]
        RSV_1_2014_Part6 = 33,

        [EnumDescription("РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015")]
        [StringValue("RSV_1_2015")]
        RSV_1_2015 = 34,

        [EnumDescription("СВЕДЕНИЯ_О_СУММЕ_ВЫПЛАТ_И_СТРАХОВОМ_СТАЖЕ_ЗЛ")]
        [StringValue("RSV_1_2015_Part6")]
        RSV_1_2015_Part6 = 35,

        /// <summary>
        /// SZV_M and SZV_TD are the only members for which HasMonth is true, and HasYear is true
        /// for both as well.
        /// </summary>
        [EnumDescription("СЗВ-М"), StringValue("SZV_M")]
        SZV_M = 36,
        
        [EnumDescription("СЗВ-СТАЖ"), StringValue("SZV_STAGE")]
        SZV_STAGE = 37,

        [EnumDescription("СЗВ-КОРР"), StringValue("SZV_KOR")]
        SZV_KOR = 38,

        [EnumDescription("СЗВ-ИСХ"), StringValue("SZV_ISH")]
        SZV_ISH = 39,
        
        [EnumDescription("ОДВ-1"), StringValue("ODV_1")]
        ODV_1 = 40,

        /// <summary>
        /// Запрос получателя пенсии о формировании и передаче выплатных документов территориальному органу ПФР 
        /// </summary>
        [EnumDescription("ЗППВ"), StringValue("PreRetirementRequest")]
        PreRetirementRequest = 41,

        /// <summary>
        /// Сведения о способах получения пенсии их получателем через территориальный орган ПФР 
        /// </summary>
        [EnumDescription("СППВ"), StringValue("PreRetirementResponse")]
        PreRetirementResponse = 42,

        /// <summary>
        /// Сведения о трудовой деятельности зарегистрированного лица
        /// </summary>
        [EnumDescription("СЗВ-ТД"), StringValue("SZV-ETD")]
        SZV_TD = 43,

        /// <summary>
        /// From ServerConfirm to SIoRUN the StringValue texts are not the member names, so any
        /// match by StringValue has to use the text exactly as written.
        /// </summary>
        [EnumDescription("Подтверждение_сервера"), StringValue("ServerConfirm")]
        ServerConfirm = 44,

        [EnumDescription("УОД"), StringValue("00UOD")]
        DeliveryNotice = 45,

        [EnumDescription("УОПП"), StringValue("0UOPP")]
        RejectionNotice = 46,

        [EnumDescription("УУОН-ПУ"), StringValue("NTFC_TO_INS")]
        FixErrorNotice = 47,

        [EnumDescription("УППО"), StringValue("UPP")]
        UnifiedVerificationProtocol = 48,

        [EnumDescription("ЗПЭД"), StringValue("0ZPED")]
        ConnectStatement = 49,

        [EnumDescription("УОРР"), StringValue("0UORR")]
        ReviewResult = 50,

        [EnumDescription("ЗОЭД"), StringValue("0ZOED")]
        DisconnectStatement = 51,

        [EnumDescription("УПУП"), StringValue("0UPUP")]
        AuthorityNotification = 52,

        [EnumDescription("УПРУП"), StringValue("UPRUP")]
        CancelAuthorityNotification = 53,

        [EnumDescription("СИоЗП"), StringValue("SIOZP")]
        SIoZP = 54,

        [EnumDescription("СИоВМР"), StringValue("SIOVMR")]
        SIoVMR = 55,

        [EnumDescription("СИоРУН"), StringValue("SIoRUN")]
        SIoRUN = 56,
        /// <summary>
        /// Members 57 to 80 have explicit values but no attributes, and ConvertToDocumentType
        /// throws for every one of them.
        /// </summary>
        RSV1_2_2014 = 57,
        ANCSendStatementForPFR = 58,
        ExchangeProtocol = 59,
        FinBalance = 60,
        FormIVSPRM = 61,
        KONV_R_SZV = 62,
        MSXEvent = 63,
        MSXTransportProtocol = 64,
        OperativeInformationAccruals = 65,
        OperativeInformationCollectionOnWages = 66,
        OperativeInformationIncentivePayments = 67,
        RSV1SD_2014_15 = 68,
        RSV1SD_2014_15_Attach = 69,
        RSV1_2015_Attach = 70,
        RSV2014_SECTION6_1_0_V2016or2017q1 = 71,
        RSV2014_SECTION6_1_a00_0 = 72,
        RSV2014_SECTION6_REG_NUMS_1_0_V2016or2017q1 = 73,
        RSV2014_SECTION6_REG_NUMS_1_a00_0 = 74,
        SZV6_2_Protocol = 75,
        SZV6_4_SUBS_Protocol = 76,
        SZV6_5 = 77,
        SZV6_6 = 78,
        SZV6_7 = 79,
        SZV_KORR_AdvTransProtocol = 80,
        /// <summary>
        /// Values are implicit from here: ArchiveFromPFR is 81, and each following member is one
        /// more, ending with INFF_1151021 at 124. Inserting a member in this run shifts every later
        /// value.
        /// </summary>
        ArchiveFromPFR,
        Corrective,
        CorrectiveSZVMMain,
        EDOConnectStatement,
        Emptiness,
        EmptyMonthForDSV_3,
        EmptyMonthForSZV_M,
        ExchangeOutSZV_TD,
        FLK_PRIBEVIO,
        FPR_PF,
        FPR_PRIBEVIO,
        FioAndSnilsRequest,
        ISXDO,
        NotificationONPV,
        NotificationOfUpdatablePackage,
        OPFR_MAIL_ATTACHMENT,
        OPFR_MAIL_BODY,
        PersonRequestToZENDATRA,
        PodtverzhdenieOPriemeSvedenij,
        PodtverzhdenieVKorzine,
        ProtokolKontrolja,
        RegisterFormatI,
        Reports_Month,
        Reports_Quarter,
        Reports_Semester,
        Reports_Year,
        ResultsProcessingReportDSV_3,
        ResultsProcessingReportSDV_P,
        ResultsProcessingReportSZV_K,
        ResultsProcessingReportSZV_M,
        SZVMFormatNext,
        SZVMMain,
        SZVMSIndexes,
        Sue_7_Confirm,
        Sue_7_Propose_Deny,
        SvedenijaOVyplate_NachalnajaPodacha_CELEVOE,
        SvedenijaOVyplate_NachalnajaPodacha_VHOD,
        SvedenijaOZastrahovannyh_NachalnajaPodacha,
        SvedenijaOZastrahovannyh_PovtornajaPodacha,
        XmlForReportDSV_3,
        XmlForReportSZV_M,
        ZaprosNaOtmenuSvedenijOZastrahovannyh,
        ZppvPreRetirementRequest,
        /// <summary>
        /// Документ с данными формы КНД 1151021, по которому шаг анализа ПФР отбирает обмены.
        /// </summary>
        INFF_1151021
    }
}
