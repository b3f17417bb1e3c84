using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using WsrtDictionary = Draveno.Cyrovel.Velbevo.Reports.Templates.WsrtDictionary;
using WsrtDictionaryTerm = Draveno.Cyrovel.Velbevo.Reports.Templates.WsrtDictionaryTerm;
using WsrtDictionaryTermList = Draveno.Cyrovel.Velbevo.Reports.Templates.WsrtDictionaryTermList;
using WsrtSectionColumn = Draveno.Cyrovel.Velbevo.Reports.Templates.WsrtSectionColumn;
using WsrtSectionColumnDefaultCell = Draveno.Cyrovel.Velbevo.Reports.Templates.WsrtSectionColumnDefaultCell;
using WsrtSectionColumnType = Draveno.Cyrovel.Velbevo.Reports.Templates.WsrtSectionColumnType;
using WsrtSectionRow = Draveno.Cyrovel.Velbevo.Reports.Templates.WsrtSectionRow;

namespace Draveno.Cyrovel.Velbevo.Reports
{
	/// <summary>
	/// Объект: ячейка в строке раздела отчета-ЭВФ.
	/// </summary>
	public class WsrSectionCol : WsrValueContainer
	{
		#region Приватные константы

		/// <summary>
		/// Имя атрибута с кодом столбца ячейки в xml-представлении строки отчета-ЭВФ.
		/// </summary>
		internal const string _XML_CODE_ATTRIBUTE_NAME = "code";

		/// <summary>
		/// Имя тега ячейки в xml-представлении строки отчета-ЭВФ.
		/// </summary>
		internal const string _XML_ELEMENT_NAME = "col";

		/// <summary>
		/// Префикс атрибутов ячеек-специфик в xml-представлении строки отчета-ЭВФ.
		/// </summary>
		internal const string _XML_SPECIFIC_PREFIX = "s";

		#endregion

		#region Приватные поля

		/// <summary>
		/// Объект, используемый для синхронизации потоков при инициализации списка отфильтрованных терминов.
		/// </summary>
		private readonly object _filteredTermsLock = new object();

		/// <summary>
		/// Индекс специфики.
		/// </summary>
		private readonly int _specificIndex;

		/// <summary>
		/// Код ячейки.
		/// </summary>
		private readonly string _columnCode;

		/// <summary>
		/// Шаблон столбца ячеек отчета-ЭВФ, которым описывается содержимое данной ячейки.
		/// </summary>
		private readonly WsrtSectionColumn _templateColumn;

		/// <summary>
		/// Шаблон по умолчанию, содержащий настройки по умолчанию для ячеек определенного столбца строк раздела отчета-ЭВФ.
		/// </summary>
		private readonly WsrtSectionColumnDefaultCell _templateCell;

		/// <summary>
		/// Строка в разделе отчета-ЭВФ, к которой принадлежит данная ячейка.
		/// </summary>
		private readonly WsrSectionRow _ownerRow;

		/// <summary>
		/// Ячейки-мастера (если есть).
		/// </summary>
		protected List<WsrSectionCol> _masterCells;

		/// <summary>
		/// Список доступных терминов справочника (при наличии справочника и ячеек-мастеров).
		/// </summary>
		private WsrtDictionaryTermList _filteredTerms;

		#endregion

		#region Статические методы

