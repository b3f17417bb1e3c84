using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Draveno.Cyrovel.Velbevo.DalmeVia;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types;
using Draveno.Cyrovel.Velbevo.Reports.Formatters;
using Draveno.Cyrovel.Velbevo.Reports.Reports;
using Draveno.Cyrovel.Velbevo.Reports.Reports.Exchange;
using Draveno.Cyrovel.Velbevo.Reports.Templates;
using Draveno.Cyrovel.Velbevo.Reports.Validation.Reports;

namespace Draveno.Cyrovel.Velbevo.Reports
{
	#region Отчёт
	/// <summary>
	/// Объект, отвечающий за создание, валидацию, сохранение и загрузку объекта. Также обеспечивает доступ к содержимому отчёта.
	/// </summary>
	/// <remarks>
	/// Схема XML для объекта:
	/// <code>
	/// <![CDATA[
	/// <report code="..">
	///     <title>
	///         <field id="titleItemName">Value</field>
	///     </title>
	///     <section id="1">
	///         <row code="1">
	///             <col code="1">Value</col>
	///         </row>
	///         <row code="2">
	///             <col code="1">Value</col>
	///         </row>
	///     </section>
	/// </report>
	/// ]]>
	/// </code>
	/// Адреса устанавливаются следующим образом:
	/// <list type="bullet">
	/// <item><description>Для обычного заголовка: <c>fieldid</c></description></item>
	/// <item><description>Для строки: <c>[1][1][*]</c></description></item>
	/// <item><description>Для вариативной строки: <c>[1][1][*][][12]</c></description></item>
	/// <item><description>Для ячейки в строке: <c>[1][1][1]</c></description></item>
	/// <item><description>Для ячейки в вариативной строке: <c>[1][1][1][][12]</c></description></item>
	/// </list>
	/// </remarks>
	/// <example>
	/// Пример работы с загрузкой отчёта приведён ниже.
	/// <code>
	/// public void LoadFromFileExample()
	/// {
	///	WsrReport report = null;
	///	try
	///	{
	///	     report = WsrReport.LoadFromFile(file, template, true);
	///	}
	///	catch (Exception ex)
	///	{
	///		// Обработчик ошибки открытия файла
	///	}
	/// }
	/// </code>
	/// </example>
	public class WsrReport : IExternalRuntime
	{
		#region Константы
		#region Константы XML-а отчёта
		/// <summary>Имя элемента с данными отчёта.</summary>
		private const string _XML_ELEMENT_NAME = "report";
		/// <summary>Имя аттрибута с кодом отчёта.</summary>
		private const string _codeAttrib = "code";
		/// <summary>Имя аттрибута с idf отчёта.</summary>
		private const string _idfAttrib = "form";
		/// <summary>Имя аттрибута с шифром отчёта.</summary>
		private const string _shifrAttrib = "shifr";
		/// <summary>Имя аттрибута с кодом года отчётного периода.</summary>
		private const string _yearAttrib = "year";
		/// <summary>Имя аттрибута с кодом отчётного периода <b>в формате Statek</b> или закодированный код отчётного периода.</summary>
		private const string _periodAttrib = "period";
		/// <summary>Имя атрибута с версией шаблона.</summary>
		private const string _versionAttrib = "version";
		/// <summary>Имя аттрибута с кодом версии формата файла отчёта.</summary>
		private const string _formatVersionAttrib = "format-version";
		#endregion

		#region Константы адресации отчёта
		/// <summary>Имя группы с идентификатором поля в адресе объекта.</summary>
		private const string _REG_ADDRESS_FIELDID = "fieldid";
		/// <summary>Имя группы с кодом раздела в адресе объекта.</summary>
		private const string _REG_ADDRESS_SECTIONCODE = "sectioncode";
		/// <summary>Имя группы с кодом строки в адресе объекта.</summary>
		private const string _REG_ADDRESS_ROWCODE = "rowcode";
		/// <summary>Имя группы с кодом колонки в адресе объекта.</summary>
		private const string _REG_ADDRESS_COLUMNCODE = "columncode";
		/// <summary>Имя группы с номером записи множественной строки в адресе объекта.</summary>
		private const string _REG_ADDRESS_ROWSEQNO = "rowseqno";
		#endregion

		#region Константы регулярных выражений
		/// <summary>Регулярное выражение для титульного имени.</summary>
		private const string _RES_ADDRESS_TITLE_ITEM = @"^(?<" + _REG_ADDRESS_FIELDID + @">[A-Za-z0-9_]*)$";
		/// <summary>Регулярное выражение для "самой обычной" строки.</summary>
		private const string _RES_ADDRESS_ROW = @"^\[(?<" + _REG_ADDRESS_SECTIONCODE + @">[0-9]+)\]\[(?<" + _REG_ADDRESS_ROWCODE + @">[0-9]+)\]\[\*\]$";
		/// <summary>Регулярное выражение для множественной строки по номеру записи.</summary>
		private const string _RES_ADDRESS_MILTIROW_BY_SEQ_NO = @"^\[(?<" + _REG_ADDRESS_SECTIONCODE + @">[0-9]+)\]\[(?<" + _REG_ADDRESS_ROWCODE + @">[0-9]+)\]\[\*\]\[\]\[(?<" + _REG_ADDRESS_ROWSEQNO + @">[0-9]+)\]$";
		/// <summary>Регулярное выражение для "самой обычной" колонки.</summary>
		private const string _RES_ADDRESS_COL = @"^\[(?<" + _REG_ADDRESS_SECTIONCODE + @">[0-9]+)\]\[(?<" + _REG_ADDRESS_ROWCODE + @">[0-9]+)\]\[(?<" + _REG_ADDRESS_COLUMNCODE + @">[^\]]+)\]$";
		/// <summary>Регулярное выражение для колонки множественной строки по номеру записи.</summary>
		private const string _RES_ADDRESS_MULTICOL_BY_SEQ_NO = @"^\[(?<" + _REG_ADDRESS_SECTIONCODE + @">[0-9]+)\]\[(?<" + _REG_ADDRESS_ROWCODE + @">[0-9]+)\]\[(?<" + _REG_ADDRESS_COLUMNCODE + @">[^\]]+)\]\[\]\[(?<" + _REG_ADDRESS_ROWSEQNO + @">[0-9]+)\]$";
		#endregion
		#endregion

		#region Поля

		#region Поля отчёта
		/// <summary>Шаблон, к которому относится данный отчёт.</summary>
		private readonly WsrtTemplate _template;

		/// <summary>Код шаблона в формате Statek.</summary>
		private long _code;
		/// <summary>ID документа в формате Statek.</summary>
		private int _idf;
		/// <summary>Шифр документа в формате Statek.</summary>
		private string _shifr;

		/// <summary>Год, за который подается данный отчет.</summary>
		private int _year;
		/// <summary>Код периодичности шаблона отчета.</summary>
		private WsrtPeriodType? _periodType;
		/// <summary>Номер код периода, за который подается данный отчет, в закодированном виде.</summary>
		private int _periodNumber;
		/// <summary>Номер периода, за который подается данный отчет, <b>в формате Статэк</b>.</summary>
		private string _statekPeriodNumber;
		/// <summary>Код отчётного периода <b>как он был указан при загрузке отчёта</b>.</summary>
		private readonly int _rawPeriod;
		/// <summary>Версия шаблона.</summary>
		private string _version;

		private readonly WsrTitleItemList _titleItems;
		private readonly WsrSectionList _sections;
		#endregion
		#endregion

		#region Открытые члены
		#region Статические методы
		/// <summary>Загружает объект из указанного файла.</summary>
		/// <param name="filename">Имя файла.</param>
		/// <param name="template">Шаблон объекта.</param>
		/// <param name="checkPeriod">Признак необходимости проверки кодов периодов при загрузке объекта (ошибки которой игнорируются при значении <c>false</c>).</param>
		/// <returns>Загруженный объект.</returns>
		public static WsrReport LoadFromFile(string filename, WsrtTemplate template, bool checkPeriod)
		{
			// The reader is disposed after the constructor has consumed the whole document. The
			// report keeps no reference to it.
			using (XmlReader rdr = XmlReader.Create(filename))
				return new WsrReport(rdr, template, checkPeriod);
		}
		/// <summary>Загружает объект из указанного потока.</summary>
		/// <param name="stream">Поток, из которого загружается объект.</param>
		/// <param name="template">Шаблон объекта.</param>
		/// <param name="checkPeriod">Признак необходимости проверки кодов периодов при загрузке объекта (ошибки которой игнорируются при значении <c>false</c>).</param>
		/// <param name="ignoreStructureErrors">Игнорирование ошибки структуры отчёта</param>
		/// <returns>Загруженный объект.</returns>
		public static WsrReport LoadFromStream(Stream stream, WsrtTemplate template, bool checkPeriod, bool ignoreStructureErrors = false)
		{
			using (var rdr = XmlReader.Create(stream))
				return new WsrReport(rdr, template, checkPeriod, ignoreStructureErrors);
		}
		/// <summary>Загружает объект из переданных байтов.</summary>
		/// <param name="bytes">Байты, содержащие в себе сериализованный объект.</param>
		/// <param name="template">Шаблон объекта.</param>
		/// <param name="checkPeriod">Признак необходимости проверки кодов периодов при загрузке объекта (ошибки которой игнорируются при значении <c>false</c>).</param>
		/// <param name="ignoreStructureErrors">Игнорирование ошибки структуры отчёта</param>
		/// <returns>Загруженный объект.</returns>
		public static WsrReport LoadFromBytes(byte[] bytes, WsrtTemplate template, bool checkPeriod, bool ignoreStructureErrors = false)
		{
			if (bytes != null && bytes.Length > 0)
			{
				try
				{
					using (Stream stream = new MemoryStream(bytes))
						return LoadFromStream(stream, template, checkPeriod, ignoreStructureErrors);
				}
				catch (XmlException)
				{
					// Only an XmlException triggers one retry, after illegal characters are
					// stripped. A second failure propagates. Null or empty input returns null
					// without reading.
					bytes = IllegalSymbolCleaner.ClearIllegalSymbolFromBytes(bytes);
					using (Stream stream = new MemoryStream(bytes))
						return LoadFromStream(stream, template, checkPeriod, ignoreStructureErrors);
				}
			}

			return null;
		}

