using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

using WsrtSectionColumn = Draveno.Cyrovel.Velbevo.Reports.Templates.WsrtSectionColumn;

namespace Draveno.Cyrovel.Velbevo.Reports
{
	/// <summary>
	/// Объект: список ячеек в строке раздела отчета-ЭВФ.
	/// </summary>
	public class WsrSectionColList : IEnumerable<WsrSectionCol>
	{
		#region Приватные константы

		/// <summary>
		/// Регулярное выражение для разбора атрибентов со спецификами.
		/// В именной подгруппе "number" находится номер специфики.
		/// </summary>
		internal readonly static Regex XmlSpecificAttributeRegex =
			new Regex("^s(?<number>[1-3])$", RegexOptions.Compiled);

		/// <summary>
		/// Шаблон регулярного выражения для атрибутов-специфик.
		/// </summary>
		internal const string _XML_SPECIFIC_ATTRIBUTE_REGEX = "^s(?<number>[1-3])$";

		#endregion

		#region Приватные поля

		/// <summary>
		/// Строка раздела, к которой принадлежит список ячеек.
		/// </summary>
		private readonly WsrSectionRow _ownerRow;

		/// <summary>
		/// Ячейки, составляющие данную строку.
		/// </summary>
		private readonly List<WsrSectionCol> _cols
			= new List<WsrSectionCol>();

		#endregion

		#region Открытые свойства

		/// <summary>
		/// Получение отчета, которому принадлежит список ячеек.
		/// </summary>
		public WsrReport OwnerReport
		{
			get
			{
				return _ownerRow.OwnerReport;
			}
		}

		/// <summary>
		/// Получение раздела отчета, к котором принадлежит список ячеек.
		/// </summary>
		public WsrSection OwnerSection
		{
			get
			{
				return _ownerRow.OwnerSection;
			}
		}

		/// <summary>
		/// Строка раздела отчета, к которой принадлежит список ячеек.
		/// </summary>
		public WsrSectionRow OwnerSectionRow
		{
			get
			{
				return _ownerRow;
			}
		}

		/// <summary>
		/// Количество ячеек в списке.
		/// </summary>
		public int Count
		{
			get
			{
				return _cols.Count;
			}
		}

		/// <summary>
		/// Доступ к ячейкам списка.
		/// </summary>
		public WsrSectionCol this[int index]
		{
			get
			{
				return _cols[index];
			}
		}

		/// <summary>
		/// Получение перечислителя ячеек списка.
		/// </summary>
		public IEnumerator<WsrSectionCol> GetEnumerator()
		{
			return _cols.GetEnumerator();
		}

		/// <summary>
		/// Получение перечислителя ячеек списка.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return _cols.GetEnumerator();
		}
		#endregion

		#region Открытые методы
		/// <summary>
		/// Возвращает признак наличия описания ячейки в списке по её коду.
		/// </summary>
		/// <param name="code">Код описания ячейки в шаблоне отчета-ЭВФ, которую следует найти в списке ячеек данной строки отчета.</param>
		public bool ContainsCode(string code)
		{
			return this.GetByCode(code) != null;
		}

		/// <summary>
		/// Получение описания ячейки по её коду из списка.
		/// Возвращается null, если в списке нет ячейки с таким кодом либо данный список равен null.
		/// </summary>
		/// <param name="code">Код ячейки, которую следует найти в списке описаний ячеек строк разделов отчета-ЭВФ.</param>
		public WsrSectionCol GetByCode(string code)
		{
			foreach(WsrSectionCol col in _cols)
			{
				if(col.Code == code)
				{
					return col;
				}
			}
			return null;
		}
		#endregion

		#region Конструкторы

		/// <summary>
		/// Создание объектного представления списка ячеек для отчета-ЭВФ на основании шаблона.
		/// </summary>
		/// <param name="ownerRow">Описание строки отчета-ЭВФ, в которой создается список ячеек.</param>
		internal WsrSectionColList(WsrSectionRow ownerRow)
		{
			if(ownerRow == null)
			{
				throw new ArgumentNullException("ownerRow", "Не передана родительская строка");
			}
			if(ownerRow.TemplateRow == null)
			{
				throw new ArgumentException("У родительской строки отсутствует шаблон", "ownerRow");
			}

			// Specific cells come first so they precede ordinary cells in the list, matching their
			// index order in the template row.
			_ownerRow = ownerRow;
			// Если в шаблоне есть описание специфик, то первыми создаем ячейки-специфики:
			if(ownerRow.TemplateRow.Specifics != null)
				for(int i = 0; i < ownerRow.TemplateRow.Specifics.Length; ++i)
				{
					WsrtSectionColumn col = ownerRow.TemplateRow.OwnerSection.Columns.GetByCode(
						ownerRow.TemplateRow.Specifics[i]);
					if(col == null)
					{
						throw new FormatException("Указанный в шаблоне строки в качестве специфики столбец отсутствует в секции шаблона");
					}
					_cols.Add(new WsrSectionCol(ownerRow, col));
				}

			// Создаем значения в ячейках (с использованием описания ячеек)
			foreach(WsrtSectionColumn col in ownerRow.TemplateRow.OwnerSection.Columns)
			{
				// Only value and view columns get cells; other column types, including specifics,
				// are not represented this way.
				if(col.ColumnType == Templates.WsrtSectionColumnType.Value
					|| col.ColumnType == Templates.WsrtSectionColumnType.View)
				{
					_cols.Add(new WsrSectionCol(ownerRow, col));
				}
			}
		}