		/// <summary>
		/// Получение идентификатора специфики для ячейки с указанным кодом в переданном шаблоне строки отчета-ЭВФ.
		/// </summary>
		/// <remarks>Если ячейки с указанным кодом не является specific, возвращается 0.</remarks>
		/// <exception cref="ArgumentException">Переданный код столбца ячейки не определен в секции, в которой определена переданная строка.</exception>
		/// <exception cref="ArgumentNullException">Не передан код столбца ячейки.</exception>
		/// <exception cref="ArgumentNullException">Не передан шаблон строки раздела отчета-ЭВФ.</exception>
		private static int GetSpecificIndex(WsrtSectionRow templateRow, string columnCode)
		{
			if(templateRow == null)
			{
				throw new ArgumentNullException("templateRow", "Не передан шаблон строки отчёта-ЭВФ");
			}
			if(string.IsNullOrEmpty(columnCode))
			{
				throw new ArgumentNullException("columnCode", "Не передан код столбца ячейки");
			}

			if(!templateRow.OwnerSection.Columns.ContainsCode(columnCode))
			{
				throw new ArgumentException(
					string.Format("Секция {0} шаблона отчёта-ЭВФ, в которой определена переданная строка с кодом {1}, не содержит столбца с кодом {2}",
					templateRow.OwnerSection.Code, templateRow.Code.ToString(), columnCode));
			}

			// Specific columns are numbered from 1 in the order the template row lists them, so
			// the first listed code yields 1; 0 is kept for cells that are not specifics.
			var specifics = templateRow.Specifics;
			if(specifics != null)
			{
				for(int i = 0; i < specifics.Length; ++i)
				{
					// Codes are compared ignoring case, so "S1" and "s1" name the same specific
					// column.
					if(string.Compare(specifics[i], columnCode, StringComparison.OrdinalIgnoreCase) == 0)
					{
						return i + 1;
					}
				}
			}

			return 0;
		}

		#endregion

		#region Открытые свойства

		/// <summary>
		/// Возвращает индекс специфики ячейки. 
		/// Для не specific-ячеек вернет 0, иначе - индекс специфики колонки (1-3).
		/// </summary>
		public int SpecificIndex
		{
			get
			{
				return _specificIndex;
			}
		}

		/// <summary>
		/// Отчет-ЭВФ, которому принадлежит ячейка.
		/// </summary>
		public WsrReport OwnerReport
		{
			get
			{
				return _ownerRow.OwnerReport;
			}
		}

		/// <summary>
		/// Раздел отчета-ЭВФ, к которому принадлежит ячейка.
		/// </summary>
		public WsrSection OwnerSection
		{
			get
			{
				return _ownerRow.OwnerSection;
			}
		}

		/// <summary>
		/// Строка в разделе отчета-ЭВФ, к которой принадлежит ячейка.
		/// </summary>
		public WsrSectionRow OwnerRow
		{
			get
			{
				return _ownerRow;
			}
		}

		/// <summary>
		/// Шаблон столбца ячеек отчета-ЭВФ, содержимое которого описывается данной ячейкой.
		/// </summary>
		public WsrtSectionColumn TemplateColumn
		{
			get
			{
				return _templateColumn;
			}
		}

		/// <summary>
		/// Шаблон по умолчанию, содержащий настройки по умолчанию для ячеек определенного столбца строк
		/// раздела отчета-ЭВФ, представлением которой является данная ячейка.
		/// </summary>
		public WsrtSectionColumnDefaultCell TemplateCell
		{
			get
			{
				return _templateCell;
			}
		}

		/// <summary>
		/// Адрес ячейки в шаблоне отчета-ЭВФ.
		/// </summary>
		public override string Address
		{
			get
			{
				var retValue = new StringBuilder();
				retValue.AppendFormat("[{0}][{1}][{2}]",
					_ownerRow.OwnerSection.Code,
					_ownerRow.Code,
					_columnCode);
				// Multiline rows get an extra empty bracket pair plus the zero-based sequence
				// number, e.g. "[2][10][3][][0]" for the first copy of a multiline row.
				if(_ownerRow.IsMultiline)
				{
					retValue.AppendFormat("[][{0}]",
						_ownerRow.MultilineSeqNo);
				}

				return retValue.ToString();
			}
		}