		/// <summary>
		/// Проверяет корректность кода периода.
		/// </summary>
		/// <param name="rawPeriod">Код периода, как он задаётся в отчёте.</param>
		/// <returns>
		/// <c>true</c> если код свойтствует одному из двух представлений (YMM или YYMM), иначе <c>false</c></returns>
		/// <remarks>
		/// Таже метода не гарантирует того, что короткий код периода (YYMM или YY2mm) <i>семантически</i> верен, то есть:
		/// <list type="bullet">
		/// <item>
		/// Для ежегодных отчётов 12я часть кода Y2mm не важна (может быть любой).
		/// </item>
		/// <item>
		/// Не может быть такого периода как 9103, 0248 (YYMM ежемесячный код периода) или 9145, 1234 (YY2mm ежеквартальный код периода).
		/// В таких случаях данный метод возвращает true, хотя коды не валидны.
		/// Для полноценной валидации кодов периода используйте свойства и методы <see cref="WsrtTemplate"/> 
		/// </item>
		/// </list>
		/// </remarks>
		public static bool IsValidPeriod(int rawPeriod)
		{
			// The code is read as TTNN: TT is the period type, NN is the period number. Values
			// outside 100..9999 cannot hold both parts. For example, 402 gives type 4 and number
			// 2.
			if (rawPeriod < 100 || rawPeriod > 9999)
				return false;

			int periodNumber = rawPeriod % 100;
			int periodTypeNumber = (rawPeriod - periodNumber) / 100;

			// The number must be at least 1 and no larger than the type value. It has to fit
			// inside the periodicity, so 405 is rejected because 5 > 4.
			if (periodNumber <= 0 || periodTypeNumber < periodNumber)
				return false;

			return Enum.IsDefined(typeof(WsrtPeriodType), periodTypeNumber);
		}

		/// <summary>
		/// Проверяет корректность года.
		/// </summary>
		/// <param name="year">Год</param>
		/// <returns>
		/// <c>true</c> если год задан корректно, иначе <c>false</c></returns>
		public static bool IsValidYear(int year)
		{
			return year > 0 && year <= 9999;
		}
		#endregion

		#region Члены интерфейса IExternalRuntime
		#region Внешние свойства для записи результатов проверки
		/// <summary>Отчёт прошлого периода.</summary>
		public WsrReport PreviousReport { get; set; }
		#endregion

		#region Вспомогательные свойства
		/// <summary>Возвращает код шаблона, к которому относится данный отчёт.</summary>
		public int TemplateId
		{
			get { return _template != null ? _template.Id : 0; }
		}

		public Guid TemplateGuid
		{
			get { return (_template != null ? _template.Guid : Guid.Empty); }
		}

		/// <summary>Шаблон, к которому относится данный отчёт.</summary>
		public WsrtTemplate Template
		{
			get { return _template; }
		}
		#endregion
		#endregion

		#region Свойства отчёта
		/// <summary>Код шаблона в формате Statek. В настоящее время используется для заполнения XML-а отчёта.</summary>
		public long Code
		{
			get { return _code; }
			set
			{
				if (_code != value)
				{
					_code = value;
					onChanged();
				}
			}
		}

		/// <summary>ID документа в формате Statek. В настоящее время используется для заполнения XML-а отчёта.</summary>
		public int Idf
		{
			get { return _idf; }
			set
			{
				if (_idf != value)
				{
					_idf = value;
					onChanged();
				}
			}
		}

		/// <summary>Шифр документа в формате Statek. В настоящее время используется для заполнения XML-а отчёта.</summary>
		public string Shifr
		{
			get { return _shifr; }
			set
			{
				if (_shifr != value)
				{
					_shifr = value;
					onChanged();
				}
			}
		}

		public string Version
		{
			get { return _version; }
			set { _version = value; }
		}

		/// <summary>Год, за который подается данный отчет.</summary>
		public int Year
		{
			get { return _year; }
			set
			{
				if (_year != value)
				{
					_year = value;
					onChanged();
				}
			}
		}

		/// <summary>Код периодичности шаблона отчета.</summary>
		/// <remarks>
		/// Если при загрузке отчёта код периодичности был указан, то всегда возвращается значение кода, указанного при загрузке. 
		/// Иначе (если код не был указан при загрузке), будет возвращено значение кода определённого из шаблона, 
		/// если только значение кода не определено и из шаблона.
		/// Однако запись значения в это свойство разрешена даже если отчёт загружался из файла без указания кода периодичности.
		/// <para>
		/// При создании отчёта данное свойство возвращает код, переданный в метод <see cref="WsrReport(int,int,WsrtTemplate)"/>  
		/// </para> 
		/// <para>
		/// Для получения <i>предполагаемого</i> кода периодичности используйте свойство <see cref="WsrtTemplate.PeriodType"/>
		/// </para> 
		/// <exception cref="InvalidOperationException">Если код периодичности не был определён при загрузке отчёта, и при загрузке невозможно было определить код из шаблона.</exception>
		/// </remarks>
		public WsrtPeriodType PeriodType
		{
			get
			{
				// Priority order is the loaded or assigned type first, then the template's type.
				// If neither exists, an exception is thrown.
				if (_periodType.HasValue)
					return _periodType.Value;

				if (_template != null)
					return _template.PeriodType;

				throw new InvalidOperationException(
						"Отчёт загружен из файла в старом формате, в котором отсутствует код отчётного периода. " +
						"Помимо этого при загрузке отчёта не был указан шаблон. Поэтому невозможно получить информацию о " +
						"коде периодичности."
				);
			}
			set
			{
				if (_periodType == value)
					return;
				_periodType = value;
				onChanged();
			}
		}

		/// <summary>Номер периода, за который подается данный отчет, <b>в формате Статэк</b>.</summary>
		public string StatekPeriodNumber
		{
			get
			{
				// An explicitly set Statek string takes priority. If none is set and the raw code
				// is not in type-number form, the raw code is returned as it was loaded. Otherwise
				// the template decodes it.
				if (!String.IsNullOrEmpty(_statekPeriodNumber))
					return _statekPeriodNumber;

				// This test uses the raw loaded code, not the current period number. A later
				// change to PeriodNumber does not affect this branch.
				if (!IsValidPeriod(_rawPeriod))
					return _rawPeriod.ToString(CultureInfo.InvariantCulture);

				return _template != null ? _template.DeRecodePeriod(_periodNumber) : _periodNumber.ToString(CultureInfo.InvariantCulture);
			}
			set { _statekPeriodNumber = value; }
		}

		/// <summary>
		/// Возвращает код периода.
		/// <para>
		/// Если код периода неизвестен, то он
		/// определяется пробным кодированием со стороны шаблона, а если код кодируется пробно неверно, то он
		/// равен 0.
		/// </para>
		/// <para>
		/// Год кода <b>не включается</b> в значение номера периода.
		/// </para>
		/// </summary>
		/// <exception cref="ArgumentException">Если пробное кодирование было неверно.</exception>
		public int PeriodNumber
		{
			get { return _periodNumber; }
			set
			{
				if (_periodNumber!=value)
				{
					// Validation depends on the flag given at construction. Reports loaded with
					// checkPeriod false accept any number.
					if (_checkPeriod)
						ValidatePeriodNumberOrThrow(value);

					_periodNumber = value;
					onChanged();
				}
			}
		}

		/// <summary>
		/// Код периода. Строится на основе периодичности отчёта и значения
		/// кода
		/// На данный момент год (2012 для второго квартала 2012 года) в код периода не включается
		/// </summary>
		public int Period
		{
			// Period is type * 100 + number, for example 402. A number of 0 or less is returned
			// unchanged, so an unset period reads as 0 rather than a bare type value.
			get { return _periodNumber <= 0 ? _periodNumber : (int)(_periodType ?? 0) * 100 + _periodNumber; }
		}

		/// <summary> Код отчётного периода <b> в формате, в котором он был указан при загрузке отчёта</b>.</summary>
		public int RawPeriod
		{
			get { return _rawPeriod; }
		}

		/// <summary>
		/// Версия формата файла отчёта. Используется при открытии файла, определяет с форматом какой из версий библиотеки был создан файл.
		/// </summary>
		public string FormatVersion { get; set; }

		/// <summary>
		/// Список титульных полей отчёта.
		/// </summary>
		public WsrTitleItemList TitleItems
		{
			get { return _titleItems; }
		}

		/// <summary>
		/// Список разделов отчёта.
		/// </summary>
		public WsrSectionList Sections
		{
			get { return _sections; }
		}

		/// <summary>
		/// Ошибки валидации, возникшие при загрузке отчета
		/// </summary>
		public List<WsrReportValidationError> InitializationErrors
		{
			get { return _initializationErrors; }
		}
		#endregion

