namespace LANBEREL.Tax.DAL.Enums
{
	using System.ServiceModel;

	using LANBEREL.Utility.Reflection;
	using LANBEREL.Resources.Tax;

	/// <summary>
	/// Тип содержимого документа
	/// </summary>
	[FriendlyName(typeof(Text))]
	public enum DocumentContentType {

		/// <summary>
		/// Unknown is value zero, so a field that was never set reads as Unknown rather than as a
		/// real content type. The numbers below are stored and compared as integers, so each
		/// existing member must keep its value; new kinds go after Complaint = 44. Several pairs
		/// mirror one another (GniLog and GniLogResigned, Rcpt and RcptResigned), and code that
		/// matches one usually needs the other too.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// Отчет в формате TXT
		/// </summary>
		DeclarationTxt = 1,

		/// <summary>
		/// Отчет в формате XML
		/// </summary>
		DeclarationXml = 2,

		/// <summary>
		/// Неформализованный документ в формате TXT
		/// </summary>
		NonformalTxt = 3,

		/// <summary>
		/// Неформализованный документ в формате PDF
		/// </summary>
		NonformalBinary = 4,

		/// <summary>
		/// Запрос в формате XML
		/// </summary>
		QueryXml = 5,

		/// <summary>
		/// Извещение о том, что ИФНС получила неформализованное сообщение налогоплательщика
		/// </summary>
		GniMessageConfirm = 6,

		/// <summary>
		/// Извещение о том, что ИФНС получила формализованное сообщение налогоплательщика
		/// </summary>
		GniAnswerConfirm = 7,

		/// <summary>
		/// Квитанция
		/// </summary>
		Rcpt = 8,

		/// <summary>
		/// Квитанция переподписанная налогоплательщиком
		/// </summary>
		RcptResigned = 9,

		/// <summary>
		/// Извещение о том, что отчет принят/не принят налоговой инспекцией
		/// </summary>
		GniConfirm = 10,

		/// <summary>
		/// Протокол отправки
		/// </summary>
		GniLog = 11,

		/// <summary>
		/// Протокол отправки, переподписанный НП
		/// </summary>
		GniLogResigned = 12,

		/// <summary>
		/// Квалификационное заключение
		/// </summary>
		GniQualificationNote = 13,

		/// <summary>
		/// Протокол обработки 2НДФЛ
		/// </summary>
		GniNdfl2Protocol = 14,

		/// <summary>
		/// Реестр принятых справок 2НДФЛ
		/// </summary>
		GniNdfl2Registry = 15,

		/// <summary>
		/// Ответ ИФНС
		/// </summary>
		GniAnswer = 16,

		/// <summary>
		/// Неформализованное сообщение
		/// </summary>
		GniMessage = 17,

		/// <summary>
		/// Вложение в документы ИОН
		/// </summary>
		Attachment = 18,

		/// <summary>
		/// Сообщение об ошибке
		/// </summary>
		Error = 19,

		/// <summary>
		/// Ошибка обработки
		/// </summary>
		ProcessError = 20,

		/// <summary>
		/// Заявление на получение справки 2НДФЛ
		/// </summary>
		Declaration2Ndfl = 21,

		/// <summary>
		/// Опись документов
		/// </summary>
		Description = 22,

		/// <summary>
		/// Доверенность
		/// </summary>
		Procuracy = 23,

		/// <summary>
		/// Извещение о приёме в обработку
		/// </summary>
		SentDateConfirm = 24,

		/// <summary>
		/// Извещение о решении 
		/// </summary>
		AcceptConfirm = 25,

		/// <summary>
		/// Извещение о том, что документ не принят
		/// </summary>
		RejectNote = 26,

		/// <summary>
		/// Извещение о том, что документ принят
		/// </summary>
		AcceptNote = 27,

		/// <summary>
		/// Уведомление о том, что ИФНС требуется уточнение
		/// </summary>
		SpecificationNote = 28,

		/// <summary>
		/// Документ, который не имеет <c>PacketID</c>
		/// </summary>
		InputNote = 29,