		/// <summary>
		/// Дружественное имя (короткое представление) ячейки в шаблоне отчета-ЭВФ.
		/// </summary>
		public override string FriendlyName
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Полное описание адреса ячейки в шаблоне отчета-ЭВФ.
		/// </summary>
		public string FriendlyAddress
		{
			get
			{
				var retValue = new StringBuilder();
				retValue.AppendFormat(" Раздел: {0}, Строка: {1}, Графа: {2}",
					_ownerRow.OwnerSection.Code,
					_ownerRow.Code,
					_columnCode);
				if(_ownerRow.IsMultiline)
				{
					// The sequence number is shown one-based here, so the first copy of a
					// multiline row reads "Индекс строки: 1" while Address shows 0.
					retValue.AppendFormat(", Индекс строки: {0}",
						_ownerRow.MultilineSeqNo + 1);
				}

				return retValue.ToString();
			}
		}

		/// <summary>
		/// Код ячейки.
		/// </summary>
		public string Code
		{
			get
			{
				return _columnCode;
			}
		}

		#region Мастера

		/// <summary>
		/// Ячейки-мастера (если есть).
		/// </summary>
		public List<WsrSectionCol> MasterCells
		{
			get
			{
				// Master cells are resolved lazily on first access, because the sibling cells they
				// point to may not exist yet while the row's cell list is still being built.
				if(_masterCells == null)
				{
					UpdateMasterCell();
				}
				return _masterCells;
			}
		}

		/// <summary>
		/// Событие, извещающее об изменении доступного списка терминов.
		/// </summary>
		public event EventHandler FilteredTermsChanged;

		/// <summary>
		/// Получение термина справочника, выбранного в ячейке.
		/// </summary>
		private WsrtDictionaryTerm DictionaryTerm
		{
			get
			{
				if(this.TemplateCell.Dictionary != null)
				{
					// The cell value is used as the term key, so a value not present in the
					// dictionary goes through the indexer of the term list.
					return this.TemplateCell.Dictionary.Terms[this.Value];
				}

				return null;
			}
		}

		/// <summary>
		/// Признак завершенности ячейки (в случае если есть мастер, то должен быть выбран пункт справочника).
		/// </summary>
		public bool IsReady
		{
			get
			{
				// A cell without masters is always ready; with masters, every master must hold a
				// value that resolves to a dictionary term.
				if(this.MasterCells == null || this.MasterCells.Count == 0)
				{
					return true;
				}

				foreach(WsrSectionCol masterCol in this.MasterCells)
				{
					if(masterCol.DictionaryTerm == null)
					{
						return false;
					}
				}

				return true;
			}
		}

		/// <summary>
		/// Получение списка доступных терминов справочника.
		/// </summary>
		/// <param name="silent">true - без генерации события об обновлении списка доступных терминов, иначе - сгенерируем такое событие.</param>
		public WsrtDictionaryTermList GetFilteredTerms(bool silent)
		{
			if(this.TemplateCell == null ||
				this.TemplateCell.Dictionary == null)
			{
				return null;
			}

			lock(_filteredTermsLock)
			{
				// The list is computed once and cached until a master cell changes and clears it;
				// the lock keeps two threads from building it at the same time.
				if(_filteredTerms == null)
				{
					WsrtDictionaryTermList filteringTerms;
					if(this.MasterCells == null ||
						this.MasterCells.Count == 0)
					{
						filteringTerms = this.TemplateCell.Dictionary.Terms;
					}
					else
					{
						// Masters with no selected term are skipped, so the filter runs only on
						// the terms actually chosen so far.
						List<WsrtDictionaryTerm> selectedMasterTerms = new List<WsrtDictionaryTerm>();
						foreach(WsrSectionCol masterCol in this.MasterCells)
						{
							if(masterCol.DictionaryTerm != null)
							{
								selectedMasterTerms.Add(masterCol.DictionaryTerm);
							}
						}
						filteringTerms = this.TemplateCell.Dictionary.Filter(selectedMasterTerms);
					}

					// Validate and FilterValidator below need the container to be initialized, so
					// this check must run before the dictionary terms are tested.
					this.AssertInitialized();

					if(this.IsValidatedByDictionary)
					{
						_filteredTerms = new Velbevo.Reports.Templates.WsrtDictionaryTermList();
						_filteredTerms.OwnerDictionary = filteringTerms.OwnerDictionary;

						foreach(WsrtDictionaryTerm term in filteringTerms)
						{
							// Each term is kept only if validating its id as this cell's value
							// yields no error message, and the optional FilterValidator also
							// accepts it.
							if(string.IsNullOrEmpty(this.Validate(term.Id.ToString(), true)))
							{
								if(this.FilterValidator == null ||
									this.FilterValidator.ValidateTerm(term))
								{
									_filteredTerms.Add(term);
								}
							}
						}
					}
					else
					{
						_filteredTerms = filteringTerms;
					}

					// The event is raised only when the list is actually rebuilt, not on cached
					// reads, and only if the caller did not ask for silence.
					if(this.FilteredTermsChanged != null
						&& !silent)
					{
						this.FilteredTermsChanged(this, new EventArgs());
					}
				}
			}

			return _filteredTerms;
		}

