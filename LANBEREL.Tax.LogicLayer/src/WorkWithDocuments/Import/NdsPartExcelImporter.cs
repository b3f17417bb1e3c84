using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using OfficeOpenXml;
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import
{
    /// <summary>
    /// Reads the rows of a book (the first worksheet; data rows are those whose first cell holds
    /// the row number) and writes them as the XML file of the declaration section. Each column
    /// goes to the place its spec names: "Name" an attribute of the row, "Name/" child elements
    /// (a cell may list several values separated by ';'), "Elem@Name" an attribute of a child
    /// element, "Elem@ИНН" and "Elem@КПП" the participant's СведЮЛ or СведИП by the INN length.
    /// The book's totals are the sums of the rows' values that they total.
    /// </summary>
    internal abstract class NdsPartExcelImporter : INdsPartExcelImporter
    {
        private readonly IProgressReport _progress;
        private readonly string _documentId;
        private readonly IFormInfo _info;
        private readonly IVariableResources _varRes;

        protected NdsPartExcelImporter(IProgressReport progress, string documentId, IFormInfo info, IVariableResources varRes)
        {
            _progress = progress;
            _documentId = documentId;
            _info = info;
            _varRes = varRes;
        }

        /// <summary>Элемент книги (КнигаПокуп, КнигаПрод)</summary>
        protected abstract string BookElement { get; }

        /// <summary>Элемент строки книги (КнПокСтр, КнПродСтр)</summary>
        protected abstract string RowElement { get; }

        /// <summary>Назначение столбцов по порядку</summary>
        protected abstract string[] Columns { get; }

        /// <summary>Итоги книги: атрибут строки и атрибут книги, в который идёт его сумма по строкам</summary>
        protected abstract IDictionary<string, string> Totals { get; }

        public void Import(string fileName, Stream targetStream)
        {
            var document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "windows-1251", null));
            var file = (XmlElement)document.AppendChild(document.CreateElement("Файл"));
            file.SetAttribute("ИдФайл", _documentId);
            file.SetAttribute("ВерсПрог", string.Format("{0} {1}", _varRes.ProductName, _varRes.ProductVersion).Trim());
            if (_info.Version.HasValue)
                file.SetAttribute("ВерсФорм", _info.Version.Value.ToString("0.00", CultureInfo.InvariantCulture));
            var doc = (XmlElement)file.AppendChild(document.CreateElement("Документ"));
            doc.SetAttribute("Индекс", _info.KND);
            doc.SetAttribute("НомКорр", "0");
            var book = (XmlElement)doc.AppendChild(document.CreateElement(BookElement));

            using (var package = new ExcelPackage(new FileInfo(fileName)))
            {
                var sheet = package.Workbook.Worksheets.First();
                if (sheet.Dimension != null)
                {
                    for (int row = sheet.Dimension.Start.Row; row <= sheet.Dimension.End.Row; row++)
                    {
                        int number;
                        if (!int.TryParse(CellText(sheet, row, 1), out number))
                            continue;
                        var line = (XmlElement)book.AppendChild(document.CreateElement(RowElement));
                        for (int column = 0; column < Columns.Length; column++)
                            WriteCell(line, Columns[column], CellText(sheet, row, column + 1));
                        _progress.ReportProgress(string.Format("Строка {0}", number));
                    }
                }
            }
            WriteTotals(book);

            using (var writer = XmlWriter.Create(targetStream, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251), Indent = true, CloseOutput = false }))
                document.Save(writer);
            targetStream.Position = 0;
        }

        /// <summary>
        /// Each total is written when a row carries the value it sums.
        /// </summary>
        private void WriteTotals(XmlElement book)
        {
            foreach (var total in Totals)
            {
                var values = book.ChildNodes.OfType<XmlElement>().Select(r => r.GetAttribute(total.Key)).Where(v => v.Length > 0).ToList();
                if (values.Any())
                    book.SetAttribute(total.Value, values.Sum(v => decimal.Parse(v, NumberStyles.Number, CultureInfo.InvariantCulture)).ToString("0.00", CultureInfo.InvariantCulture));
            }
        }

        private static string CellText(ExcelWorksheet sheet, int row, int column)
        {
            var value = sheet.Cells[row, column].Value;
            if (value == null)
                return string.Empty;
            if (value is DateTime)
                return ((DateTime)value).ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
            if (value is double)
                return ((double)value).ToString("0.##", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
        }

        private static void WriteCell(XmlElement line, string spec, string value)
        {
            if (value.Length == 0)
                return;
            if (spec.EndsWith("/"))
            {
                foreach (var item in value.Split(';').Select(v => v.Trim()).Where(v => v.Length > 0))
                    line.AppendChild(line.OwnerDocument.CreateElement(spec.TrimEnd('/'))).InnerText = item;
                return;
            }
            var at = spec.IndexOf('@');
            if (at < 0)
            {
                line.SetAttribute(spec, value);
                return;
            }
            var elementName = spec.Substring(0, at);
            var attribute = spec.Substring(at + 1);
            var element = line[elementName] ?? (XmlElement)line.AppendChild(line.OwnerDocument.CreateElement(elementName));
            if (attribute == "ИНН")
            {
                var participant = (XmlElement)element.AppendChild(line.OwnerDocument.CreateElement(value.Length == 12 ? "СведИП" : "СведЮЛ"));
                participant.SetAttribute(value.Length == 12 ? "ИННФЛ" : "ИННЮЛ", value);
            }
            else if (attribute == "КПП")
            {
                var participant = element["СведЮЛ"];
                if (participant != null)
                    participant.SetAttribute("КПП", value);
            }
            else
            {
                element.SetAttribute(attribute, value);
            }
        }
    }
}