		/// <summary>
		/// Загрузка экземпляра списка ячеек строки с учетом шаблона описания отчета.
		/// </summary>
		/// <param name="ownerRow">Строка, в которой создается список ячеек.</param>
		/// <param name="reader">Объект, из которого выполняется загрузка данных об ячейках.</param>
		internal WsrSectionColList(WsrSectionRow ownerRow, XmlReader reader)
		{
			if(ownerRow == null)
			{
				throw new ArgumentNullException("ownerRow", "Не передана родительская строка");
			}
			if(reader == null)
			{
				throw new ArgumentNullException("reader", "Не переданы данные для загрузки ячеек строки");
			}

			_ownerRow = ownerRow;
			// Cells are read only when the reader is on a row element; otherwise the list is left
			// empty.
			if(reader.Name == "row")
			{
				// Пробуем загрузить данные по специфическим колонкам
				var specificColumns = new Dictionary<int, WsrSectionCol>();

				// Пробуем загрузить данные по колонкам
				var columns = new Dictionary<string, WsrSectionCol>();

				// Пробегаемся по атрибутам и ищем колонки-специфики (по шаблону итоговой кодификации)
				if(reader.HasAttributes)
				{
					while(reader.MoveToNextAttribute())
					{
						Match m = XmlSpecificAttributeRegex.Match(reader.Name);
						if(m.Success)
						{
							var specificIndex = int.Parse(m.Groups["number"].Value);

							// A row that repeats the same specific attribute is rejected, since
							// each index can have only one cell.
							if(specificColumns.ContainsKey(specificIndex))
							{
								throw new ArgumentException(
									string.Format("В строке {0} секции {1} дублируется колонка специфика {2}",
									_ownerRow.Code, _ownerRow.OwnerSection.Code, specificIndex));
							}

							var col = new WsrSectionCol(ownerRow, specificIndex, reader.Value);
							specificColumns.Add(col.SpecificIndex, col);
						}
					}
					// The reader must return to the row element before ReadToDescendant can search
					// its child col elements.
					reader.MoveToElement();
				}

				// Пробегаемся по дочерним элементам и ищем определения колонок
				if(reader.ReadToDescendant(WsrSectionCol._XML_ELEMENT_NAME))
				{
					do
					{
						var col = new WsrSectionCol(ownerRow, reader);
						// Если такой код колонки уже есть - нарушение структуры отчета
						if(columns.ContainsKey(col.Code))
						{
							throw new ArgumentException(
								string.Format("В строке {0} секции {1} дублируется колонка {2}",
								_ownerRow.Code, _ownerRow.OwnerSection.Code, col.Code));
						}
						columns.Add(col.Code, col);
					} while(reader.ReadToNextSibling(WsrSectionCol._XML_ELEMENT_NAME));
				}

				// Если в шаблоне есть описание специфик, то первыми подсовываем данные из отчета:
				if(ownerRow.TemplateRow != null)
				{
					if(ownerRow.TemplateRow.Specifics != null)
						for(int i = 0; i < ownerRow.TemplateRow.Specifics.Length; ++i)
						{
							WsrtSectionColumn templateColumn = ownerRow.TemplateRow.OwnerSection.Columns.GetByCode(
								ownerRow.TemplateRow.Specifics[i]);
							if(templateColumn == null)
							{
								throw new FormatException("Указанный в шаблоне строки в качестве специфики столбец отсутствует в секции шаблона");
							}
							// Specific index i + 1 matches the order of Specifics; a specific
							// missing in the XML gets a fresh cell built from the template.
							if(specificColumns.ContainsKey(i + 1))
							{
								_cols.Add(specificColumns[i + 1]);
							}
							else
							{
								_cols.Add(new WsrSectionCol(ownerRow, templateColumn));
							}
						}

					// Затем подсовываем данные из отчёта и создаём пустые ячейки для отсутствующих
					foreach(WsrtSectionColumn templateColumn in ownerRow.TemplateRow.OwnerSection.Columns)
					{
						if(templateColumn.ColumnType == Templates.WsrtSectionColumnType.Value
							|| templateColumn.ColumnType == Templates.WsrtSectionColumnType.View)
						{
							// Every value or view column in the template ends up with a cell,
							// loaded or new; col elements for any other columns are dropped.
							if(columns.ContainsKey(templateColumn.Code))
							{
								_cols.Add(columns[templateColumn.Code]);
							}
							else
							{
								_cols.Add(new WsrSectionCol(ownerRow, templateColumn));
							}
						}
					}
				}
				else
				{
					// Если шаблона нет, просто копируем в список данные из отчета
					_cols.AddRange(specificColumns.Values);
					// Without a template the list keeps the loaded cells in dictionary enumeration
					// order, specifics before ordinary cells.
					_cols.AddRange(columns.Values);
				}
			}
		}		
		#endregion
	}
}
