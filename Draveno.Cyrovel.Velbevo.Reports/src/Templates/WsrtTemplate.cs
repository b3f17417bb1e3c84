/*
 * Loads, serializes, hashes and compares report form templates, and converts the period numbering
 * a template uses into a compact one. Templates come from a file, a stream or bytes through a
 * format check and a loader, and return to XML through one shared serializer. GetRecoderMap
 * derives a period mapping from the template's period dictionary and period type.
 * GetPeriodDictionary, RecodePeriod and DeRecodePeriod each rely on that mapping. GetTemplateHash
 * reduces the structure to camel-case JSON, and GetTemplateStructureDiffDescription compares two
 * such JSON strings. EnsureControlsInited prepares control expressions once per instance under a
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Draveno.Cyrovel.Velbevo.Reports.Dictionaries;
using Draveno.Cyrovel.Velbevo.Reports.Formatters;
using Draveno.Cyrovel.Velbevo.Reports.Templates.Exchange;
using Draveno.Cyrovel.Velbevo.Reports.Templates.Loaders;
using Newtonsoft.Json;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
	[XmlRoot("metaForm")]
	public class WsrtTemplate
	{
		/// <summary>
		/// Used as the exception message when the reference hash JSON yields no template.
		/// </summary>
		public const string EtalonErrorMessage =
			"Ошибка в эталонном хэше формы. " + "\r\n" +
			"Невозможно получить хэш из БД, либо хранится некорректная версия хэша.";

		public const string CompareErrorMessage =
			"Ошибка в сравниваемом хэше формы. " + "\r\n" +
			"Невозможно получить хэш из загружаемого шаблона из-за нарушений, либо отсутствия структуры шаблона.";

		/// <summary>
		/// Per-instance lock that EnsureControlsInited uses so concurrent callers prepare control
		/// expressions only once.
		/// </summary>
		[XmlIgnore]
		private readonly object _initControlsSyncObj = new object();
		/// <summary>
		/// Result of GetRecoderMap: Map goes from the new period number to the original term id
		/// string. CanRecode false means the default dictionary replaces the template's own, and
		/// NeedRecode false means the template's ids are used unchanged.
		/// </summary>
		private class PeriodsRecodingMap
		{
			public PeriodsRecodingMap()
			{
				Map = new Dictionary<int, string>();
			}
			
			public Dictionary<int, string> Map { get; private set; }

			public bool CanRecode { get; set; }
			public bool NeedRecode { get; set; }
		}
		
		/// <summary>
		/// Built once and shared by every instance, so each serialization skips rebuilding the
		/// serializer for this type.
		/// </summary>
		private static readonly XmlSerializer s_templateSerializer = new XmlSerializer(typeof(WsrtTemplate));
		public const string VersionDateFormat = "dd-MM-yyyy";
		/// <summary>
		/// UTF-8 without a byte order mark, so GetXmlString and GetXmlBytes carry no leading BOM
		/// character or bytes.
		/// </summary>
		public static readonly Encoding DefaultEncoding = new UTF8Encoding(false);

		private WsrtSettings _settings;
		[XmlIgnore]
		private bool _controlsInited;

		/// <summary>
		/// Backing value for PeriodType; it is what is read from and written to the idp attribute.
		/// </summary>
		[XmlAttribute("idp")]
		public int IdpSurrogate;
		/// <summary>
		/// Cache filled by the first GetPeriodDictionary call and returned by every later call.
		/// </summary>
		private WsrtDictionary _recodedPeriodDictionary;

		/// <summary>
		/// Static, so a change through the setter affects all templates in the process.
		/// </summary>
		private static int _smallDictionarySize = 4096;
		public static int SmallDictionarySize
		{
			get
			{
				return _smallDictionarySize;
			}
			set
			{
				_smallDictionarySize = value;
			}
		}

		private static WsrtTemplate LoadTemplate(Stream inputStream)
		{
			var loader = new WsrtLoader_2010();

			// A FormatException from CanLoad is rethrown unchanged, and any other exception is
			// wrapped, so callers only need to catch FormatException for a bad template.
			try
			{
				string message;
				if (!loader.CanLoad(inputStream, out message))
				{
					throw new FormatException("Ошибки при проверке формата шаблона: " + message);
				}
			}
			catch (FormatException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new FormatException("Ошибка при проверки корректности шаблона", e);
			}

			// CanLoad has read from the stream, so it is rewound to let Load start at the
			// beginning; this requires a seekable stream.
			inputStream.Seek(0, SeekOrigin.Begin);

			return loader.Load(inputStream);
		}

		public static WsrtTemplate LoadFromFile(string fileName)
		{
			// The file stream is disposed once loading returns, so the loaded template must not
			// depend on it.
			using (FileStream str = File.OpenRead(fileName))
			{
				return LoadTemplate(str);
			}
		}

		public static WsrtTemplate LoadFromStream(Stream stream)
		{
			return LoadTemplate(stream);
		}

		public static WsrtTemplate LoadFromBytes(byte[] bytes)
		{
			// Null and zero-length input are rejected before any stream is created.
			if (bytes == null || bytes.Length == 0)
			{
				throw new InvalidOperationException("Передано пустое тело шаблона");
			}
			using (var ms = new MemoryStream(bytes))
			{
				return LoadFromStream(ms);
			}
		}

		[XmlIgnore]
		public int Id { get; set; }

		[XmlIgnore]
		public Guid Guid { get; set; }

		[XmlElement("settings")]
		public WsrtSettings Settings
		{
			get
			{
				// Never returns null: a missing element yields a fresh WsrtSettings, and assigning
				// null stores a new instance instead.
				return _settings ?? (_settings = new WsrtSettings());
			}
			set
			{
				_settings = value ?? new WsrtSettings();
			}
		}

		[XmlArray("title"), XmlArrayItem("item")]
		public WsrtTitleItemList TitleItems { get; set; }

		[XmlArray("sections"), XmlArrayItem("section")]
		public WsrtSectionList Sections { get; set; }

		[XmlArray("controls"), XmlArrayItem("control")]
		public WsrtControlList Controls { get; set; }

		[XmlArray("dics"), XmlArrayItem("dic")]
		public WsrtDictionaryList Dictionaries { get; set; }

		[XmlAttribute("code")]
		public long Code { get; set; }

		[XmlIgnore]
		public WsrtPeriodType PeriodType
		{
			get
			{
				return (WsrtPeriodType)IdpSurrogate;
			}
			set
			{
				IdpSurrogate = (int)value;
			}
		}

		[XmlAttribute("idf")]
		public int Idf { get; set; }

		[XmlAttribute("shifr")]
		public string Shifr { get; set; }

		[XmlAttribute("name")]
		public string Name { get; set; }

		[XmlAttribute("obj")]
		public string Object { get; set; }

		[XmlAttribute("OKUD")]
		public int Okud { get; set; }

		[XmlAttribute("version")]
		public string Version { get; set; }

		[XmlAttribute("format-version")]
		public string FormatVersion { get; set; }

		public XmlDocument GetXmlDocument()
		{
			XmlDocument doc = new XmlDocument();
			using (MemoryStream ms = new MemoryStream())
			{
				// Serialize has closed the MemoryStream by disposing its writer; ToArray still
				// works on a closed MemoryStream, so the bytes are copied into a second stream for
				// loading.
				doc.Load(new MemoryStream(Serialize(ms).ToArray()));
				return doc;
			}
		}

		public string GetXmlString()
		{
			return DefaultEncoding.GetString(GetXmlBytes());
		}

		public byte[] GetXmlBytes()
		{
			using (MemoryStream ms = new MemoryStream())
			{
				return Serialize(ms).ToArray();
			}
		}

		public IDictionaryQueryProvider DictionaryProvider
		{
			get
			{
				return WsrtConfiguration.DictionaryQueryProvider;
			}
		}

		private MemoryStream Serialize(MemoryStream output)
		{
			// Mapping the empty prefix to the empty namespace keeps the serializer from adding its
			// default xsi and xsd declarations to the root element.
			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			ns.Add(string.Empty, string.Empty);
			using (XmlTextWriter writer = new XmlTextWriter(output, DefaultEncoding))
			{
				s_templateSerializer.Serialize(writer, this, ns);
			}
			return output;
		}

		public int CheckIfCurrentVersionGreater(string newVersion)
		{
			return CheckIfCurrentVersionGreater(Version, newVersion);
		}

		public WsrtSectionRow GetRowTemplate(int sectionCode, int rowCode)
		{
			// Returns null when either the section or the row code is not found.
			WsrtSection sec = Sections.FirstOrDefault(a => a.Code == sectionCode);
			if (sec == null)
			{
				return null;
			}
			return sec.Rows.FirstOrDefault(a => a.Code == rowCode);
		}

		public static int CheckIfCurrentVersionGreater(string oldVersion, string newVersion)
		{
			DateTime newDate;
			// An unparsable new version becomes DateTime.MinValue, so any valid current version
			// counts as greater and yields 1. An invalid current version throws from ParseVersion
			// instead.
			if (!DateTime.TryParseExact(newVersion, VersionDateFormat, null, DateTimeStyles.None, out newDate))
			{
				newDate = DateTime.MinValue;
			}

			DateTime oldDate = ParseVersion(oldVersion);

			if (oldDate == newDate)
			{
				return 0;
			}
			if (oldDate > newDate)
			{
				return 1;
			}
			return -1;
		}

		public static DateTime ParseVersion(string version)
		{
			DateTime date;
			// Requires the exact dd-MM-yyyy layout; with a null provider, the current culture
			// supplies the calendar.
			if (!DateTime.TryParseExact(version, VersionDateFormat, null, DateTimeStyles.None, out date))
			{
				throw new ApplicationException(string.Format("Неверное значение версии шаблона ('{0}'). Ожидался формат '{1}'", version, VersionDateFormat));
			}

			return date;
		}

		public void UpdateInternalLinks()
		{
            Dictionaries.UpdateInternalLinks(this);
			Dictionaries.UpdateInternalLinks(this);
			Controls.UpdateInternalLinks(this);
			Sections.UpdateInternalLinks(this);
			TitleItems.UpdateInternalLinks(this);
		}

		/// <summary>
		/// Finds how to renumber period term ids into 1..N for the template's period type. For
		/// example, with a period type whose integer value is 4 and ids 3, 6, 9 and 12: max is 12
		/// &gt; 4, the common divisor is 3, and 12 &lt;= 4*3, so the map is 1→"3", 2→"6", 3→"9",
		/// 4→"12".
		/// </summary>
		private PeriodsRecodingMap GetRecoderMap(WsrtDictionary periods)
		{
			if (periods == null)
			{
				return new PeriodsRecodingMap { CanRecode = false };
			}

			int max = 0;
			foreach (WsrtDictionaryTerm term in periods.Terms)
			{
				int value;
				// Any term id that is not an integer disables recoding entirely.
				if (int.TryParse(term.Id.ToString(), out value))
				{
					if (value > max)
					{
						max = value;
					}
				}
				else
				{
					return new PeriodsRecodingMap { CanRecode = false };
				}
			}

			// Ids already within the period type's numeric range are kept as they are.
			if (max <= (int)PeriodType)
			{
				return new PeriodsRecodingMap { CanRecode = true, NeedRecode = false };
			}

			// Starts from the largest id and narrows to the greatest common divisor of all ids.
			int div = max;
			foreach (WsrtDictionaryTerm term in periods.Terms)
			{
				var val = int.Parse(term.Id.ToString());
				div = MaxDivider(div, val);
			}

			if (max <= (int)PeriodType * div)
			{
				var result = new PeriodsRecodingMap { CanRecode = true, NeedRecode = true };
				foreach (WsrtDictionaryTerm term in periods.Terms)
				{
					var val = int.Parse(term.Id.ToString());
					// Two ids that give the same quotient make Dictionary.Add throw.
					result.Map.Add(val / div, term.Id.ToString());
				}
				return result;
			}

			// Fallback for two half-year terms whose ids share no useful divisor: the lower id
			// becomes 1 and the higher becomes 2.
			if (PeriodType == WsrtPeriodType.Biannual && periods.Terms.Count == 2)
			{
				var result = new PeriodsRecodingMap { CanRecode = true, NeedRecode = true };
				if (periods.Terms[1].Id.CompareTo(periods.Terms[0].Id) > 0)
				{
					result.Map.Add(1, periods.Terms[0].Id.ToString());
					result.Map.Add(2, periods.Terms[1].Id.ToString());
				}
				else
				{
					result.Map.Add(1, periods.Terms[1].Id.ToString());
					result.Map.Add(2, periods.Terms[0].Id.ToString());
				}
				return result;
			}

			if (PeriodType == WsrtPeriodType.Quarterly && periods.Terms.Count == 4)
			{
				var result = new PeriodsRecodingMap { CanRecode = true, NeedRecode = true };
				// The four quarter ids are numbered 1 to 4 in string order of the ids; a duplicate
				// id makes SortedList.Add throw.
				var sorted = new SortedList<string, WsrtDictionaryTerm>();
				foreach (WsrtDictionaryTerm term in periods.Terms)
				{
					sorted.Add(term.Id.ToString(), term);
				}
				int index = 1;
				foreach (var item in sorted)
				{
					result.Map.Add(index++, item.Key);
				}
				return result;
			}

			return new PeriodsRecodingMap { CanRecode = false };
		}

		/// <summary>
		/// Returns the default dictionary for the period type when no mapping exists, the
		/// template's own dictionary when no renumbering is needed, or else a new dictionary with
		/// keys 1..N.
		/// </summary>
		public WsrtDictionary GetPeriodDictionary()
		{
			if (_recodedPeriodDictionary != null)
			{
				return _recodedPeriodDictionary;
			}
			WsrtDictionary periods = Dictionaries.GetPeriodDictionary();
			var mapper = GetRecoderMap(periods);

			if (!mapper.CanRecode)
			{
				return _recodedPeriodDictionary = WsrtDictionary.GetDefaultDictionary(PeriodType);
			}
			if (!mapper.NeedRecode)
			{
				return _recodedPeriodDictionary = periods;
			}

			var result = new WsrtDictionary(periods.Id, periods.Name);
			foreach (var item in mapper.Map)
			{
				// Takes the display value of the original term, looked up by its original id
				// string.
				var term = new WsrtDictionaryTerm(result, new WsrtTermId(item.Key.ToString()), periods.Terms[item.Value].Value);
				result.Terms.Add(term);
			}

			return _recodedPeriodDictionary = result;
		}

		/// <summary>
		/// Converts an original period id to its new number by searching the map's values; ids
		/// without a map entry come back unchanged. The map is rebuilt on each call.
		/// </summary>
		public int RecodePeriod(int statekPeriod)
		{
			var mapper = GetRecoderMap(Dictionaries.GetPeriodDictionary());
			if (!mapper.CanRecode || !mapper.NeedRecode)
			{
				return statekPeriod;
			}
			foreach (var item in mapper.Map)
			{
				if (item.Value == statekPeriod.ToString(CultureInfo.InvariantCulture))
				{
					return item.Key;
				}
			}
			return statekPeriod;
		}

		/// <summary>
		/// Inverse of RecodePeriod: returns the original id string for a new number, or the number
		/// itself as text when there is no mapping or no entry.
		/// </summary>
		public string DeRecodePeriod(int period)
		{
			var mapper = GetRecoderMap(Dictionaries.GetPeriodDictionary());
			if (!mapper.CanRecode || !mapper.NeedRecode || !mapper.Map.ContainsKey(period))
			{
				return period.ToString();
			}
			return mapper.Map[period];
		}

		/// <summary>
		/// Greatest common divisor found by trying each candidate from the smaller argument down to
		/// 2. For example, (12, 8) checks 8, 7, 6 and 5, then returns 4. It returns 1 when nothing
		/// above 1 divides both arguments.
		/// </summary>
		private int MaxDivider(int a, int b)
		{
			int x = Math.Min(a, b);
			int y = Math.Max(a, b);
			for (int i = x; i > 1; i--)
			{
				if (x % i == 0 && y % i == 0)
				{
					return i;
				}
			}
			return 1;
		}

		/// <summary>
		/// Double-checked: the unlocked test skips the lock once initialization has finished, and
		/// the test inside the lock stops a second thread from initializing again.
		/// </summary>
		public void EnsureControlsInited()
		{
			if (_controlsInited)
			{
				return;
			}

			Monitor.Enter(_initControlsSyncObj);
			try
			{
				if (_controlsInited)
				{
					return;
				}

				foreach (var control in Controls)
				{
					control.EnsureControlExpressionIsInited();
				}

				// Set only after every control is initialized, so an exception leaves the flag
				// false and the next call retries.
				_controlsInited = true;
			}
			finally
			{
				Monitor.Exit(_initControlsSyncObj);
			}
		}

		public string GetTemplateHash()
		{
			var ctx = this;

			var result = new WsrtTemplateHashWrapper();
			var resultTemplate = new WsrtTemplateHash();
			resultTemplate.KeyField = ctx.Object ?? "";
			var resultDic = new Dictionary<string, string>();
			// The count entry sits beside the field-id keys; two title items with the same FieldId
			// make Add throw.
			resultDic.Add("count", ctx.TitleItems.Where(a => a.DictionaryId != null).Count().ToString());
			foreach (var titleItem in ctx.TitleItems
				.Where(a => a.DictionaryId != null)
				.OrderBy(a => a.FieldId))
			{
				resultDic.Add(titleItem.FieldId, titleItem.DictionaryId);
			}
			resultTemplate.Dics = resultDic;
			var resultSections = new WsrtTemplateSectionHash[ctx.Sections.Count];
			var colIndex = 0;
			var rowIndex = 0;
			var sectionIndex = 0;
			var cellIndex = 0;
			// Sections are ordered by the string form of their code, so "10" sorts before "2".
			foreach (var section in ctx.Sections.OrderBy(a => a.Code.ToString()))
			{
				var resultSection = new WsrtTemplateSectionHash();
				resultSection.Code = section.Code.ToString();

				resultSection.CollCount = section.Columns.Count;
				// Only rows with a non-empty CodeSurrogate are hashed, and the row array is sized
				// to match.
				resultSection.RowCount = section.Rows.Where(a => !String.IsNullOrEmpty(a.CodeSurrogate)).Count();

				var resultSectionsCols = new WsrtTemplateColumnHash[section.Columns.Count];
				var resultSectionsRows = new WsrtTemplateRowHash[resultSection.RowCount];

				// The second OrderBy is the primary key (default cell column code); the stable
				// sort leaves Code order only among ties.
				foreach (var column in section.Columns
					.OrderBy(a => a.Code)
					.OrderBy(a => a.DefaultCell.ColumnCode))
				{
					resultSectionsCols[colIndex] = new WsrtTemplateColumnHash
					{
						Code = column.Code != null ? column.Code.ToString() : "",
						Type = XmlEnumAttributeHelper.GetValue(column.ColumnType),
						Fld = column.SpecificFieldId != null ? column.SpecificFieldId : "",
						Dcell = new WsrtTemplateCellHash
						{
							Column = column.DefaultCell.ColumnCode,
							Format = column.DefaultCell.Format.FirstOrDefault().ToString(),
						}
					};
					colIndex++;
				}

				foreach (var row in section.Rows
					.Where(a => !String.IsNullOrEmpty(a.CodeSurrogate))
					.OrderBy(a => a.CodeSurrogate.ToLowerInvariant()))
				{
					var resultSectionsRow = new WsrtTemplateRowHash();
					resultSectionsRow.Code = row.CodeSurrogate != null ? row.CodeSurrogate : "";
					resultSectionsRow.Type = XmlEnumAttributeHelper.GetValue(row.RowType);

					var resultSectionRowCells = new WsrtTemplateCellHash[row.Cells.Count];
					foreach (var cell in row.Cells
						.OrderBy(a => a.ColumnCode))
					{

						resultSectionRowCells[cellIndex] = new WsrtTemplateCellHash
						{
							Column = cell.ColumnCode,
							Format = cell.Format.FirstOrDefault().ToString()
						};
						cellIndex++;
					}
					// Cell position restarts for each row, just as row and column positions
					// restart for each section below.
					cellIndex = 0;

					resultSectionsRow.Cells = resultSectionRowCells;
					resultSectionsRows[rowIndex] = resultSectionsRow;
					rowIndex++;
				}
				rowIndex = colIndex = 0;
				resultSection.Columns = resultSectionsCols;
				resultSection.Rows = resultSectionsRows;
				resultSections[sectionIndex] = resultSection;
				sectionIndex++;
			}
			resultTemplate.Sections = resultSections;
			result.Template = resultTemplate;
			// Camel-case property names are the JSON form that GetTemplateStructureDiffDescription
			// deserializes back.
			return JsonConvert.SerializeObject(result, new JsonSerializerSettings { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver() });
		}

		public static string GetTemplateStructureDiffDescription(string etalonTemplateHash, string compareTemplateHash)
		{
			var etTmplHash = JsonConvert.DeserializeObject<WsrtTemplateHashWrapper>(etalonTemplateHash).Template;
			var cmpTmplHash = JsonConvert.DeserializeObject<WsrtTemplateHashWrapper>(compareTemplateHash).Template;

			// Если к нам пришло null - то в реальности в БД сохранены некорректные данные (порченные и т.п.).
			// В таком случае невозможно определить - являются ли шаблоны эквивалентными.
			if (etTmplHash == null)
			{
				throw new ArgumentNullException("etalonTemplateHash", EtalonErrorMessage);
			}

			if (cmpTmplHash == null)
			{
				throw new ArgumentNullException("compareTemplateHash", CompareErrorMessage);
			}

			// The comparison runs from the compared template's side, with the reference template
			// passed in.
			return cmpTmplHash.GetDiffDescription(etTmplHash);
		}

		/// <summary>
		/// Returns null when there are no differences. Missing controls are reported first and on
		/// their own; otherwise it lists each control whose condition, rule, period clause,
		/// precision or fault value differs from the control with the same Id.
		/// </summary>
		public string GetControlsDiffDescriptionOrNull(WsrtTemplate compareWsrtTemplate)
		{
			// A control counts as missing when no control in the other template has its Id.
			if (Controls.Any(control => compareWsrtTemplate.Controls.All(a => a.Id != control.Id)))
			{
				var missedControls = Controls.Where(control => compareWsrtTemplate.Controls.All(a => a.Id != control.Id));

				if (missedControls == null || missedControls.Count() <= 0)
				{
					return null;
				}

				if (missedControls.Count() != 1)
				{
					return string.Format("В загружаемом шаблоне отсутствуют контроли: {0}",
						String.Join(", ", missedControls.Select(a => (a.Id + " - " + a.Name)).ToArray()));
				}

				return string.Format("В загружаемом шаблоне отсутствует контроль {0} - {1}",
					missedControls.First().Id, missedControls.First().Name);
			}

			var modifiedControls = Controls.Where(control => compareWsrtTemplate.Controls.All(a =>
					!Equals(control.ConditionClause, a.ConditionClause) ||
					!Equals(control.RuleClause, a.RuleClause) ||
					!Equals(control.PeriodClause, a.PeriodClause) ||
					!Equals(control.Precision, a.Precision) ||
					!Equals(control.FaultValue, a.FaultValue)
				)
			);

			if (modifiedControls == null || modifiedControls.Count() == 0)
			{
				return null;
			}

			var sb = new StringBuilder();
			foreach (var control in Controls)
			{
				var control1 = control;
				// First succeeds here because the missing-control check above has already returned
				// whenever an Id had no match.
				var etalonControl = compareWsrtTemplate.Controls.First(a => a.Id == control1.Id);
				if (!Equals(control.ConditionClause, etalonControl.ConditionClause) ||
					!Equals(control.RuleClause, etalonControl.RuleClause) ||
					!Equals(control.PeriodClause, etalonControl.PeriodClause) ||
					!Equals(control.Precision, etalonControl.Precision) ||
					!Equals(control.FaultValue, etalonControl.FaultValue))
				{
					sb.Append(string.Format("В загружаемом шаблоне изменен контроль {0} - {1}, в части атрибутов: ", etalonControl.Id, etalonControl.Name));
					if (!Equals(control.ConditionClause, etalonControl.ConditionClause))
					{
						sb.Append("сondition, ");
					}

					if (!Equals(control.RuleClause, etalonControl.RuleClause))
					{
						sb.Append("rule, ");
					}

					if (!Equals(control.PeriodClause, etalonControl.PeriodClause))
					{
						sb.Append("periodClause, ");
					}

					if (!Equals(control.Precision, etalonControl.Precision))
					{
						sb.Append("precision, ");
					}

					if (!Equals(control.FaultValue, etalonControl.FaultValue))
					{
						sb.Append("fault, ");
					}

					// Drops the trailing ", " after the last attribute name and ends the sentence
					// with a full stop and a line break.
					sb.Remove(sb.Length - 2, 2).Append(".").AppendLine();
				}
			}

			return sb.ToString();
		}
	}
}
