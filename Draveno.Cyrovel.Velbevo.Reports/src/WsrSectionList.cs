using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using WsrtSection = Draveno.Cyrovel.Velbevo.Reports.Templates.WsrtSection;

namespace Draveno.Cyrovel.Velbevo.Reports
{
	/// <summary>
	/// Объект: список разделов отчета-ЭВФ.
	/// </summary>
	public class WsrSectionList : IEnumerable<WsrSection>
	{
		#region Константы
		/// <summary>
		/// Имя тега контейнера разделов в xml-представлении отчета-ЭВФ.
		/// </summary>
		internal const string _XML_CONTAINER_NAME = "sections";

		#endregion

		#region Приватные поля

		/// <summary>
		/// Отчет-ЭВФ, к которому принадлежит данный раздел.
		/// </summary>
		private readonly WsrReport _ownerReport;

		/// <summary>
		///  Разделы текущего отчета.
		/// </summary>
		private readonly SortedList<int, WsrSection> _items
			= new SortedList<int, WsrSection>();
		#endregion

		#region Открытые свойства

		/// <summary>
		/// Получение отчета-ЭВФ, к которому принадлежит данный список разделов.
		/// </summary>
		public WsrReport OwnerReport
		{
			get
			{
				return _ownerReport;
			}
		}

		/// <summary>
		/// Количество разделов в отчете.
		/// </summary>
		public int Count
		{
			get
			{
				return _items.Count;
			}
		}

		/// <summary>
		/// Доступ к разделам по их индексам.
		/// </summary>
		public WsrSection this[int index]
		{
			get
			{
				// Indexing is by section code, the SortedList key, not by position, so an unknown
				// code throws.
				return _items[index];
			}
		}

		/// <summary>
		/// Получение перечислителя разделов отчета-ЭВФ.
		/// </summary>
		public IEnumerator<WsrSection> GetEnumerator()
		{
			return _items.Values.GetEnumerator();
		}

		/// <summary>
		/// Получение перечислителя разделов отчета-ЭВФ.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return _items.Values.GetEnumerator();
		}
		#endregion

		#region Открытые методы
		/// <summary>
		/// Возвращает признак наличия описания раздела в списке по его числовому коду.
		/// </summary>
		/// <param name="code">Код описания раздела в шаблоне отчета-ЭВФ, который следует найти в списке разделов отчета.</param>
		public bool ContainsCode(int code)
		{
			return _items.ContainsKey(code);
		}

		/// <summary>
		/// Получение описания раздела в списке по его коду.
		/// Возвращается null, если в списке нет раздела с таким кодом либо данный список равен null.
		/// </summary>
		/// <param name="code">Код раздела, который следует найти в списке описаний разделов отчета-ЭВФ.</param>
		public WsrSection GetByCode(int code)
		{
			if(_items.ContainsKey(code))
			{
				return _items[code];
			}
			return null;
		}
		#endregion

		#region Internal-методы
		/// <summary>
		/// Сохранение списка разделов в xml-документе.
		/// </summary>
		/// <param name="writer">Writer, используемый для записи.</param>
		/// <param name="addEmptyMultilines">Признак необходимости сохранения пустых многострочных строк.</param>
		internal void SaveToXml(XmlWriter writer, bool addEmptyMultilines)
		{
			writer.WriteStartElement(_XML_CONTAINER_NAME);
			// Sections are written in ascending code order, since the SortedList orders them by
			// key.
			foreach(WsrSection section in _items.Values)
			{
				section.SaveToXml(writer, addEmptyMultilines);
			}
			writer.WriteEndElement();
		}
		#endregion

		#region Конструкторы
		/// <summary>
		/// Создание объектного представления списка разделов для отчета-ЭВФ на основании шаблона.
		/// </summary>
		internal WsrSectionList(WsrReport ownerReport, XmlReader reader = null, bool ignoreStructureErrors = false)
		{
			if(ownerReport == null)
			{
				throw new ArgumentNullException("ownerReport", "Не передан родительский отчёт");
			}

			_ownerReport = ownerReport;

			if(reader != null &&
				reader.ReadToFollowing(_XML_CONTAINER_NAME) &&
				reader.ReadToDescendant("section"))
			{
				do
				{
					var section = new WsrSection(ownerReport, reader, ignoreStructureErrors);
					// Duplicate section codes throw unless structure errors are ignored, in which
					// case the first section loaded is kept.
					if(_items.ContainsKey(section.Code))
					{
						if(!ignoreStructureErrors)
						{
							throw new FormatException(
								string.Format("Секция с кодом {0} дублируется в отчете",
								section.Code));
						}
					}
					else
					{
						_items.Add(section.Code, section);
					}
				}
				while(reader.ReadToNextSibling("section"));
			}

			// Template sections not in the XML are added as new sections, so after loading every
			// template section has an entry.
			if(ownerReport.Template != null)
			{
				foreach(WsrtSection sectionTemplate in ownerReport.Template.Sections)
				{
					if(!this.ContainsCode(sectionTemplate.Code))
					{
						// Sections loaded from XML that are absent from the template are still
						// kept.
						_items.Add(sectionTemplate.Code, new WsrSection(ownerReport, sectionTemplate));
					}
				}
			}
		}
		#endregion
	}
}