		#region Публичные методы
		/// <summary>
		/// Возвращает или значение ОКПО респондента.
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// Если данная операция не поддерживается. Например, в случае, если не указан шаблон отчёта.
		/// </exception>
		/// <exception cref="ApplicationException">
		/// Если в ТЛФ титульных значений нет титульного имени ОКПО.
		/// </exception>
		public string Okpo
		{
			get
			{
				if (Template == null)
					throw new InvalidOperationException(
							"Операция доступна только при наличии шаблона"
					);

				WsrTitleItem titleItem = TitleItems.GetByName(Template.Object);

				if (titleItem == null) throw new ApplicationException(String.Format(
						"В отчёте отсутствует элемент титульного листа с идентификатором {0}", Template.Object));

				return Reports.Okpo.Normalize(titleItem.Value);
			}
			set
			{
				if (Template == null)
					throw new InvalidOperationException(
							"Операция доступна только при наличии шаблона"
					);

				WsrTitleItem titleItem = TitleItems.GetByName(Template.Object);

				if (titleItem == null) throw new ApplicationException(String.Format(
						"В отчёте отсутствует элемент титульного листа с идентификатором {0}", Template.Object));

				titleItem.Value = Reports.Okpo.Normalize(value);
			}
		}

		/// <summary>
		/// Заголовок, отображаемый в левом верхнем углу формы.
		///  Состоит из кода и имени формы, разделённых запятой.
		/// </summary>
		public string FormCaption
		{
			get
			{
				return _template != null ? String.Format("{0}, {1}", Template.Okud, Template.Name) : String.Format("форма #{0}", _code);
			}
		}

		/// <summary>
		/// Заголовок, отображаемый в левом верхнем углу формы.
		/// Состоит из следующих элементов:
		/// код однородной совокупности, код или название отчётного периода (если отчёт не годовой),
		/// и название формы(возвращается свойством FormCaption).
		/// </summary>
		public string FullCaption
		{
			get
			{
				string okpo = null;
				if (_template != null)
				{
					try
					{
						// Any failure to read the OKPO, such as a missing title item, is rethrown
						// wrapped. It is not ignored.
						okpo = Okpo;
					}
					catch (Exception ex)
					{
						throw new ApplicationException("Не удалось получить ОКПО организации", ex);
					}
				}
				StringBuilder builder = new StringBuilder();

				if (!String.IsNullOrEmpty(okpo))
				{
					builder.AppendFormat("{0} ", okpo);
				}

				// A null period type differs from Annual, so such a report also shows a period
				// part when the number is positive.
				if (_periodType != WsrtPeriodType.Annual && _periodNumber > 0)
				{
					builder.AppendFormat("{0} ", PeriodFormatter.GetPeriodForCaption(PeriodType, _periodNumber));
				}

				builder.AppendFormat("{0} - {1}", _year, FormCaption);

				return builder.ToString();
			}
		}

		#region Работа с титульными полями
		/// <summary>
		/// Задаёт значение титульного поля.
		/// </summary>
		/// <param name="name">Имя титульного поля.</param>
		/// <param name="value">Устанавливаемое значение.</param>
		public void SetTitleValue(string name, string value)
		{
			if (name == null)
				throw new ArgumentNullException("name", "Не передано имя титульного поля");

			WsrTitleItem item = _titleItems.GetByName(name);
			if (item == null)
				return;

			if (value != null)
			{
				value = value.Trim();
				if (value.Length == 0)
					value = null;
			}
			item.Value = value;
		}
		/// <summary>
		/// Возвращает значение титульного поля.
		/// </summary>
		/// <param name="name">Имя титульного поля.</param>
		/// <returns>Значение титульного поля. Если пода его нет, возвращается <c>null</c></returns>
		public string GetTitleValue(string name)
		{
			if (name == null)
				throw new ArgumentNullException("name", "Не передано имя титульного поля");

			WsrTitleItem item = _titleItems.GetByName(name);
			return item != null ? item.Value : null;
		}
		#endregion

		#region Обработка результатов предвычислений
		/// <summary>Применяет результаты проверки к отчёту.</summary>
		/// <param name="changes">Документ с результатами проверки.</param>
		public void ApplyChanges(XmlDocument changes)
		{
			//удаляем все лишние строки
			foreach (WsrSection section in Sections)
			{
				// Multiline rows are removed first, so that the addresses in changes fully define
				// which multiline rows exist. FindReportObject then recreates them as needed.
				section.Rows.RemoveAllMultiline();
			}

			foreach (XmlElement node in changes.SelectNodes("/values/val"))
			{
				string address = node.GetAttribute("id");
				if (String.IsNullOrEmpty(address))
					continue;

				// Addresses that match no object, or that resolve to something other than a value
				// container, are skipped without error. An address in a bad format still throws
				// from FindReportObject.
				WsrValueContainer item = FindReportObject(address) as WsrValueContainer;
				if (item == null)
					continue;

				item.Value = node.InnerText;
			}
		}
		#endregion

		#region Абстрактные операции
		/// <summary>Данное событие возникает при любых изменениях значений в отчёте.</summary>
		public event EventHandler Changed;

		/// <summary>
		/// Событие возникающие при изменении значений строк и колонок.
		/// </summary>
		public event ValueChangedEventHandler ValueChanged;
		#endregion

		#region Работа с XML-ем отчёта
		/// <summary>Получает объект <see cref="XmlDocument"/>, соответствующий данному отчёту.</summary>
		/// <param name="oldPeriodFormat">Признак того, что отчёт нужно преобразовать в формат старого плана. Параметр задействуется только для годовых отчётов.</param>
		/// <param name="addEmptyMultilines">Добавлять ли в отчёт пустые множественные строки</param>
		/// <returns>Документ, соответствующий данному объекту.</returns>
		public XmlDocument GetXmlDocument(bool oldPeriodFormat, bool addEmptyMultilines)
		{
			using (MemoryStream strm = new MemoryStream(GetXmlBytes(oldPeriodFormat, addEmptyMultilines)))
			{
				var doc = new XmlDocument();
				doc.Load(strm);
				return doc;
			}
		}

		/// <summary>Сохраняет данные отчёта в XML-представлении.</summary>
		/// <param name="oldPeriodFormat">Признак того, что отчёт нужно преобразовать в формат старого плана. Параметр задействуется только для годовых отчётов.</param>
		/// <param name="addEmptyMultilines">Добавлять ли в отчёт пустые множественные строки</param>
		/// <returns>Завершенный отчет в виде набора байт</returns>
		/// <invalidOperationException cref="InvalidOperationException">Если отчёт не содержит титульных полей или если не задан его год или код отчётного периода.</invalidOperationException>
		private byte[] SaveToXml(bool oldPeriodFormat, bool addEmptyMultilines)
		{
			// Year and period must both be set before saving. A period number of 0 is also what a
			// failed recode during loading leaves behind.
			if (_year == 0 || _periodNumber == 0)
				throw new InvalidOperationException("Нельзя сохранить отчёт с незаданным годом или периодом");

			if (_titleItems == null || _titleItems.Count == 0)
				throw new InvalidOperationException("Отчёт не может быть сохранен, так как не содержит титульных полей");

			// начинаем генерировать документ
			using (var ms = new MemoryStream())
			{
				var xset = new XmlWriterSettings { OmitXmlDeclaration = false, Encoding = WsrtTemplate.DefaultEncoding };
				using (XmlWriter wrt = XmlWriter.Create(ms, xset))
				{
					wrt.WriteStartElement(_XML_ELEMENT_NAME);
					wrt.WriteAttributeString(_codeAttrib, Code.ToString());
					wrt.WriteAttributeString(_idfAttrib, Idf.ToString());
					wrt.WriteAttributeString(_shifrAttrib, Shifr);
					wrt.WriteAttributeString(_yearAttrib, Year.ToString());
					if (!oldPeriodFormat)
						ValidatePeriodNumberOrThrow(_periodNumber);
					// The new format writes type and number as two-digit pairs, for example
					// "0402". The old format writes the Statek string instead. Only the new format
					// requires a valid period number here.
					wrt.WriteAttributeString(_periodAttrib, oldPeriodFormat ? StatekPeriodNumber : String.Format("{0:00}{1:00}", (int)_periodType.GetValueOrDefault(), _periodNumber));
					if (!String.IsNullOrEmpty(Version))
						wrt.WriteAttributeString(_versionAttrib, Version);

					if (!string.IsNullOrEmpty(FormatVersion) || Template != null)
					{
						wrt.WriteAttributeString(_formatVersionAttrib, !string.IsNullOrEmpty(FormatVersion) ? FormatVersion : Template.FormatVersion);
					}

					_titleItems.SaveToXml(wrt);
					_sections.SaveToXml(wrt, addEmptyMultilines);

					wrt.WriteEndElement();
					wrt.Flush();
				}
				return ms.ToArray();
			}
		}
		#endregion

		#region Другие методы
		/// <summary>
		/// Производит поиск объекта, расположенного по указанному адресу.
		/// </summary>
		/// <param name="address">Идентифицирующий адрес объекта, формат адреса подробно описан в кассе <see cref="WsrReport"/>.</param>
		/// <returns>Объект <see cref="WsrTitleItem"/>, <see cref="WsrSectionRow"/> или <see cref="WsrSectionCol"/>.</returns>
		/// <exception cref="ArgumentNullException">Если формат адреса не передан.</exception>
		/// <exception cref="ArgumentException">Если формат адреса задан неверно.</exception>
		/// <remarks>В случае множественной строки, если она не найдена в отчёте, она будет добавлена.</remarks>
		public object FindReportObject(string address)
		{
			return FindReportObject(address, true);
		}

