using System;
using System.Xml.Serialization;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pribevio.Repository.Enums
{
	/// <summary>   
	/// Типы форм и реестров ФСС РФ.
	/// </summary>
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavomex.ru/Schema/pribevio/configuration")]
	public enum FormType
	{
		/// <remarks/>
		[StringValue("Расчёт форма-4 ФСС РФ")]
		Pribevio4,
		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("Pribevio4-a")]
		[StringValue("Отчет (расчет), представляемый лицами, добровольно вступившими в правоотношения по обязательному социальному страхованию на случай временной нетрудоспособности и в связи с материнством")]
		Pribevio4a,
		/// <remarks/>
		[StringValue("Реестр сведений, необходимых для назначения и выплаты единовременного пособия при рождении ребенка")]
		ReestrBirthOfChild,
		/// <remarks/>
		[StringValue("Реестр сведений, необходимых для назначения и выплаты ежемесячного пособия по уходу за ребенком")]
		ReestrCareOfChild,
		/// <remarks/>
		[StringValue("Реестр сведений, необходимых для назначения и выплаты пособий по временной нетрудоспособности")]
		ReestrTemporaryDisability,
		/// <remarks/>
		[StringValue("Электронный лист нетрудоспособности")]
		ELN,
		/// <remarks/>
		[StringValue("Реестр сведений, необходимых для назначения и выплаты пособий по беременности и родам")]
		ReestrPregnancyAndChildbirth,
		/// <remarks/>
		[StringValue("Реестр сведений, необходимых для назначения и выплаты единовременного пособия женщинам, вставшим на учет в медицинских учреждениях в ранние сроки беременности")]
		ReestrEarlyPregnancy,
		/// <remarks/>
		[StringValue("Реестр сведений, необходимых для назначения и выплаты пособий по временной нетрудоспособности")]
		ReestrProfTrauma,
		/// <remarks/>
		[StringValue("Подтверждение ОВЭД")]
		POVED,
		/// <remarks/>
		[StringValue("Реестр сведений о получателях специальных социальных выплат")]
		IncentivePayments,
		/// <remarks/>
		[StringValue("Извещение ПВСО")]
		PvsoNotice,
		/// <remarks/>
		[StringValue("Реестр сведений, необходимых для назначения и выплаты пособий по погребению")]
		ReestrPosobPoPogr,
		/// <remarks/>
		[StringValue("Реестр сведений, необходимых для назначения и выплаты доп. 4 дней")]
		ReestrDopOp4Day,
		/// <remarks/>
		[StringValue("Сведения о застрахованном лице")]
		InsuredPerson,
		/// <remarks/>
		[StringValue("Информация о несоответствии сведений о застрахованном лице")]
		MismatchInfo,
		/// <remarks/>
		[StringValue("Запрос на проверку, подтверждение, корректировку сведений проактивной выплаты страхового обеспечения")]
		ConfirmationRequest,
		/// <remarks/>
		[StringValue("Уведомление о статусе  выплаты пособия")]
		PaymentStatusNotice,
		/// <remarks/>
		[StringValue("Уведомление об изменении ЭЛН")]
		ChangeElnNotice,
		/// <remarks/>
		[StringValue("Результат регистрации сведений о застрахованном лице")]
		InsuredPersonResponse,
		/// <remarks/>
		[StringValue("Информация о жизненных событиях")]
		EventLife,
		/// <remarks/>
		[StringValue("Результат обработки информации о жизненных событиях")]
		EventLifeResult,
		/// <remarks/>
		[StringValue("Ответ на запрос проверки, подтверждения, корректировки сведений проактивной выплаты страхового обеспечения")]
		ApproveSocialAssist,
		/// <remarks/>
		[StringValue("Результат обработки ответа на запрос проверки, подтверждения, корректировки сведений проактивной выплаты страхового обеспечения")]
		ApproveSocialAssistResult,
		/// <remarks/>
		[StringValue("запрос статуса выплаты пособия по временной нетрудоспособности и материнству")]
		PaymentStatusRequest,
		/// <remarks/>
		[StringValue("статус выплаты пособия по временной нетрудоспособности и материнству")]
		PaymentStatusResponse,
		/// <remarks/>
		[StringValue("Уведомление о прекращении отпуска по уходу за ребенком до полутора лет")]
		NoticeTerminationRequest,
		/// <remarks/>
		[StringValue("Результат обработки уведомления о прекращении отпуска по уходу за ребенком до полутора лет")]
		NoticeTerminationResponse,
		// Реестры обмена (код DOC_TYPE реестра 1-8)
		/// <remarks/>
		[StringValue("Реестр ПФР для ФСС")]
		PfrToPRIBEVIO,
		/// <remarks/>
		[StringValue("Реестр ФСС для ПФР")]
		PRIBEVIOToPfr,
		/// <remarks/>
		[StringValue("Реестр ФСС для СЗВ")]
		PribevioToSzv,
		/// <remarks/>
		[StringValue("Реестр для ИИФ")]
		ForIif,
		/// <remarks/>
		[StringValue("Реестр от ИИФ")]
		FromIif,
		/// <remarks/>
		[StringValue("Реестр СЗВ для ФСС")]
		SZVToPRIBEVIO,
		/// <remarks/>
		[StringValue("Реестр СЗВ для ПФР")]
		SzvToPfr,
		/// <remarks/>
		[StringValue("Реестр ФСС для ЕДВ")]
		PribevioToEdv,

		Amend,
		AmendInitializing,
		FormClarificationExplanation,
		FormClarificationRequest,
		FormProactiveCancellation,
		FormProactivePayout,
		FormProactiveRejectedPaymentOrder,
		Individual,
		Initial,
		Initializing,
		Payment,
		Form4_7_6,
		Form4_11_1_1,
		Form4_11_1_2,
		Form4_11_1_3,
		Form4_11_8,
		Form4_11_13,
		Reg_Rson_Osago,
		Reg_Rson_21_July,
		Reg_Rson_Kapremont,
		Reg_Rson_Usinvalid_2017,
		Reg_Rson_HiMak,
		Reg_Rson_Novoe_Nachisl_Mina,
		FormProactiveDocs,
		IFNS0206003,
		IFNS3101902,
		PRIBEVIO_000013,
		Title,
		TiTitle,
	}

	/// <summary>   
	/// Узлы древовидной структуры для ФСС.
	/// </summary>
	public enum NavigationTreeNodes
	{
		/// <summary>
		/// Узел ФСС.
		/// </summary>
		[StringValue("")]
		[EnumDescription("ФСС")]
		None = 1 << 0,
		/// <summary>
		/// Принятые.
		/// </summary>
		[StringValue("Принято")]
		[EnumDescription("Принятая")]
		AcceptedNode = 1 << 1,
		/// <summary>
		/// Отвергнутые.
		/// </summary>
		[StringValue("Отвергнуто")]
		[EnumDescription("Отвергнутая")]
		RejectedNode = 1 << 2,
		/// <summary>
		/// Процессинг.
		/// </summary>
		[StringValue("В процессе")]
		[EnumDescription("В процессе")]
		ProcessingNode = 1 << 3,
		/// <summary>
		/// Черновики.
		/// </summary>
		[StringValue("Черновики")]
		[EnumDescription("Черновики")]
		DirtyNode = 1 << 4,
		/// <summary>
		/// Ошибки.
		/// </summary>
		[StringValue("Ошибки")]
		[EnumDescription("Ошибки")]
		ErrorNode = 1 << 5,
		/// <summary>
		/// Необработанные.
		/// </summary>
		[StringValue("Необработанные")]
		[EnumDescription("Необработанные")]
		NotProcessedNode = 1 << 6,
		/// <summary>
		/// Сообщения.
		/// </summary>
		[StringValue("Извещения")]
		[EnumDescription("Извещения")]
		NoticeNode = 1 << 7,
		/// <summary>
		/// Любой узел, относящийся к ФСС.
		/// </summary>
		[EnumDescription("ФСС")]
		AllNodes = AcceptedNode | RejectedNode | ProcessingNode | NotProcessedNode | ErrorNode | DirtyNode | NoticeNode,
		/// <summary>
		/// Узлы, относящиеся к отчетности.
		/// </summary>
		[EnumDescription("Отчетность")]
		ExchangeNodes = AcceptedNode | RejectedNode | ProcessingNode,

		[EnumDescription("Мои организации")]
		MyOrganizations = 1 << 8,

		[EnumDescription("Отправки")]
		InSendings = 1 << 9
	}

	/// <summary>
	/// Доступные колонки для ФСС.
	/// </summary>
	public enum PribevioColumns : int
	{
		#region Страница

		/// <summary>
		/// Филиал.
		/// </summary>
		[StringValue("Department")]
		Department = 0x1,
		/// <summary>
		/// Регистрационный номер.
		/// </summary>
		[StringValue("RouteRegNumber")]
		RouteRegNumber = 0x2,
		/// <summary>
		/// Филиал (регион).
		/// </summary>
		[StringValue("Region")]
		Region = 0x3,
		/// <summary>
		/// Тип документа.
		/// </summary> 
		[StringValue("DocName")]
		DocName = 0x4,
		/// <summary>
		/// Отчетный период.
		/// </summary>
		[StringValue("ReportingPeriod")]
		ReportingPeriod = 0x5,
		/// <summary>
		/// Отчетный год.
		/// </summary>
		[StringValue("ReportingYear")]
		ReportingYear = 0x6,
		/// <summary>
		/// Дата поступления сведений.
		/// </summary>
		[StringValue("Date")]
		Date = 0x7,
		/// <summary>
		/// Состояние транзакции.
		/// </summary>
		[StringValue("State")]
		State = 0x8,
		/// <summary>
		/// Идентификатор пользователя, создавшего трансмортный пакет.
		/// </summary>
		[StringValue("UserLogin")]
		UserLogin = 0x9,
		/// <summary>
		/// Фамилия, имя, отчество.
		/// </summary>
		[StringValue("ReceivedElnFIO")]
		ReceivedElnFIO = 0xA,
		/// <summary>
		/// СНИЛС.
		/// </summary>
		[StringValue("ReceivedElnSNILS")]
		ReceivedElnSNILS = 0xB,
		/// <summary>
		/// Номер.
		/// </summary>
		[StringValue("ReceivedElnNumber")]
		ReceivedElnNumber = 0xC,
		/// <summary>
		/// Дата выставления.
		/// </summary>
		[StringValue("ReceivedElnIssueDate")]
		ReceivedElnIssueDate = 0xD,
		/// <summary>
		/// Период.
		/// </summary>
		[StringValue("ReceivedElnPeriod")]
		ReceivedElnPeriod = 0xF,
		/// <summary>
		/// Оплачиваемые дни.
		/// </summary>
		[StringValue("ReceivedElnDayNumber")]
		ReceivedElnDayNumber = 0x10,
		/// <summary>
		/// Состояние.
		/// </summary>
		[StringValue("ReceivedElnState")]
		ReceivedElnState = 0x11,
		/// <summary>
		/// Учреждение здравоохранения.
		/// </summary>
		[StringValue("ReceivedElnCompany")]
		ReceivedElnCompany = 0x12,
		/// <summary>
		/// Тип транзакции.
		/// </summary>
		[StringValue("TransactionType")]
		TransactionType = 0x13,
		/// <summary>
		/// Состояние транзакции.
		/// </summary>
		[StringValue("TransactionState")]
		TransactionState = 0x14,
		/// <summary>
		/// Дата поступления на сервер обмена.
		/// </summary>
		[StringValue("TransactionDate")]
		TransactionDate = 0x15,
		/// <summary>
		/// Имя файла.
		/// </summary>
		[StringValue("FileName")]
		FileName = 0x16,
		/// <summary>
		/// Наименование транзакционного пакета пакета транзакционных пакетов.
		/// </summary>
		[StringValue("TransactionSender")]
		TransactionSender = 0x17,
		#endregion
	}
}