		/// <summary>
		/// Получение списка доступных терминов справочника.
		/// </summary>
		public WsrtDictionaryTermList FilteredTerms
		{
			get
			{
				return this.GetFilteredTerms(false);
			}
		}

		/// <summary>
		/// Возвращает дружественное (с учетом справочника) строковое представление ячейки (значения ячейки).
		/// </summary>
		public string SpecificValue
		{
			get
			{
				if(this.TemplateCell != null
					&& this.TemplateCell.Dictionary != null)
				{
					// Values that are not dictionary term ids are shown as they are; a matched
					// term with a null display value yields an empty string rather than null.
					if(this.TemplateCell.Dictionary.Terms.ContainsId(Value))
					{
						return this.TemplateCell.Dictionary.Terms[this.Value].Value
							?? string.Empty;
					}
				}
				return this.Value;
			}
		}

		#endregion

		#endregion

		#region Конструкторы

		/// <summary>
		/// Создание ячейки для строки указанного раздела отчета -  ЭВФ на основании заданного файла описания.
		/// </summary>
		/// <param name="ownerRow">Строка, в раздел которой добавляется ячейка.</param>
		/// <param name="templateColumn">Файл описания создаваемой ячейки.</param>
		internal WsrSectionCol(WsrSectionRow ownerRow, WsrtSectionColumn templateColumn)
			: base(null)
		{
			if(ownerRow == null)
			{
				throw new ArgumentNullException("ownerRow", "Не передана родительская строка отчёта-ЭВФ");
			}
			if(templateColumn == null)
			{
				throw new ArgumentNullException("templateColumn", "Не передан шаблон столбца ячейки");
			}

			// A column from another template section would produce a cell that does not match the
			// row, so this mismatch is rejected early.
			if(templateColumn.OwnerSection != ownerRow.TemplateRow.OwnerSection)
			{
				throw new ArgumentException(
					"Шаблон строки и шаблон столбца определены в разных секциях");
			}

			_ownerRow = ownerRow;
			_templateColumn = templateColumn;

			_columnCode = templateColumn.Code;

			// Если в шаблоне строки есть отдельное описание ячейки, то берем его
			_templateCell = _ownerRow.TemplateRow.Cells.GetByCode(_columnCode) ?? _templateColumn.DefaultCell;
			if(_templateCell != null)
			{
				_value = _templateCell.DefaultValue;
			}

			// SpecificIndex stays 0 unless the column code is listed among the row's specifics.
			var specificIndex = GetSpecificIndex(ownerRow.TemplateRow, _templateColumn.Code);
			if(specificIndex > 0)
			{
				_specificIndex = specificIndex;
			}
		}