		/// <summary>
		/// Производит поиск объекта, расположенного по указанному адресу.
		/// </summary>
		/// <param name="address">Идентифицирующий адрес объекта, формат адреса подробно описан в кассе <see cref="WsrReport"/>.</param>
		/// <param name="createIfMiltilineNotFound">Создавать множественную строку, если она отсутствует.</param>
		/// <returns>Объект <see cref="WsrTitleItem"/>, <see cref="WsrSectionRow"/> или <see cref="WsrSectionCol"/>.</returns>
		/// <exception cref="ArgumentNullException">Если формат адреса не передан.</exception>
		/// <exception cref="ArgumentException">Если формат адреса задан неверно, а также если запрошенная как множественная строка не является множественной.</exception>
		public object FindReportObject(string address, bool createIfMiltilineNotFound)
		{
			if (String.IsNullOrEmpty(address))
				throw new ArgumentNullException("address", "Не передан обязательный адрес искомого объекта");

			// выделяем тип адреса
			Match m = _re_titleItemAddress.Match(address);
			if (m.Success) // адрес титула
			{
				return TitleItems.GetByName(m.Groups[_REG_ADDRESS_FIELDID].Value);
			}

			m = _re_singleRowAddress.Match(address);
			if (m.Success) // адрес простой строки
			{
				WsrSection sec = Sections.GetByCode(int.Parse(m.Groups[_REG_ADDRESS_SECTIONCODE].Value));
				if (sec == null) return null;
				WsrSectionRow[] rows = sec.Rows.GetByCode(int.Parse(m.Groups[_REG_ADDRESS_ROWCODE].Value));
				if (rows == null || rows.Length == 0) return null;
				return rows[0];
			}

			m = _re_miltiRowAddress.Match(address);
			if (m.Success) // множественной строки по номеру записи
			{
				WsrSection sec = Sections.GetByCode(int.Parse(m.Groups[_REG_ADDRESS_SECTIONCODE].Value));
				if (sec == null) return null;
				WsrSectionRow[] rows = sec.Rows.GetByCode(int.Parse(m.Groups[_REG_ADDRESS_ROWCODE].Value));
				int rowNumber = int.Parse(m.Groups[_REG_ADDRESS_ROWSEQNO].Value);
				// The sequence number is a zero-based index into the rows sharing that row code.
				// Index 0 is the first row.
				if (rows == null || rows.Length <= rowNumber) return null;
				return rows[rowNumber];
			}

			m = _re_singleColAddress.Match(address);
			if (m.Success) // адрес простой колонки
			{
				WsrSection sec = Sections.GetByCode(int.Parse(m.Groups[_REG_ADDRESS_SECTIONCODE].Value));
				if (sec == null) return null;
				WsrSectionRow[] rows = sec.Rows.GetByCode(int.Parse(m.Groups[_REG_ADDRESS_ROWCODE].Value));
				if (rows == null || rows.Length == 0) return null;
				return rows[0].Cols.GetByCode(m.Groups[_REG_ADDRESS_COLUMNCODE].Value);
			}

			m = _re_miltiColAddress.Match(address);
			if (!m.Success) // адрес множественной колонки
				throw new ArgumentException("Неверный формат адреса объекта отчёта-ЭВФ");

			WsrSection section = Sections.GetByCode(int.Parse(m.Groups[_REG_ADDRESS_SECTIONCODE].Value));
			if (section == null) return null;
			int sectionRowCode = int.Parse(m.Groups[_REG_ADDRESS_ROWCODE].Value);
			WsrSectionRow[] sectionRows = section.Rows.GetByCode(sectionRowCode);
			int sectionRowIndex = int.Parse(m.Groups[_REG_ADDRESS_ROWSEQNO].Value);

			WsrSectionRow row = null;
			if (sectionRows != null && sectionRows.Length > sectionRowIndex)
				row = sectionRows[sectionRowIndex];
			else
			{
				// строки нет, надо ли её создавать?
				if (!createIfMiltilineNotFound)
					return null;

				// создание множественные строки по номеру записи
				WsrtSectionRow templateRow = section.TemplateSection.Rows.GetByCode(sectionRowCode);
				if (templateRow.RowType != WsrtSectionRowType.MultipleInput)
					throw new ArgumentException("Не множественная строка запрошена как множественная");

				// Rows are appended until the requested index exists. For example, with 2 rows and
				// index 4 the loop runs 3 times and returns the row at index 4. If the template
				// row is missing, templateRow is null and this dereference fails.
				for (int i = sectionRowIndex - sectionRows.Length; i >= 0; i--)
					row = section.AddRow(templateRow);
			}

			return row.Cols.GetByCode(m.Groups[_REG_ADDRESS_COLUMNCODE].Value);
		}

		/// <summary>Получает данные отчёта в XML-представлении.</summary>
		/// <param name="oldPeriodFormat">Признак того, что отчёт нужно преобразовать в формат старого плана. Параметр задействуется только для годовых отчётов.</param>
		/// <param name="addEmptyMultilines">Добавлять ли в отчёт пустые множественные строки</param>
		public byte[] GetXmlBytes(bool oldPeriodFormat, bool addEmptyMultilines)
		{
			return SaveToXml(oldPeriodFormat, addEmptyMultilines);
		}

		public ReportValidationResult ValidateTitle()
		{
			return ValidateTitle(Template);
		}

		public ReportValidationResult ValidateTitle(WsrtTemplate template)
		{
			var result = new ReportValidationResult(template.Settings.Validation, template.Version);

			foreach (var item in TitleItems)
			{
				string error = item.Validate();
				if (error != null)
				{
					result.AddValidationError(new ReportValidationError(item.FriendlyName, true, error, string.Empty, string.Empty, string.Empty, true));
				}
			}

			return result;
		}
		#region Проверка отчёта
		/// <summary>Валидирует данный экземпляр. Используется шаблон, установленный в свойстве <see cref="Template"/></summary>
		/// <returns>Результат валидации</returns>
		public ReportValidationResult Validate()
		{
			return Validate(Template);
		}
		/// <summary>Валидирует данный экземпляр используя указанный шаблон</summary>
		/// <param name="template">Шаблон для валидации</param>
		/// <returns>Результат валидации</returns>
		public ReportValidationResult Validate(WsrtTemplate template)
		{
			return Validate(template, false);
		}

		public ReportValidationResult Validate(bool skipControls)
		{
			return Validate(Template, skipControls);
		}
		/// <summary>Валидирует данный экземпляр используя указанный шаблон</summary>
		/// <param name="template">Шаблон отчета</param>
		/// <param name="skipControls">Признак, указывающий, нужно ли пропустить вызов контролей при валидации отчета</param>
		/// <returns>Результат валидации</returns>
		public ReportValidationResult Validate(WsrtTemplate template, bool skipControls)
		{
			var result = new ReportValidationResult(template.Settings.Validation, template.Version);

			var resultTitleValidate = ValidateTitle(template);
			result.AddRange(resultTitleValidate);

			bool notEmpty = false;
			var hashMultilines = new Hashtable();
			// первоначальная валидация данных
			foreach (var section in Sections)
			{
				// Duplicate detection runs per section, so the same FullCode in different sections
				// is allowed.
				hashMultilines.Clear();
				foreach (var rows in section.Rows)
				{
					foreach (var row in rows)
					{
						// Empty multiline rows are skipped entirely. They neither count as
						// duplicates nor have their cells validated.
						if (row.IsMultiline && row.IsEmpty)
						{
							continue;
						}
						else
						{
							if (row.IsMultiline)
							{
								if (hashMultilines.ContainsKey(row.FullCode))
								{
									result.AddValidationError(
											new ReportValidationError(String.Empty, true,
													String.Format("Строка с такими идентифицирующими признаками ({0}) уже есть в отчёте", row.FullCode), String.Empty, String.Empty, row.FriendlyAddress, true)
											{ Section = section.Code, Row = row.Code, Specifics = row.GetSpecificsData() }
									);
								}
								else
								{
									hashMultilines.Add(row.FullCode, null);
								}
							}
						}

						foreach (var col in row.Cols)
						{
							// Cells whose template input type is Optional (not entered) are not validated. Only
							// input cells with a value mark the report as non-empty.
							if (col.TemplateCell == null || col.TemplateCell.InputType != WsrtInputType.Optional)
							{
								string error = col.Validate();
								if (col.TemplateCell != null && col.TemplateCell.InputType != WsrtInputType.Optional &&
										!String.IsNullOrEmpty(col.Value))
								{
									notEmpty = true;
								}
								if (error != null)
								{
									result.AddValidationError(
											new ReportValidationError(String.Empty, true, error, String.Empty, String.Empty, col.FriendlyAddress, true)
											{ Section = section.Code, Row = row.Code, Column = col.Code, Specifics = row.GetSpecificsData() }
									);
								}
							}
						}
					}
				}
			}

			// A report with no input values returns only title results if emptiness is allowed. If
			// it is not allowed, an error is added and checking continues to the controls.
			if (!notEmpty)
			{
				if (template.Settings.NotEmpty)
				{
					result.AddValidationError(
							new ReportValidationError(String.Empty, true, "Отчёт не может быть пустым.", String.Empty, String.Empty, String.Empty, true)
					);
				}
				else
					return resultTitleValidate;
			}

			// неактуальные проверки
			if (skipControls || template.Settings.Validation == WsrtValidation.Skip)
				return result;

			template.EnsureControlsInited();

			// выполняем контроли
			foreach (var ctl in template.Controls)
			{
				try
				{
					IExpressionRunResultRepresentation controlResult;
					if (!ctl.Run(this, out controlResult))
					{
						// A failed control with detailed errors adds one error per detail and
						// skips the generic error below. Error keys have the form
						// "row,spec1,spec2..."; specifics are numbered from 1.
						if (controlResult.Errors != null && controlResult.Errors.Count > 0)
						{
							foreach (var section in controlResult.Errors)
							{
								foreach (var addresses in section.Value)
								{
									string[] splittedAddress = addresses.Key.Split(',');
									int tempRow;
									bool rowConvertedSuccessfully = int.TryParse(splittedAddress[0], out tempRow);

									foreach (var columns in addresses.Value)
									{
										foreach (var detail in columns.Value)
										{
											// The counter restarts at 1 for each detail, so
											// specific indexes always start at 1.
											int specificIndex = 1;
											result.AddValidationError(
													new ReportValidationError(ctl.Id.ToString(), ctl.IsMandatory, ctl.Name, ctl.RuleClause, ctl.ConditionClause, ctl.PeriodClause, false)
													{
														Section = section.Key,
														Row = rowConvertedSuccessfully ? (int?)tempRow : null,
														Specifics = splittedAddress.Skip(1).Select(a => new SpecificData(specificIndex++, a)).ToArray(),
														Column = columns.Key,
														Left = detail.Left,
														Right = detail.Right,
														Delta = detail.Delta
													}
													);
										}
									}
								}
							}
							continue;
						}
						try
						{
							//проверка на неприменимость проверки
							if (controlResult.AffectedRows != null && controlResult.AffectedRows.Count > 0)
							{
								List<string> affectedRows = new List<string>();
								foreach (var section in controlResult.AffectedRows)
								{
									affectedRows.Add("Раздел: " + section.Key + ", Строки: " + string.Join(", ", section.Value.ToArray()));
								}
							}
						}
						catch (Exception)
						{
						}
						result.AddValidationError(
								new ReportValidationError(ctl.Id.ToString(), ctl.IsMandatory, ctl.Name, ctl.RuleClause, ctl.ConditionClause, ctl.PeriodClause, false)
								);
					}
				}
				catch
				{
					result.AddFailedControl(ctl.Id.ToString());
				}
			}
			return result;
		}
		#endregion
		#endregion

