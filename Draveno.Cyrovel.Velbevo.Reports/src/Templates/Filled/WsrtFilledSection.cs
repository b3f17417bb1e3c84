using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates.Filled {
	/// <summary>
	/// Представляет секцию формы.
	/// </summary>
	[XmlRoot("section")]
	public class WsrtFilledSection {
		/// <summary>
		/// Получает или задает массив строк секции.
		/// </summary>
		[XmlArrayItem("row")]
		[XmlArray("rows")]
		public WsrtFilledSectionRow[] Rows { get; set; }
		/// <summary>
		/// Получает или задает код секции.
		/// </summary>
		[XmlAttribute("code")]
		public int Code { get; set; }
		/// <summary>
		/// Получает или задает имя секции.
		/// </summary>
		[XmlAttribute("name")]
		public string Name { get; set; }
		
		/// <summary>
		/// Shares the template section's column list rather than copying it.
		/// </summary>
		[XmlArrayItem("column")]
		[XmlArray("columns")]
		public WsrtSectionColumnList Columns { get; set; }
		
		/// <summary>
		/// Создает новый экземпляр <see cref="WsrtFilledSection" /> на основе указанного экземпляра <see cref="WsrtSection" />.
		/// </summary>
		/// <param name="section">Экземпляр секции, на основе которого создается данный.</param>
		/// <param name="reportSection">Заполнения пользователя в той же секции отчета.</param>
		public WsrtFilledSection(WsrtSection section, WsrSection reportSection) {
			Name = section.Name;
			Code = section.Code;
			Columns = section.Columns;
			Rows = new WsrtFilledSectionRow[section.Rows.Count];
			for (var i = 0; i < section.Rows.Count; i++) {
				// A row without a code, or a missing report section, gets no user data; an
				// unmatched code passes whatever GetByCode returns.
				Rows[i] = (reportSection != null) && section.Rows[i].Code.HasValue
					? new WsrtFilledSectionRow(section.Rows[i], reportSection.Rows.GetByCode(section.Rows[i].Code.Value))
					: new WsrtFilledSectionRow(section.Rows[i], null);
			}
		}

		/// <summary>
		/// Parameterless constructor required by XmlSerializer.
		/// </summary>
		public WsrtFilledSection()
		{
		}
	}
}
