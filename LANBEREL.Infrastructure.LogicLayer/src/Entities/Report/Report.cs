/*
 * Describes a tabular report and writes it as an HTML page. A Report takes its column list from
 * the source once and adds title and footer text. Each RowField carries header text, a format
 * string and styles for the header and the data cells. HtmlReportWriter writes a header row from
 * the columns, then one row per source item with each cell formatted from the source's field
 * value, and encodes the finished page with the chosen encoding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace LANBEREL.Infrastructure.LogicLayer.Entities.Report
{
	/// <summary>
	/// Табличный отчет: источник данных, колонки и текстовые поля
	/// </summary>
	public class Report
	{
		public IReportSource Source { get; }
		public ReportFieldCollection DataFields { get; }
		public ReportTextFieldCollection TextFields { get; } = new ReportTextFieldCollection();

		public Report(IReportSource source)
		{
			Source = source;
			// The column collection is fetched once and kept, so later Add calls on DataFields
			// change which columns are written.
			DataFields = source.GetFields();
		}
	}

	/// <summary>
	/// Заголовок и подвал отчета
	/// </summary>
	public class ReportTextFieldCollection
	{
		public string Title { get; set; }
		public string Footer { get; set; }
	}

	/// <summary>
	/// Оформление ячеек колонки
	/// </summary>
	public class ReportStyle
	{
		public bool Bold { get; set; }
		public HorizontalAlignment HorizontalAlignment { get; set; }
	}

	/// <summary>
	/// Колонка отчета
	/// </summary>
	public class RowField
	{
		public string Name { get; }
		public Type DataType { get; set; }
		public string HeaderText { get; set; }
		/// <summary>
		/// The default "{0}" writes the value's plain ToString; "{0:N2}" would turn 1234.5 into
		/// 1,234.50 under an en-US culture.
		/// </summary>
		public string DataFormatString { get; set; } = "{0}";
		public ReportStyle DataStyle { get; } = new ReportStyle();
		public ReportStyle HeaderStyle { get; } = new ReportStyle();

		public RowField(string name, Type dataType)
		{
			Name = name;
			DataType = dataType;
			// The header shows the column name until HeaderText is set.
			HeaderText = name;
		}
	}

	/// <summary>
	/// Колонки отчета в порядке вывода
	/// </summary>
	public class ReportFieldCollection : IEnumerable<RowField>
	{
		private readonly List<RowField> _fields = new List<RowField>();

		public RowField this[int index] => _fields[index];

		/// <summary>
		/// First throws InvalidOperationException when no column has the name; with duplicate names
		/// the earliest added column wins.
		/// </summary>
		public RowField this[string name] => _fields.First(f => f.Name == name);

		public RowField Add(string name, Type dataType)
		{
			var field = new RowField(name, dataType);
			_fields.Add(field);
			return field;
		}

		public IEnumerator<RowField> GetEnumerator() => _fields.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public static class ReportBuilder
	{
		public static IReportSource ToReportSource<T>(IEnumerable<T> items)
		{
			return new EnumerableReportSource(items);
		}
	}

	/// <summary>
	/// Секция конфигурации отчетов
	/// </summary>
	public class ReportSection : ConfigurationSection
	{
	}

	/// <summary>
	/// Запись отчета в виде html-таблицы
	/// </summary>
	public class HtmlReportWriter : IReportWriter
	{
		private readonly Encoding _encoding;

		public HtmlReportWriter(Encoding encoding)
		{
			_encoding = encoding;
		}

		public void WriteReport(Report report, Stream destination)
		{
			var html = new StringBuilder();
			// The declared charset is the encoding's WebName, so it matches the bytes produced at
			// the end.
			html.AppendFormat("<html><head><meta charset=\"{0}\"/></head><body>", _encoding.WebName);
			if (!string.IsNullOrEmpty(report.TextFields.Title))
				html.AppendFormat("<h3>{0}</h3>", WebUtility.HtmlEncode(report.TextFields.Title));
			html.Append("<table border=\"1\"><tr>");
			foreach (var f in report.DataFields)
				html.AppendFormat("<th align=\"{0}\">{1}</th>", f.HeaderStyle.HorizontalAlignment.ToString().ToLower(), WebUtility.HtmlEncode(f.HeaderText));
			html.Append("</tr>");
			foreach (var item in report.Source.GetItems())
			{
				html.Append("<tr>");
				foreach (var f in report.DataFields)
				{
					// The value is HTML-encoded before the optional bold tags are added, so
					// characters such as < in the data show as text while the bold styling still
					// applies.
					var text = WebUtility.HtmlEncode(string.Format(f.DataFormatString, report.Source.GetFieldValue(item, f.Name)));
					html.AppendFormat("<td align=\"{0}\">{1}</td>", f.DataStyle.HorizontalAlignment.ToString().ToLower(), f.DataStyle.Bold ? "<b>" + text + "</b>" : text);
				}
				html.Append("</tr>");
			}
			html.Append("</table>");
			if (!string.IsNullOrEmpty(report.TextFields.Footer))
				html.AppendFormat("<p>{0}</p>", WebUtility.HtmlEncode(report.TextFields.Footer));
			html.Append("</body></html>");
			// The page is built in memory and written in one call; the stream is neither flushed
			// nor closed here.
			var bytes = _encoding.GetBytes(html.ToString());
			destination.Write(bytes, 0, bytes.Length);
		}
	}
}