		/// <summary>
		/// Письмо
		/// </summary>
		Letter = 30,

		/// <summary>
		/// Сообщение о создании рассылки
		/// </summary>
		Distribution = 31,

		/// <summary>
		/// Групповая рассылка
		/// </summary>
		GroupDistribution = 32,

		/// <summary>
		/// Запрос в формате XML версии 4.х.х
		/// </summary>
		QueryXmlV4 = 33,

		/// <summary>
		/// Извещение об имеющих файлах запросов, требующих ответа
		/// </summary>
		InfoRequest = 34,

		/// <summary>
		/// Извещение о приёме запроса
		/// </summary>
		ReceiptDateConfirm = 35,

		/// <summary>
		/// Сообщение о коллективной рассылке
		/// </summary>
		SosDistribution = 36,

		/// <summary>
		/// Выписка ЕГРЮЛ/ЕГРИП
		/// </summary>
		StatementXml = 37,

		/// <summary>
		/// Документ
		/// </summary>
		Document = 38,

		/// <summary>
		/// Извещение о том, что ИФНС получила сведения об уточнении заявленных сведений
		/// </summary>
		GniValidMess = 39,

		/// <summary>
		/// Мотивированный запрос
		/// </summary>
		GniNoticeOfDiscrepancies = 40,

		/// <summary>
		/// Сообщение о направления приказа или решения об отзыве лицензии
		/// </summary>
		RevocationMessage = 41,

		/// <summary>
		/// Сообщение о направления приказа или решения о постановке на учет
		/// </summary>
		MarkSetMessage = 42,

		/// <summary>
		/// Сообщение о направления приказа или решения о снятии на учет
		/// </summary>
		MarkNotSetMessage = 43,

		/// <summary>
		/// Сообщение об обращения в суд
		/// </summary>
		Complaint = 44,

		A1151001Declaration = 45,

		A1162011Bankruptcy = 46,

		AcceptConf = 47,

		All = 48,

		Answer = 49,

		AnswerForQuery = 50,

		Arepd = 51,

		AssignRequest = 52,

		AttachRequest = 53,

		BooksSelling = 54,

		CadastralDeclaration = 55,

		Clarification = 56,

		ClarificationRequestInfoIFTS = 57,

		ClarificationRequestInfoInventory = 58,

		Confirmation = 59,

		ConfirmationDoc = 60,

		ConfirmationDocDecoded = 61,

		ConfirmationOfTheReceiver = 62,

		ControlMeasuresRequirement = 63,

		DataEnterComplete = 64,

		DecisionRequestForRevision = 65,

		Declaration = 66,

		Declaration2NduProtocol = 67,

		DeclarationAttachment = 68,

		DeclarationForZENDATRA = 69,

		DispatchListNoticeDocument = 70,

		DistributionAnswer = 71,

		DistributionTrueFalseAnswer = 72,

		DocNalNalogPlatOsuUvedPropis = 73,

		DocNalNalogPlatOsuUvedSign = 74,

		DocNalNalogPlatOtm = 75,

		DocRequirementResponse = 76,

		Edited = 77,

		ElectronicMail = 78,

		EmployeeRequestDoc = 79,

		Explanation = 80,

		GroupFlatInventoryDoc = 81,

		GroupInventoryDoc = 82,

		GroupMultItemInventoryDoc = 83,

		IUObrNP = 84,

		IUZapr = 85,

		IncomingAttachment = 86,

		IncomingBroadcast = 87,

		IncomingConvert = 88,

		IncomingConvertInfo = 89,

		IncomingGroupBroadcast = 90,

		IncomingNARequest = 91,

		IncomingNOLetter = 92,

		IncomingNORequest = 93,

		IncomingSOUN = 94,

		InconsistenciesMessage = 95,

		InfSoob = 96,

		InfoInsufficient = 97,

		InformationMessageAboutError = 98,

		InformationNotice = 99,

		InventoryDoc = 100,

		InvoiceCancellationRequest = 101,

		InvoiceCancellationRequestAfter = 102,

