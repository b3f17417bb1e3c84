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

	}
}