		#region IExternalRuntime implementation
		#region Row data
		/// <summary>
		/// Возвращает строки и ячейки в них
		/// </summary>
		/// <param name="sectionCode">код секции</param>
		/// <param name="rowCodes">список кодов строк</param>
		/// <param name="otherReportRows">Строки для добавления(при необходимости) к проверяемому отчету (в случае, если для проверки передается отчет прошлого года)</param>
		/// <param name="withoutRows">Нет ни одной строчки подходящей под условия specific, пришлось добытать секцию и понять, что строчек нет</param>
		/// <returns>список строк</returns>
		public WsrSectionRow[] GetSectionRows(int sectionCode, IList<string> rowCodes, List<ValueList> rowSpecifics, WsrSectionRow[] otherReportRows, out bool withoutRows)
		{
			#region Чтение из секции
			WsrSection section = Sections.GetByCode(sectionCode);
			SortedDictionary<string, List<WsrSectionRow>> addresses = new SortedDictionary<string, List<WsrSectionRow>>();
			withoutRows = false;
			if (section != null)
			{
				foreach (List<WsrSectionRow> rows in section.Rows)
				{
					foreach (WsrSectionRow row in rows)
					{
						// Only input rows, single or multiple, are returned. Rows of any other
						// type are never passed to the rule engine.
						if (row.TemplateRow.RowType != WsrtSectionRowType.SingleInput && row.TemplateRow.RowType != WsrtSectionRowType.MultipleInput)
							continue;
						if (!rowCodes.Contains("*") && !rowCodes.Contains(row.Code.ToString(CultureInfo.InvariantCulture)))
							continue;
						// An empty multiline row is not added. It turns a missing or empty
						// specifics list into a "*" wildcard, and that affects the filtering of
						// later rows in the same call.
						if (row.TemplateRow.RowType == WsrtSectionRowType.MultipleInput && row.IsEmpty)
						{
							if (rowSpecifics == null)
								rowSpecifics = new List<ValueList>();
							if (rowSpecifics.Count == 0)
								rowSpecifics.Add(new ValueList { "*" });
						}
						else
						{
							//необходимо фильтровать строки только, если они не пустые
							if(rowSpecifics != null && rowSpecifics.Count > 0)
							{
								//проверяем, что строка удовлетворяет используемым спецификам
								WsrtSectionColumn[] specificColumns = section.TemplateSection.Columns.GetSpecificColumns();
								bool needContinue = false;
								// Each filter position specIndex maps to specific number specIndex
								// + 1. A list containing "*" accepts any value at that position.
								for (int specIndex = 0; specIndex < rowSpecifics.Count; specIndex++)
								{
									if (!rowSpecifics[specIndex].Contains("*"))
									{
										if (row.TemplateRow.RowType == WsrtSectionRowType.MultipleInput)
										{
											if (!rowSpecifics[specIndex].Contains(row.GetSpecific(specIndex + 1)))
											{
												needContinue = true;
												break;
											}
										}
										else
										{
											// For a single row, the specific value comes from the
											// cell. If there is no cell, it comes from the row
											// default, then from the column default.
											if (specificColumns[specIndex] != null)
											{
												//определяем специфику как дефолтное значение для колонки, если она не указана
												WsrtSectionColumnDefaultCell defaultCell = row.TemplateRow.Cells.GetByCode(specificColumns[specIndex].Code);

												if (defaultCell != null && defaultCell.DefaultValue == null)
												{
													defaultCell = defaultCell.Column.DefaultCell;
												}

												string curSpecific = row.Cols.ContainsCode(specificColumns[specIndex].Code) ? row.Cols.GetByCode(specificColumns[specIndex].Code).Value : (defaultCell != null ? defaultCell.DefaultValue : null);

												// An empty specific counts as a match only when the
												// filter allows "0" or "00".
												if (!string.IsNullOrEmpty(curSpecific))
												{
													if (!rowSpecifics[specIndex].Contains(curSpecific))
													{
														needContinue = true;
														break;
													}
												}
												else
												{
													//если специфика не указана - по документации её нужно интерпретировать как 0 или 00
													if (rowSpecifics[specIndex].Contains("0") || rowSpecifics[specIndex].Contains("00"))
													{
														//в данном случае спецификация удовлетворена
														continue;
													}

													needContinue = true;
													break;
												}
											}
											else
											{
												needContinue = true;
												break;
											}
										}
									}
								}
								if (needContinue)
									continue;
							}
							// Rows are grouped by FullCode in a SortedDictionary. The output is
							// therefore ordered by FullCode as a string, and rows that share a
							// code keep their document order.
							if (!addresses.ContainsKey(row.FullCode))
								addresses.Add(row.FullCode, new List<WsrSectionRow> { row });
							else
								addresses[row.FullCode].Add(row);
						}
					}
				}
				//если указан другой (не текущий) отчет, нужно найти промежуточно записанные в текущем
				if (rowSpecifics != null && rowSpecifics.Count > 0 && otherReportRows != null)
				{
					foreach (WsrSectionRow row in otherReportRows)
					{
						if (row.TemplateRow.RowType == WsrtSectionRowType.MultipleInput && !addresses.ContainsKey(row.FullCode))
						{
							if (row.TemplateRow.Code.HasValue)
							{
								WsrtSectionRow templateRow = section.TemplateSection.Rows.GetByCode(row.TemplateRow.Code.Value);
								if (templateRow != null)
								{
									WsrSectionRow tmpRow = new WsrSectionRow(section, templateRow);
									for (int i = 1; i <= row.SpecificsCount; i++)
									{
										WsrSectionCol tmpCol = tmpRow.GetSpecificColumn(i);
										WsrSectionCol otherCol = row.GetSpecificColumn(i);
										if (tmpCol != null && otherCol != null)
										{
											tmpCol.Value = otherCol.Value;
										}
									}
									if (!addresses.ContainsKey(row.FullCode))
										addresses.Add(row.FullCode, new List<WsrSectionRow> { tmpRow });
									else
										addresses[row.FullCode].Add(tmpRow);
								}
							}
						}
					}
				}
				// When no row matched the specifics, one blank row is added for each requested
				// template row code, and withoutRows is set. Callers can then tell "no rows" apart
				// from "no data".
				if (addresses.Count == 0 && rowSpecifics != null && rowSpecifics.Count > 0)
				{
					withoutRows = true;
					foreach (WsrtSectionRow row in section.TemplateSection.Rows)
					{
						if (row.Code.HasValue)
						{
							if (!rowCodes.Contains("*") && !rowCodes.Contains(row.Code.Value.ToString(CultureInfo.InvariantCulture)))
								continue;
							addresses.Add(row.Code.ToString(), new List<WsrSectionRow> { new WsrSectionRow(section, row) });
						}
					}
				}
			}
			#endregion

			List<WsrSectionRow> result = new List<WsrSectionRow>();
			foreach (KeyValuePair<string, List<WsrSectionRow>> kvp in addresses)
			{
				foreach (WsrSectionRow sectionRow in kvp.Value)
				{
					result.Add(sectionRow);
				}
			}

			WsrSectionRow[] res = new WsrSectionRow[result.Count];
			result.CopyTo(res, 0);
			return res;
		}