		InvoiceDescriptionChange = 103,

		Iop = 104,

		Iov = 105,

		Ivs = 106,

		Journal = 107,

		Kop = 108,

		KvitBriefNoteMessage = 109,

		KvitNoticeOfDocAcceptFromVelratro = 110,

		KvitNoticeOfDocRefusalFromVelratro = 111,

		KvitNoticeOfRefusalOfMarkFromVelratro = 112,

		KvitSendDateConfirm = 113,

		KvitTimeOfReceiptConfirm = 114,

		LetterSOS = 115,

		MessageAboutVerification = 116,

		MessageOnCheck = 117,

		MessageResult = 118,

		MonthlyReport = 119,

		NalogNakladnaya = 120,

		NalogNakladnayaSfer = 121,

		Ndfl2 = 122,

		Ndfl2AcceptProtocolHtml = 123,

		Ndfl2RegistryProcessedDocuments = 124,

		Ndfl6 = 125,

		NdsRegistry = 126,

		Notification = 127,

		NotificationDelivery = 128,

		NotificationMessage = 129,

		NotificationOfConcretization = 130,

		NotificationOfConcretizationRequest = 131,

		NotificationOfRefusal = 132,

		NotificationOutRed = 133,

		NotifyAcquireTaxDeclaration = 134,

		OperatorDistribution = 135,

		Other = 136,

		Packet = 137,

		Pdo = 138,

		PersonalCard = 139,

		Precisation = 140,

		ProtokolInfSoobError = 141,

		PutReceiver = 142,

		QueryData = 143,

		QueryHeader = 144,

		QuitancionAccept = 145,

		RealtyDeclaration = 146,

		Reestr = 147,

		RefusalNotification = 148,

		Registry = 149,

		Reply = 150,

		ReportDeliveryNoticeProtocol = 151,

		ReportingAttachmentPart = 152,

		Request4Attach = 153,

		RequestDoc = 154,

		RequestDoc32 = 155,

		RequestForAnnul = 156,

		RequestForCertificatesReceived = 157,

		Requirement = 158,

		RequirementDoc1184002 = 159,

		RequirementNC = 160,

		RequirementRejection = 161,

		ResponseOnRequest = 162,

		RevokeStatement = 163,

		SSOUPO_Ack_KvitOtpr = 164,

		SSOUPO_Transmit_Protocol = 165,

		SignDocByFSE = 166,

		Statement = 167,

		StatusInfo = 168,

		/// <summary>
		/// Отчет, загруженный групповым импортом: тот же отчет в формате XML
		/// </summary>
		Tax = DeclarationXml,

		TaxReportRecodeErrorProtocol = 170,

		TaxReportSuspendRequest = 171,

		TaxReportSuspendRequestRejection = 172,

		TaxRequirement = 173,

		TicketError = 174,

		Transport = 175,

		TtnInoOlOD = 176,

		UnmatchedMessage = 177,

		UpdateDocument = 178,

		UpdateReceiver = 179,

		UsnNotice = 180,

		WaitAttribRai = 181,

		WaitLetterTicket = 182,

		WaitTicketRai = 183,

		XmlConsolidatedGroup = 184,

		XmlConsolidatedGroupUpdate = 185,

		XmlDeclarationAttachment = 186,

		XmlExceptionResult = 187,

		XmlGroup = 188,

		XmlGroupDistribution = 189,

		XmlGroupDistributionUpdate = 190,

		XmlTextDocument = 191,

		ZENDATRACancellationCertificate = 192,

		ZENDATRAFormalizedNotification = 193,

		ZENDATRAReport = 194,

		ИзвещениеОДоступности = 195,

		ИзвещениеОНеобходимостиУплаты = 196,

		ИзвещениеОНепрохожденииКонтроля = 197,

		ИзвещениеОПриеме = 198,

		СообщениеОВыставлениеСчета = 199,

		СообщениеОПодтверждении = 200,

		СообщениеОбОтзывеЗаявления = 201,

		ФайлПодтвержденияАдресаЮЛ = 202

	}
}