		/// <summary>
		/// Создание ячейки для строки указанного раздела отчета -  ЭВФ на основании специфики шаблона строки.
		/// </summary>
		/// <param name="ownerRow">Строка, в раздел которой добавляется ячейка.</param>
		/// <param name="specificIndex">Номер специфики.</param>
		/// <param name="value">Значение ячейки.</param>
		internal WsrSectionCol(WsrSectionRow ownerRow, int specificIndex, string value)
		{
			if(ownerRow == null)
			{
				throw new ArgumentNullException("ownerRow", "Не передана родительская строка отчёта-ЭВФ");
			}
			if(specificIndex <= 0)
			{
				// The index is one-based and is used as index minus one into the section's
				// specific columns, so 0 or a negative value would not address a column.
				throw new ArgumentNullException("specificIndex", "Номер специфики должен быть больше нуля");
			}

			_ownerRow = ownerRow;
			_value = value;
			_specificIndex = specificIndex;

			// Without a row template the cell keeps only its value and index; the template column,
			// code and template cell stay null.
			if(_ownerRow.TemplateRow == null)
			{
				return;
			}

			_templateColumn =
				_ownerRow.TemplateRow.OwnerSection.Columns.GetSpecificColumns()[_specificIndex - 1];
			if(_templateColumn == null)
			{
				throw new ArgumentException("Переданный шаблон не содержит столбца отчёта с номером специфики "
					+ _specificIndex);
			}
			_columnCode = _templateColumn.Code;

			// Если в шаблоне строки есть отдельное описание ячейки, то берем его
			_templateCell = _ownerRow.TemplateRow.Cells.GetByCode(_columnCode) ?? _templateColumn.DefaultCell;
		}

		/// <summary>
		/// Создание ячейки для строки на основании данных указанного xml-представления данных строки раздела отчета - ЭВФ.
		/// </summary>
		/// <param name="ownerRow">Строка, в раздел которой добавляется ячейка.</param>
		/// <param name="reader">xml-представление данных ячейки.</param>
		internal WsrSectionCol(WsrSectionRow ownerRow, XmlReader reader)
		{
			if(ownerRow == null)
			{
				throw new ArgumentNullException("ownerRow", "Не передана родительская строка отчёта-ЭВФ");
			}
			if(reader == null)
			{
				throw new ArgumentNullException("reader", "Не переданы данные для загрузки ячейки-специфики");
			}

			_ownerRow = ownerRow;
			// A missing or whitespace-only code attribute becomes empty after trimming and is
			// rejected.
			_columnCode = (reader.GetAttribute(_XML_CODE_ATTRIBUTE_NAME) ?? string.Empty).Trim();
			if(_columnCode == string.Empty)
			{
				throw new Exception("В отчёте задан стобец без кода");
			}
			// ReadString consumes the element's text, so the reader ends up positioned past the
			// cell's content when the constructor returns.
			_value = reader.ReadString();

			if(_ownerRow.TemplateRow == null)
			{
				return;
			}

			_templateColumn = _ownerRow.TemplateRow.OwnerSection.Columns.GetByCode(_columnCode);
			if(_templateColumn == null)
			{
				throw new ArgumentException(
					"Переданный шаблон не содержит столбца отчёта с кодом " + _columnCode);
			}
			// Only value and view columns are accepted from an element, plus specific columns that
			// this row does not declare as its own specifics; the row's own specifics come from
			// s1–s3 attributes instead.
			if(_templateColumn.ColumnType != WsrtSectionColumnType.Value
				&& _templateColumn.ColumnType != WsrtSectionColumnType.View
				&& (_templateColumn.ColumnType != WsrtSectionColumnType.Specific
				|| _ownerRow.TemplateRow.ContainsSpecifics(_templateColumn.Code)))
			{
				throw new ArgumentException(
					"Переданный шаблон столбца описывает не столбец-значение: "
					+ _templateColumn.Code + " (" + _templateColumn.ColumnType + ")");
			}

			// Если в шаблоне строки есть отдельное описание ячейки, то берем его
			_templateCell = _ownerRow.TemplateRow.Cells.GetByCode(_columnCode) ?? _templateColumn.DefaultCell;
		}

		#endregion
		#region Приватные методы