		/// <summary>
		/// Возвращает столбцы из прочитанную только что из секции
		/// </summary>
		public WsrtSectionColumn[] GetSectionColumns(int sectionCode, IList<string> columnCodes)
		{
			#region Чтение из секции
			WsrSection section = Sections.GetByCode(sectionCode);
			List<WsrtSectionColumn> columns = new List<WsrtSectionColumn>();
			if (section != null)
			{
				foreach (WsrtSectionColumn column in section.TemplateSection.Columns)
				{
					if (column.ColumnType == WsrtSectionColumnType.Value)
					{
						// Only Value-type template columns are returned, in template order. "*"
						// selects all of them.
						if (columnCodes.Contains("*") || columnCodes.Contains(column.Code))
							columns.Add(column);
					}
				}
			}
			#endregion
			return columns.ToArray();
		}
		#endregion
		#endregion

		#region ICurrentReport implementation
		/// <summary>Вычисляет код текущего периода.</summary>
		/// <returns>Код периода.</returns>
		public int GetCurrentPeriod
		{
			get
			{
				if (_template != null)
				{
					WsrtDictionary periodDict = _template.Dictionaries.GetPeriodDictionary();
					if (periodDict != null)
					{
						// PeriodType may throw here when neither the report nor the template
						// defines it.
						switch (PeriodType)
						{
							case WsrtPeriodType.Annual:
								if (periodDict.Terms.Count == 1)
									return Convert.ToInt32(periodDict.Terms[0].Id.ToString());
								break;

							// для полугодовой формы порядковый номер периода - 1 или 2
							case WsrtPeriodType.Biannual:
								if (periodDict.Terms.Count == 2)
								{
									int term1 = Convert.ToInt32(periodDict.Terms[0].Id.ToString());
									int term2 = Convert.ToInt32(periodDict.Terms[1].Id.ToString());
									// The two biannual terms are sorted ascending. Number 1 maps
									// to the smaller id and any other number to the larger one.
									if (term1 > term2)
									{
										var temp = term2;
										term2 = term1;
										term1 = temp;
									}
									if (Period%100 == 1)
										return term1;
									return term2;
								}
								break;

							// для квартальной формы номер периода определяется по его коду
							case WsrtPeriodType.Quarterly:
								if (periodDict.Terms.Count == 4)
								{
									bool bNumberIntpretation = false;
									foreach (var term in periodDict.Terms)
									{
										if (Convert.ToInt32(term.Id.ToString()) > 4)
										{
											bNumberIntpretation = true;
											break;
										}
									}
									// If any quarterly term id is above 4, the ids are read as
									// month-based, so the quarter number is multiplied by 3. For
									// example, quarter 2 gives 6.
									if (bNumberIntpretation)
										return ((Period%100)*3);
								}
								break;
							default:
								break;
						}
					}
				}
				// Fallback is the period number itself, for example 2 for Period 402.
				return Period % 100;
			}
		}
		#endregion

		#region ILoadableData implementation
		/// <summary>Формирует имя файла отчёта.</summary>
		public string CreateFileName(Dictionary<string, string> additionalValues, Guid reportId,
				DateTime reportRegistrationDate, bool addExtension = true)
		{
			if (reportId == Guid.Empty)
				throw new ArgumentException("reportId");

			if (reportRegistrationDate == DateTime.MinValue)
				throw new ArgumentException("reportRegistrationDate");

			return CreateFileNameWithValidatedInputArgs(additionalValues, reportId, reportRegistrationDate, addExtension);
		}

		/// <summary>Формирует имя файла отчёта.</summary>
		public string CreateFileName(Dictionary<string, string> additionalValues, bool addExtension = true, bool useStatekPeriodFormat = false)
		{
			return CreateFileNameWithValidatedInputArgs(additionalValues, Guid.Empty, DateTime.MinValue, addExtension, useStatekPeriodFormat);
		}

		private string CreateFileNameWithValidatedInputArgs(Dictionary<string, string> additionalValues, Guid reportId,
				DateTime reportRegistrationDate, bool addExtension = true, bool useStatekPeriodFormat = false)
		{
			var name = new StringBuilder();

			WsrtTemplate template = Template;

			// формируем стандартную часть имени
			name.AppendFormat("{0:0000000}", template.Okud);
			name.AppendFormat("_{0:000}", template.Idf);
			name.AppendFormat("_{0:000}", (int)template.PeriodType);
			name.AppendFormat("_{0}", Okpo);
			string periodYear;
			string periodCode;
			GetPeriodYearAndCode(useStatekPeriodFormat, out periodYear, out periodCode);
			name.AppendFormat("_{0}_{1}", periodYear, periodCode);

			// дополнительные параметры
			if (additionalValues != null && additionalValues.Count > 0)
			{
				// Extra parts follow the order of the title items, not the order of the
				// dictionary. Keys that match no title item are ignored.
				foreach (var item in TitleItems)
				{
					if (additionalValues.ContainsKey(item.Name))
					{
						string tempValue;
						additionalValues.TryGetValue(item.Name, out tempValue);
						name.Append("_" + tempValue);
					}
				}
			}

			// данные о приеме отчета
			if (reportId != Guid.Empty && reportRegistrationDate != DateTime.MinValue)
			{
				// The registration part is added only when both the id and the date are set. The
				// public overload without them passes the empty values on purpose to skip this
				// part.
				name.AppendFormat("__{0:yyyyMMddHHmm}", reportRegistrationDate);
			    name.AppendFormat("_{0}", reportId);
			}

			if (addExtension)
				name.Append(".xml");

			return name.ToString();
		}

		public void GetPeriodYearAndCode(bool useStatekPeriodFormat, out string year, out string code)
		{
			year = Year.ToString();
			if (useStatekPeriodFormat)
				code = StatekPeriodNumber;
			else
			{
				// A raw code already in type-number form is padded to 4 digits, for example 402
				// becomes "0402". Otherwise the template recodes it and the result is formatted as
				// two two-digit pairs.
				code = (IsValidPeriod(_rawPeriod))
						   ? _rawPeriod.ToString("0000")
						   : String.Format("{0:00}{1:00}", (int)_periodType.GetValueOrDefault(), Template.RecodePeriod(_rawPeriod));
			}
		}

