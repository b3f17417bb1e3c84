namespace LANBEREL.Tax.DAL.Enums
{
	using System;
	using System.ServiceModel;

	using LANBEREL.Resources.Tax;
	using LANBEREL.Utility.Reflection;

	/// <summary>
	/// Содержит коды Декларация/Код документа, Опись вложений
	/// </summary>
	/// <remarks>
	/// Коды Декларации/Кодов документов можно найти
	/// http://www.nalog.ru/rn77/program/section_1/2172737
	/// </remarks>
	[FriendlyName(typeof(Text))]
	[Serializable]
	public enum InventoryDocumentCodes {

		/// <summary>
		/// Информация, предоставляемая юридическими лицами из хлопчатника и риса
		/// </summary>
		[StringValue(@"0924")]
		[EnumDescription(@"1115101")]
		Code_0924,

		/// <summary>
		/// Список контролируемых сведений, поступающих по телекоммуникационным каналам связи
		/// </summary>
		[StringValue(@"0925")]
		[EnumDescription(@"1115102")]
		Code_0925,

		/// <summary>
		/// Сведения о движении денежных средств по банковским счетам физических лиц
		/// </summary>
		[StringValue(@"0926")]
		[EnumDescription(@"1115103")]
		Code_0926,

		/// <summary>
		/// Перечень отчётности, предоставляемые юридическими и физическими лицами в электронном виде, форматов и порядок их представления в налоговые органы
		/// </summary>
		[StringValue(@"1004")]
		[EnumDescription(@"1115104")]
		Code_1004,

		/// <summary>
		/// Сведения для направления требования о представлении информации
		/// </summary>
		[StringValue(@"1665")]
		Code_1665,

		/// <summary>
		/// Сведения, отражаемые в расчёте суммы налога, удержанного налоговым агентом
		/// </summary>
		[StringValue(@"2181")]
		[EnumDescription(@"1175006")]
		Code_2181,

		/// <summary>
		/// Уведомление
		/// </summary>
		[StringValue(@"2215")]
		Code_2215,

		/// <summary>
		/// Сообщение об утере или краже сертификата ключа подписи
		/// </summary>
		[StringValue(@"2216")]
		Code_2216,

		/// <summary>
		/// Сведения для направления требования о представлении информации
		/// </summary>
		[StringValue(@"2330")]
		Code_2330,

		/// <summary>
		/// Сообщение профессионального участника рынка ценных бумаг
		/// </summary>
		[StringValue(@"2232")]
		[EnumDescription(@"1115105")]
		Code_2232,

		/// <summary>
		/// Ответ на запрос от профессионального участника рынка ценных бумаг
		/// </summary>
		[StringValue(@"2233")]
		[EnumDescription(@"1115106")]
		Code_2233,

		/// <summary>
		/// Сообщение об учтённых символах в адресе, отличных от букв русского алфавита
		/// </summary>
		[StringValue(@"2234")]
		[EnumDescription(@"1175004")]
		Code_2234,

		/// <summary>
		/// Сведения, подтверждающие право на получение налогового вычета от сумм, затраченных на приобретение ваучеров на покупку зарубежного автомобиля
		/// </summary>
		[StringValue(@"2745")]
		Code_2745,

		/// <summary>
		/// Сведения, подтверждающие право на получение налогового вычета от сумм, затраченных на обучение
		/// </summary>
		[StringValue(@"2766")]
		Code_2766,

		/// <summary>
		/// Список контролируемых сведений, поступающих по телекоммуникационным каналам связи
		/// </summary>
		[StringValue(@"2772")]
		[EnumDescription(@"1115108")]
		Code_2772,

		/// <summary>
		/// Сведения о совершённых сделках, подлежащих контролю
		/// </summary>
		[StringValue(@"2799")]
		Code_2799,

		/// <summary>
		/// Заявление категории налогоплательщиков, имеющих право на применение упрощённой системы налогообложения
		/// </summary>
		[StringValue(@"8888")]
		[EnumDescription(@"1160200")]
		Code_8888,

		/// <summary>
		/// Декларация по ГСМ. Одиночный клапан.
		/// </summary>
		[StringValue(@"2937")]
		[EnumDescription(@"1175010")]
		Code_2937,

		/// <summary>
		/// Декларация по ГСМ. Одиночный клапан временная
		/// </summary>
		[StringValue(@"2939")]
		[EnumDescription(@"1175012")]
		Code_2939,

		/// <summary>
		/// Список контролируемых сведений, поступающих по телекоммуникационным каналам связи об электронных счетах-фактурах участника проверки 
		/// </summary>
		[StringValue(@"2941")]
		[EnumDescription(@"1115125")]
		Code_2941,

		/// <summary>
		/// Список контролируемых сведений, поступающих по телекоммуникационным каналам связи об электронных счетах-фактурах по операциям с контрагентом 
		/// </summary>
		[StringValue(@"2943")]
		[EnumDescription(@"1115127")]
		Code_2943,

		/// <summary>
		/// Документ «Сопроводительное письмо» (X16)
		/// </summary>
		[StringValue(@"9998")]
		Code_9998,

		/// <summary>
		/// Code_OtherKnd has a non-numeric StringValue, so code that parses StringValue as a form
		/// number must handle it separately. It has no explicit value, so it follows Code_9998 in
		/// declaration order. Inserting or removing a member above it shifts its number and the
		/// numbers of every implicit member after it, down to Code_0150.
		/// </summary>
		[StringValue(@"OtherKnd")]
		Code_OtherKnd,

		/// <summary>
		/// Разные недекабрьские отчеты
		/// </summary>
		[StringValue(@"0010")]
		Code_0010,

		/// <summary>
		/// Информация о налоговых вычетах и суммах предстртвления к вычету
		/// </summary>
		[StringValue(@"0020")]
		Code_0020,

		/// <summary>
		/// Отчёт о посреднической деятельности
		/// </summary>
		[StringValue(@"0030")]
		Code_0030,

		/// <summary>
		/// Отчёт посредника о своих расходах
		/// </summary>
		[StringValue(@"0040")]
		Code_0040,

		/// <summary>
		/// Бухгалтерская отчётность
		/// </summary>
		[StringValue(@"0050")]
		Code_0050,

		/// <summary>
		/// Документ «Подтверждение посреднических расходов»
		/// </summary>
		[StringValue(@"0060")]
		Code_0060,

		/// <summary>
		/// Code_0070 through Code_0110 carry only a StringValue and no EnumDescription, so a lookup
		/// of their KND code through EnumDescription finds nothing for them. Their integer values
		/// come from position, counting on from Code_0060.
		/// </summary>
		[StringValue(@"0070")]
		Code_0070,

		[StringValue(@"0080")]
		Code_0080,

		[StringValue(@"0090")]
		Code_0090,

		[StringValue(@"0100")]
		Code_0100,

		/// <summary>
		/// Code_0170 below is pinned to 39 explicitly, and the members after it count up from there
		/// (Code_0180 = 40 and so on). If members are added before it, the implicit numbering can
		/// reach 39 and give two names one value, so the explicit value must be checked against the
		/// count above it.
		/// </summary>
		[StringValue(@"0110")]
		Code_0110,

		/// <summary>
		/// Документ «Заявка на возмещение по НДС»
		/// </summary>
		[StringValue(@"0120")]
		Code_0120,

		/// <summary>
		/// Документ «Отказы юридического лица (индивидуального предпринимателя) от получения информации о выявляемых налоговыми органами ошибках в представляемых документах»
		/// </summary>
		[StringValue(@"0130")]
		Code_0130,

		/// <summary>
		/// Документ «Отказы плательщиков от получения выставляемых налоговыми органами требований об уплате недоимки»
		/// </summary>
		[StringValue(@"0140")]
		Code_0140,

		/// <summary>
		/// Документ «Отказы юридических или физических лиц от получения сообщений»
		/// </summary>
		[StringValue(@"0150")]
		Code_0150,

		/// <summary>
		/// Документ «Подтверждение приёма-передачи»
		/// </summary>
		[StringValue(@"0170")]
		Code_0170 = 39,

		/// <summary>
		/// Документ «Сведения об операциях с ценными бумагами (входящие)»
		/// </summary>
		[StringValue(@"0180")]
		Code_0180,

		/// <summary>
		/// Документ «Сведения о ценных бумагах, хранящихся на лицевом счете (исходящие)»
		/// </summary>
		[StringValue(@"0190")]
		Code_0190,

		/// <summary>
		/// Документ «Информация, подтверждающая юридический адрес»
		/// </summary>
		[StringValue(@"0200")]
		Code_0200,

		/// <summary>
		/// Документ «Направление в суд»
		/// </summary>
		[StringValue(@"0210")]
		Code_0210,

		/// <summary>
		/// Документ «Список контролируемых сведений, поступающих по телекоммуникационным каналам связи»
		/// </summary>
		[StringValue(@"0220")]
		Code_0220,

		/// <summary>
		/// Документ «Бухгалтерский баланс и отчет о прибылях и убытках банка»
		/// </summary>
		[StringValue(@"0230")]
		Code_0230,

		/// <summary>
		/// Code_9998_1 repeats StringValue 9998 already used by Code_9998 but has a different
		/// integer value. A reverse lookup from the string "9998" can therefore return either
		/// member, and only Code_9998 is named in the DocScan attachment rules. Both entries must
		/// keep their current positions.
		/// </summary>
		[StringValue(@"0240")]
		Code_0240,

		/// <summary>
		/// Документ «Сопроводительное письмо» (X16)
		/// </summary>
		[StringValue(@"9998")]
		Code_9998_1,

		/// <summary>
		/// Документ «Представление, предусмотренное частью первой статьи 26.24, статьями 26.28, 26.30, 26.31 Федерального закона от 25 февраля 1999 года № 39-ФЗ «О рынке ценных бумаг» (Для ПРЦБ)»
		/// </summary>
		[StringValue(@"9999")]
		Code_9999,

		/// <summary>
		/// Вложение, добавленное к описи (не код формы: StringValue не числовой, как у Code_OtherKnd)
		/// </summary>
		[StringValue(@"Attachment")]
		Attachment,

		/// <summary>
		/// Действующая опись документа: пока она есть, новую опись не создают (StringValue не числовой)
		/// </summary>
		[StringValue(@"Actual")]
		Actual,
	}

}