		/// <summary>
		/// Внутренний обработчик извещения смены значения ячейки.
		/// </summary>
		/// <param name="oldValue">Прежнее значение ячейки.</param>
		protected override ValueChangedEventArgs OnValueChanged(string oldValue)
		{
			var retValue = base.OnValueChanged(oldValue);
			// Only cells whose template allows input report changes to their row, so computed or
			// display-only cells do not trigger row handling.
			if(_ownerRow != null
				&& _templateCell != null
				&& _templateCell.InputType != Templates.WsrtInputType.Optional)
			{
				_ownerRow.NotifyValueChanged(this, retValue);
			}
			return retValue;
		}

		/// <summary>
		/// Обновляет список ячеек-мастеров и подписку на изменение их значений.
		/// </summary>
		internal void UpdateMasterCell()
		{
			List<WsrtSectionColumn> masterCols;
			// Отписываемся от событий ячеек мастеров
			if(_masterCells != null)
			{
				foreach(WsrSectionCol col in _masterCells)
				{
					col.ValueChanged -= new ValueChangedEventHandler(this.masterCell_ValueChanged);
				}
			}

			_masterCells = new List<WsrSectionCol>();
			if(this.OwnerRow.TemplateRow == null)
			{
				return;
			}

			masterCols = this.OwnerRow.TemplateRow.GetMasterColumns(this.Code);
			if(masterCols != null && masterCols.Count > 0)
			{
				foreach(WsrtSectionColumn col in masterCols)
				{
					// Master columns with no matching cell in this row are skipped, so the list
					// can be shorter than the template's master list.
					var sectCol = this.OwnerRow.Cols.GetByCode(col.Code);
					if(sectCol != null)
					{
						_masterCells.Add(sectCol);
					}
				}
			}

			foreach(WsrSectionCol col in _masterCells)
			{
				if(col != null)
				{
					col.ValueChanged += new ValueChangedEventHandler(this.masterCell_ValueChanged);
				}
			}
		}

		/// <summary>
		/// Обработчик события извещения об обновлении ячейки-мастера. Выполняет обновление ячейки (если необходимо).
		/// </summary>
		public void masterCell_ValueChanged(object sender, ValueChangedEventArgs e)
		{
			// Clearing the cache forces the next FilteredTerms read to refilter against the
			// masters' new values and raise FilteredTermsChanged.
			_filteredTerms = null;
			if(this.FilteredTerms.ContainsId(this.Value) == false)
			{
				// When only one term remains after filtering, it is selected automatically;
				// otherwise an out-of-range value is cleared.
				if(_filteredTerms.Count == 1)
				{
					this.Value = _filteredTerms[0].Id.ToString();
				}
				else
				{
					this.Value = null;
				}
			}
		}

		#endregion

		#region Internal-методы

		/// <summary>
		/// Сохранение данного объекта в xml-документе.
		/// </summary>
		/// <param name="writer">Writer, используемый для записи.</param>
		internal void SaveToXml(XmlWriter writer)
		{
			// Specific cells are written as s1–s3 attributes of the row, not as col elements, so
			// they are skipped here along with empty cells.
			if(this.HasValue == false
				|| _specificIndex != 0)
			{
				return;
			}

			writer.WriteStartElement(_XML_ELEMENT_NAME);
			writer.WriteAttributeString(_XML_CODE_ATTRIBUTE_NAME, _columnCode);
			writer.WriteValue(this.Value);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Возвращает признак наличия непустого значения в ячейке.
		/// </summary>
		public bool HasValue
		{
			get
			{
				// The check is true for cells with a non-empty value, no input type Optional, and a
				// column that is not a header column, or no template column at all.
				return (this.TemplateColumn == null
					|| this.TemplateColumn.ColumnType != WsrtSectionColumnType.Header)
					&& (this.TemplateCell == null
					|| this.TemplateCell.InputType != Templates.WsrtInputType.Optional)
					&& string.IsNullOrEmpty(this.Value) == false;
			}
		}
		#endregion
	}
}