		private RawMatrix<double> GetValues(bool current, int section, ValueList rows, ValueList columns,
		List<ValueList> specifics, WsrSectionRow[] otherReportRows, List<string[]> conditionalRows)
		{
			var sec = _sections.GetByCode(section);
			if (sec == null)
				throw new Exception("В шаблоне отсутствует секция \"" + section + "\"");

			// реанализируем адреса колонок для запроса
			var columnsByCode = GetSectionColumns(section, columns);
			bool withoutRows;
			var data = GetSectionRows(section, rows, specifics, otherReportRows, out withoutRows);

			var addresses = new List<string[]>();
			bool multipleRows = false;
			int maxSpecific = 0;
			foreach (var sectionRow in data)
			{
				var address = sectionRow.FullCode.Split(',');
				// The specific count comes from the row, or from the number of comma-separated
				// parts after the row code when the row reports none.
				var lenght = sectionRow.SpecificsCount > 0 ? sectionRow.SpecificsCount : address.Length - 1;
				if (lenght > 0)
				{
					if (maxSpecific < lenght)
						maxSpecific = lenght;
					multipleRows = true;
				}
				addresses.Add(address);
			}

			bool bySpecificFilter = false;
			bool[] specificFilter;
			//специальный фильтр на соответствие адреса строки запрошенному по specific
			specificFilter = new bool[3];
			int specificCount = Math.Min(specifics.Count, maxSpecific);

			if (specifics.Count > 0)
			{
				for (int i = 0; i < specificCount; i++)
				{
					// A position filters by several values when it is "*" or lists more than one
					// value. A single value is treated as a fixed match.
					specificFilter[i] = specifics[i].Contains("*") || specifics[i].Count > 1;
					if (specificFilter[i])
					{
						bySpecificFilter = true;
					}
				}
			}

			int specificFilterCount = specificCount;
			// Trailing positions that hold one fixed value are dropped from the count used for
			// comparison. For example, specifics ["*"], ["5"] give 1.
			for (int i = specificCount - 1; i >= 0 && (!specifics[i].Contains("*") && specifics[i].Count <= 1); i--)
			{
				specificFilterCount--;
			}

			if (conditionalRows != null && conditionalRows.Count > 0 && bySpecificFilter && multipleRows)
			{
				//пробегаемся по conditionalRows и находим все уникальные обрабатываемые строки
				var distinctConditionalCodes = new List<string>();
				for (int i = 0; i < conditionalRows.Count; i++)
				{
					int conditonalRow;
					if (int.TryParse(conditionalRows[i][0], out conditonalRow))
					{
						bool isContains = true;
						if (conditionalRows[i].Length == 1)
						{
							isContains = false;
							//в условиях, состоящих только из строки, в рулетках должна присутствовать множественная строка, иначе выводим все строки
							foreach (WsrSection section1 in Sections)
							{
								WsrtSectionRow templateRow = section1.TemplateSection.Rows.GetByCode(conditonalRow);
								if (templateRow != null)
								{
									if (templateRow.RowType != WsrtSectionRowType.MultipleInput)
									{
										if (!section1.TemplateSection.Columns.HasSpecificsColumns)
										{
											break;
										}
									}
									isContains = true;
									break;
								}
							}
						}
						if (isContains && !distinctConditionalCodes.Contains(conditionalRows[i][0]))
						{
							distinctConditionalCodes.Add(conditionalRows[i][0]);
						}
					}
				}
				List<string> distinctRowCodes = new List<string>();
				for (int i = 0; i < addresses.Count; i++)
				{
					if (!distinctRowCodes.Contains(addresses[i][0]))
					{
						distinctRowCodes.Add(addresses[i][0]);
					}
				}
				// Conditional row codes are mapped onto actual row codes by position. This happens
				// only when both hold the same number of distinct codes, and it changes the
				// caller's conditionalRows in place.
				if (distinctConditionalCodes.Count == distinctRowCodes.Count)
				{
					for (int i = 0; i < conditionalRows.Count; i++)
					{
						int conditionalIndex = distinctConditionalCodes.IndexOf(conditionalRows[i][0]);
						if (conditionalIndex >= 0)
							conditionalRows[i][0] = distinctRowCodes[conditionalIndex];
					}
					var comparer = new SpecificComparer()
					{
						Length = specificFilterCount + 1,
						SpecificFilter = specificFilter,
					};
					var addrs = CollectionHelper.DistinctMerge(addresses, conditionalRows, comparer);
					var newAddrs = new List<string[]>();
					foreach (var addr in addrs)
					{
						// Merged addresses with all specific parts empty are dropped. Each fixed
						// specific must then equal its single requested value.
						if (addr.Length == 1 || (addr[1] != string.Empty || (addr.Length > 2 && addr[2] != string.Empty) || (addr.Length > 3 && addr[3] != string.Empty)))
						{
							if (specificFilter[0] || specifics.Count <= 0 || addr.Length < 2 || addr[1] == specifics[0][0])
							{
								if (specificFilter[1] || specifics.Count <= 1 || addr.Length < 3 || addr[2] == specifics[1][0])
								{
									if (specificFilter[2] || specifics.Count <= 2 || addr.Length < 4 || addr[3] == specifics[2][0])
									{
										newAddrs.Add(addr);
									}
								}
							}
						}
					}
					addresses = newAddrs;
				}
			}

			var codesList = new ValueList();
			foreach (var col in columnsByCode)
			{
				codesList.Add(col.Code);
			}

			var result = new RawMatrix<double>(section, addresses, codesList)
			{
				WithoutRows = conditionalRows != null && withoutRows //если нет строк на выборе, устанавливаем признак
			};

			int row = 0;
			int j = 0;
			// addresses and data are both in FullCode order, and data is advanced only on a match.
			// Merged addresses with no backing row therefore get null values.
			for (; row < addresses.Count; row++)
			{
				// ищем первую подходящую строчку
				var address = j >= data.Length ? null : data[j];
				// если данная строка не соответствует, скипаем
				bool skip = address == null || String.Join(",", addresses[row]) != address.FullCode;
				for (int i = 0; i < columnsByCode.Length; i++)
				{
					if (skip)
						result[row, i] = null;
					else
					{
						var col = current ? address.Cols.GetByCode(columnsByCode[i].Code).Value : null;
						double d;
						// Only values that parse with the invariant culture become numbers. Empty
						// or non-numeric cells become null rather than 0.
						result[row, i] = !String.IsNullOrEmpty(col) && Double.TryParse(col, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? (double?)d : null;
					}
				}
				if (!skip)
					j++;
			}

			result.SpecificFilterCount = specificFilterCount;
			result.SpecificFilter = specificFilter;
			if (rows.Count > 1 || rows.Contains("*"))
			{
				result.MultipleRows = true;
			}
			result.BySpecificFilter = bySpecificFilter && multipleRows;

			if (sec.TemplateSection.Columns.HasSpecificsColumns)
			{
				foreach (var col in sec.TemplateSection.Columns.GetSpecificColumns())
				{
					if (col != null)
					{
						if (col.DefaultCell != null && col.DefaultCell.Dictionary != null)
						{
							// The parent dictionary id is preferred when it is set, so specifics
							// from child dictionaries compare as one group.
							result.SpecificDicts[col.SpecificIndex - 1] = !String.IsNullOrEmpty(col.DefaultCell.Dictionary.ParentDictionaryId) ? col.DefaultCell.Dictionary.ParentDictionaryId : col.DefaultCell.DictionaryId;
						}
						else
						{
							foreach (var address in addresses)
							{
								int rowCode;
								if (int.TryParse(address[0], out rowCode))
								{
									var dict = sec.TemplateSection.Rows.GetByCode(rowCode).GetDictionary(col.Code);
									if (dict != null)
									{
										result.SpecificDicts[col.SpecificIndex - 1] = !String.IsNullOrEmpty(dict.ParentDictionaryId) ? dict.ParentDictionaryId : dict.Id;
										if (!String.IsNullOrEmpty(result.SpecificDicts[col.SpecificIndex - 1]))
											break;
									}
								}
							}
						}
					}
				}
			}
			return result;
		}

		private List<string> GetCodesRange(int section, CoordSelector coordSelector, string from, string to)
		{
			if (_sections.GetByCode(section) == null)
				throw new Exception("В шаблоне отсутствует секция \"" + section + "\"");

			var sec = _sections.GetByCode(section).TemplateSection;
			switch (coordSelector)
			{
				case CoordSelector.Rows:
					return sec.GetValueRows(from, to);
				case CoordSelector.Columns:
					return sec.GetValueColumns(from, to);
				case CoordSelector.Specific1:
				case CoordSelector.Specific2:
				case CoordSelector.Specific3:
					// Specific1 to Specific3 are mapped to indexes 1 to 3 by their offset from
					// Specific1.
					return sec.GetSpecificCodes((int)coordSelector - (int)CoordSelector.Specific1 + 1, from, to);
				default:
					return new List<string>();
			}
		}

		public RawMatrix<double> GetCurrentValues(int section, ValueList rows, ValueList columns, List<ValueList> specifics, List<string[]> conditionalRows, bool isCrossPeriod)
		{
			bool withoutRows;
			// Cross-period checks pass the previous report's rows, so that rows present only in
			// the previous period are matched in the current one.
			return GetValues(true, section, rows, columns, specifics, PreviousReport != null && isCrossPeriod ? PreviousReport.GetSectionRows(section, rows, specifics, null, out withoutRows) : null, conditionalRows);
		}

		public RawMatrix<double> GetPreviousValues(int section, ValueList rows, ValueList columns, List<ValueList> specifics, List<string[]> conditionalRows)
		{
			if (PreviousReport == null)
				throw new InvalidOperationException("Не переданы данные отчёта прошлого периода");
			bool withoutRows;
			// The previous report's own link is cleared before it is queried, which keeps lookups
			// to one level. This changes the previous report object permanently.
			PreviousReport.PreviousReport = null;
			return PreviousReport.GetValues(true, section, rows, columns, specifics, GetSectionRows(section, rows, specifics, null, out withoutRows), conditionalRows);
		}

		public List<string> GetRange(CoordSelector coordSelector, int section, string fromValue, string toValue)
		{
			return GetCodesRange(section, coordSelector, fromValue, toValue);
		}

		public List<string> GetFullRange(CoordSelector coordSelector, int section)
		{
			return GetCodesRange(section, coordSelector, null, null);
		}
		#endregion

		#region Реализация API изменения отчета
		private readonly List<WsrReportValidationError> _initializationErrors = new List<WsrReportValidationError>();
		private readonly bool _checkPeriod = true;


		/// <summary>
		/// Вызывает событие <see cref="Changed"/>.
		/// </summary>
		private void onChanged()
		{
			// The delegate is copied first, so an unsubscribe between the check and the call
			// cannot leave a null.
			var ev = Changed;
			if (ev == null)
				return;

			ev(this, EventArgs.Empty);
		}

		/// <summary>
		/// Вызывает событие <see cref="ValueChanged"/>.
		/// </summary>
		internal void NotifyValueChanged(object sender, ValueChangedEventArgs ea)
		{
			if (ValueChanged != null)
				ValueChanged(sender, ea);

			onChanged();
		}
		#endregion
		#endregion
		#endregion

		#region Внутренние члены
		#region Конструкторы
		/// <summary>Создаёт объект <see cref="WsrReport"/> из переданного XML и соответствующего шаблона.</summary>
		/// <param name="reader"><see cref="XmlReader"/>, содержащий XML-представление данного объекта.</param>
		/// <param name="template">Шаблон данного объекта.</param>
		/// <param name="checkPeriod">Проверять ли коды периодов (во всех местах создания отчёта при работе через velbevo, признак должен равняться <c>true</c>).</param>
		/// <exception cref="ArgumentNullException">Параметр <i>reader</i> был <c>null</c>.</exception>
		/// <exception cref="Exception">XML, переданный параметром <i>reader</i>, содержит в себе некоторые ошибки.</exception>
		public WsrReport(XmlReader reader, WsrtTemplate template, bool checkPeriod, bool ignoreStructureErrors = false)
		{
			// проверка параметров
			if (reader == null)
				throw new ArgumentNullException("reader", "Не переданы данные для загрузки отчёта");

			// обработка XML-а
			reader.MoveToContent();
			if (reader.Name != _XML_ELEMENT_NAME)
				throw new ArgumentException("Документ не является отчётом");
			_checkPeriod = checkPeriod;
			_template = template;
			if (!long.TryParse(reader.GetAttribute(_codeAttrib) ?? String.Empty, out _code))
				throw new Exception("Не указан код шаблона");
			if (!int.TryParse(reader.GetAttribute(_idfAttrib) ?? String.Empty, out _idf))
				throw new Exception("Не указан номер формы (idf)");
			_shifr = reader.GetAttribute(_shifrAttrib);
			_version = reader.GetAttribute(_versionAttrib);
		    FormatVersion = reader.GetAttribute(_formatVersionAttrib);

			if (!int.TryParse(reader.GetAttribute(_yearAttrib) ?? String.Empty, out _year))
				_year = 0;
			if (!int.TryParse(reader.GetAttribute(_periodAttrib) ?? String.Empty, out _rawPeriod))
				_rawPeriod = 0;
			// When the raw code is already in type-number form, both parts are taken straight from
			// it. For example, 1203 gives number 3 and type 12.
			if (IsValidPeriod(_rawPeriod))
			{
				_periodNumber = _rawPeriod % 100;
				_periodType = (WsrtPeriodType)((_rawPeriod - _periodNumber) / 100);
			}
			else
			{
				// Otherwise the raw code is treated as an old-format period. It gets recoded
				// through the template and kept only if the recoded pair passes IsValidPeriod. If
				// it fails, the number stays 0.
				_periodNumber = 0;
				// пробуем закодировать период
				if (template != null)
				{
					_periodType = template.PeriodType;
					int testPeriod = template.RecodePeriod(_rawPeriod);

					if (IsValidPeriod((int)_periodType.GetValueOrDefault() * 100 + testPeriod))
						_periodNumber = testPeriod;
				}
			}

			/*
			 * Для старых АС Заполнения отчетов 2012 (линуксовой) периоды задаются в старом формате, так что невозможно произвести
			 * проверку кода периода, так как её можно делать только для закодированных кодов.
			 */
			if (_checkPeriod)
			{
				if (!_periodType.HasValue || !Enum.IsDefined(typeof(WsrtPeriodType), _periodType))
					throw new ArgumentException(String.Format("Не известный тип периодичности отчёта {0}", _periodType ?? 0),
							"xml");

				if (_template != null && _template.PeriodType != _periodType)
					throw new ArgumentException(String.Format("Тип периодичности отчёта '{0}' не соответствует типу периодичности шаблона '{1}'",
							PeriodFormatter.GetPeriodTypeCaptionMale(PeriodType), PeriodFormatter.GetPeriodTypeCaptionMale(_template.PeriodType)));

				ValidatePeriodNumberOrThrow(_periodNumber);
			}

			// загружаем титульные поля
			_titleItems = !reader.ReadToDescendant("title") ? new WsrTitleItemList(this) : new WsrTitleItemList(this, reader);
			if (_titleItems.Count == 0)
				throw new Exception("В отчёте отсутствуют титульные поля");

			// загружаем секции
			_sections = new WsrSectionList(this, reader, ignoreStructureErrors);
		}

		/// <summary>Создаёт новый объект <see cref="WsrReport"/> на основе переданного шаблона.</summary>
		/// <param name="year">Год, за который создаётся отчёт.</param>
		/// <param name="periodNumber">Период, за который создаётся данный отчёт.</param>
		/// <param name="template">Шаблон, по которому создаётся данный отчёт.</param>
		/// <exception cref="ArgumentNullException">Если параметр <paramref name="template"/> не указан.</exception>
		/// <exception cref="ArgumentException">Если период, определённый параметром <i>periodNumber</i>, не корректен.</exception>
		public WsrReport(int year, int periodNumber, WsrtTemplate template)
		{
			// проверка параметров
			if (template == null)
				throw new ArgumentNullException("template", "Не указан шаблон, для которого создаётся отчёт");

			// создаём объект
			_template = template;
			_checkPeriod = true;
			_code = template.Code;
			_idf = template.Idf;
			_shifr = template.Shifr;
			_version = template.Version;
			_periodType = template.PeriodType;
			ValidatePeriodNumberOrThrow(periodNumber);
			_year = year;
			_periodNumber = periodNumber;
			_rawPeriod = ((int)_periodType.Value * 100) + _periodNumber;
			_titleItems = new WsrTitleItemList(this);
			_sections = new WsrSectionList(this, null, false);
		}
		/// <summary>
		/// Создаёт недозаполенный объект <see cref="WsrReport"/> на основе переданного шаблона.
		/// </summary>
		/// <param name="template">Шаблон, по которому создаётся данный отчёт.</param>
		/// <exception cref="ArgumentNullException">Если параметр <paramref name="template"/> не указан.</exception>
		public WsrReport(WsrtTemplate template)
		{
			if (template == null)
				throw new ArgumentNullException("template", "Не указан шаблон, для которого создаётся отчёт");

			_template = template;
			_checkPeriod = true;
			_code = template.Code;
			_idf = template.Idf;
			_shifr = template.Shifr;
			_version = template.Version;
			_periodType = template.PeriodType;
			_titleItems = new WsrTitleItemList(this);
			_sections = new WsrSectionList(this, null, false);
		}

		/// <summary>Создаёт новый объект <see cref="WsrReport"/> на основе переданного шаблона.</summary>
		public WsrReport(WsrReportData data, WsrtTemplate template)
		{
			// проверка параметров
			if (data == null)
				throw new ArgumentNullException("data");
			if (template == null)
				throw new ArgumentNullException("template");

			// создаём объект
			_template = template;
			_checkPeriod = true;
			_code = template.Code;
			_idf = template.Idf;
			_shifr = template.Shifr;
			_version = template.Version;
			_periodType = template.PeriodType;
			_year = data.Year;
			_periodNumber = data.PeriodNumber;
			// The raw period is rebuilt in type-number form. StatekPeriodNumber and
			// GetPeriodYearAndCode then treat it as valid, for example type 4 and number 2 give
			// 402.
			_rawPeriod = ((int)_periodType.Value * 100) + _periodNumber;

			_titleItems = new WsrTitleItemList(this);
			_sections = new WsrSectionList(this, null, false);

			foreach (var titleItem in data.Title)
				_titleItems[titleItem.Key].Value = titleItem.Value;

			foreach (var section in data.Sections)
			{
				var sec = Sections.GetByCode(section.Key);
				// Template-built rows are cleared, so the section holds only the rows listed in
				// data. Rows whose code is unknown to the template are dropped.
				sec.Rows.Clear();
				foreach (var rw in section.Value)
				{
					var templateRow = sec.TemplateSection.Rows.GetByCode(rw.Code);
					if (templateRow == null) continue;

					var row = new WsrSectionRow(sec, templateRow);
					foreach (var col in row.Cols)
					{
						// A specific column takes its value from rw.Specifics by specific index.
						// Any other column takes it from rw.Cols by code. If neither has the key,
						// the value is null.
						col.Value = col.SpecificIndex > 0
								? (rw.Specifics.ContainsKey(col.SpecificIndex) ? rw.Specifics[col.SpecificIndex].Value : null)
								: (rw.Cols.ContainsKey(col.Code) ? rw.Cols[col.Code] : null);
					}
					sec.Rows.Add(row);
				}
			}
		}
		#endregion

		#region Вспомогательные методы
		/// <summary>
		/// Period number must be in 1..(int)period type. The enum's integer value is taken as the
		/// count of periods in a year, so a type worth 4 allows numbers 1 to 4. With no period type
		/// the upper bound is 0, and every number fails.
		/// </summary>
		public void ValidatePeriodNumberOrThrow(int periodNumber)
		{
			if (periodNumber <= 0)
				throw new ArgumentException(String.Format("Неверное значение периода {0}, за который создаётся отчёт", periodNumber));

			if (periodNumber > (int)_periodType.GetValueOrDefault())
				throw new ArgumentException(String.Format("Номер периода {0}, за который создаётся отчёт, больше чем размер периодичности {1}", periodNumber, _periodType.GetValueOrDefault()));
		}
		#endregion

		#region Регулярные выражения
		internal static readonly Regex _re_titleItemAddress = new Regex(@"^(?<" + _REG_ADDRESS_FIELDID + @">[A-Za-z0-9_]*)$",
				RegexOptions.Compiled | RegexOptions.IgnoreCase);
		internal static readonly Regex _re_singleRowAddress = new Regex(@"^\[(?<" + _REG_ADDRESS_SECTIONCODE + @">[0-9]+)\]\[(?<" + _REG_ADDRESS_ROWCODE + @">[0-9]+)\]\[\*\]$",
				RegexOptions.Compiled | RegexOptions.IgnoreCase);
		internal static readonly Regex _re_miltiRowAddress = new Regex(@"^\[(?<" + _REG_ADDRESS_SECTIONCODE + @">[0-9]+)\]\[(?<" + _REG_ADDRESS_ROWCODE + @">[0-9]+)\]\[\*\]\[\]\[(?<" + _REG_ADDRESS_ROWSEQNO + @">[0-9]+)\]$",
				RegexOptions.Compiled | RegexOptions.IgnoreCase);
		internal static readonly Regex _re_singleColAddress = new Regex(@"^\[(?<" + _REG_ADDRESS_SECTIONCODE + @">[0-9]+)\]\[(?<" + _REG_ADDRESS_ROWCODE + @">[0-9]+)\]\[(?<" + _REG_ADDRESS_COLUMNCODE + @">[^\]]+)\]$",
				RegexOptions.Compiled | RegexOptions.IgnoreCase);
		internal static readonly Regex _re_miltiColAddress = new Regex(@"^\[(?<" + _REG_ADDRESS_SECTIONCODE + @">[0-9]+)\]\[(?<" + _REG_ADDRESS_ROWCODE + @">[0-9]+)\]\[(?<" + _REG_ADDRESS_COLUMNCODE + @">[^\]]+)\]\[\]\[(?<" + _REG_ADDRESS_ROWSEQNO + @">[0-9]+)\]$",
				RegexOptions.Compiled | RegexOptions.IgnoreCase);
		#endregion
		#endregion
	}
	#endregion
}
