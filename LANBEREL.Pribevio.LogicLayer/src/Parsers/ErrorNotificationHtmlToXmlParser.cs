/*
 * Turns an HTML error notification into an XML stream by walking fixed paths through the markup.
 * The page is loaded once in the constructor. Each lookup then restarts at the root, finds the
 * main layout table, takes its third row and descends through a nested table and a div to reach
 * either a bold caption or the stage table. GetXml collects the stage rows through
 * GetIterationsInfos, converts them to elements and wraps them with the caption under one root. A
 * change in page layout makes the First calls or index reads throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using HtmlAgilityPack;

namespace LANBEREL.Pribevio.LogicLayer.Parsers
{
    public class ErrorNotificationHtmlToXmlParser
    {
        private HtmlDocument _documentForParse;

        /// <summary>
        /// Reads the page from the stream's current position and decodes it as UTF-8; unlike the
        /// HtmlParser base, it does not reset the position first.
        /// </summary>
        public ErrorNotificationHtmlToXmlParser(Stream documentStream)
        {
            _documentForParse = new HtmlDocument();
            _documentForParse.Load(documentStream, System.Text.Encoding.UTF8);
        }

        private string GetHeader()
        {
            return _documentForParse.DocumentNode
                .ChildNodes.First(n => n.Name == "html")
                .ChildNodes.First(n => n.Name == "head")
                .ChildNodes.First(n => n.Name == "title").InnerText;
        }

        private string GetFooter()
        {
            return GetAllMainTableRows(GetMainTable(_documentForParse.DocumentNode)).Last().InnerText.Replace("&copy;", "");
        }

        /// <summary>
        /// Возвращает пронумерованный список информации о каждой итерации. . Информация о стадии -  название, статус, дата, код ошибки, описание, ссылка на отчет.
        /// </summary>
        public Dictionary<int, List<string>> GetIterationsInfos()
        {
            var iterationRows = GetIterationRows(GetIterationsTable(_documentForParse.DocumentNode));

            var iterations = new Dictionary<int, List<string>>();

            // Row 0 of the stage table is skipped, so keys run from 1 to the row count minus one:
            // four tr rows give keys 1, 2 and 3, and zero or one row gives an empty dictionary.
            for (int i = 1; i <= iterationRows.Count() - 1; i++)
            {
                iterations.Add(i, GetIterationInfo(i));
            }

            return iterations;
        }

        public Stream GetXml()
        {
            var xmlStorage = new MemoryStream();

            // XmlWriter.Create leaves the stream open on dispose by default, so the MemoryStream
            // can still be returned; its position is left at the end of the written XML.
            using (var writer = XmlWriter.Create(xmlStorage))
            {
                var iterations = GetIterationsInfos();

                var iterationTable = GetIterationsTableXml(iterations);

                var document = new XElement("уведомлениеОбОшибке",
                                            new XElement("заголовок", GetTableTitle()),
                                            new XElement("таблица", iterationTable));

                document.Save(writer);
            }

            return xmlStorage;
        }

        private string GetTableTitle()
        {
            var mainTable = GetMainTable(_documentForParse.DocumentNode);

            // Takes the bold text in the div reached from the first cell of the main table's third
            // row, through the nested table's last child and then that node's first child, and
            // prefixes a fixed label to it.
            var table = "Файл Расчета " + GetAllMainTableRows(mainTable)[2]
                .FirstChild.ChildNodes.First(n => n.Name == "table")
                .LastChild.FirstChild.ChildNodes.First(n => n.Name == "div")
                .ChildNodes.First(n => n.Name == "b").InnerText;

            return table;
        }

        private XElement GetIterationsTableXml(Dictionary<int, List<string>> all)
        {
            var iterationTable = new XElement("стадииОбработки");

            foreach (int iterationInfoNumber in all.Keys)
            {
                // Each list needs at least six strings; positions 0 to 5 fill the six child
                // elements in order.
                var iterationInfo = all[iterationInfoNumber];
                var iteration = new XElement("стадия",
                                             new XElement("название", iterationInfo[0]),
                                             new XElement("статус", iterationInfo[1]),
                                             new XElement("дата", iterationInfo[2]),
                                             new XElement("кодОшибки", iterationInfo[3]),
                                             new XElement("описаниеОшибки", iterationInfo[4]),
                                             new XElement("действие", iterationInfo[5])
                    );
                
                iterationTable.Add(iteration);
            }

            return iterationTable;
        }

        /// <summary>
        /// Возвращает основную таблицу.
        /// </summary>
        private HtmlNode GetMainTable(HtmlNode document)
        {
            return document.ChildNodes.First(n => n.Name == "html")
                .ChildNodes.First(n => n.Name == "body")
                .ChildNodes.First(n => n.Name == "table");
        }

        /// <summary>
        /// Возвразает таблицу стадий обработки.
        /// </summary>
        private HtmlNode GetIterationsTable(HtmlNode document)
        {
            // Follows the same route as GetTableTitle, but ends at the table inside the div rather
            // than at the bold caption.
            return GetAllMainTableRows(GetMainTable(_documentForParse.DocumentNode))[2]
                .FirstChild.ChildNodes.First(n => n.Name == "table")
                .LastChild.FirstChild.ChildNodes.First(n => n.Name == "div")
                .ChildNodes.First(n => n.Name == "table");
        }

        /// <summary>
        /// Возвращает все строки основной таблицы. Под таблицей подразумевается основная форма страницы содержащая стадии обработки, параметры сервера и т.п. Т.е. это не таблица стадий обработки.
        /// </summary>
        private List<HtmlNode> GetAllMainTableRows(HtmlNode main)
        {
            // Only direct tr children count, and indices elsewhere refer to this filtered list.
            return main.ChildNodes.Where(n => n.Name == "tr").ToList();
        }

        /// <summary>
        /// Возвращает каждую записть из таблицы стадий обработки. 
        /// </summary>
        private List<HtmlNode> GetIterationRows(HtmlNode document)
        {
            return GetIterationsTable(_documentForParse.DocumentNode).ChildNodes.Where(n => n.Name == "tr").ToList();
        }

        /// <summary>
        /// Возвращает информацию по стадии. Информация о стадии -  название, статус, дата, код ошибки, описание, ссылка на отчет.
        /// </summary>
        private List<string> GetIterationInfo(int iterationNumber)
        {
            var info = new List<string>();

            // The table and its rows are located again on each call, so the index matches the list
            // that GetIterationsInfos counted.
            var iterationRow = GetIterationRows(GetIterationsTable(_documentForParse.DocumentNode))[iterationNumber];

            var iterationName = iterationRow.FirstChild.InnerText;
            info.Add(iterationName);

            // Cells are read at child indices 0, 2, 4, 6, 8 and 10, so one other node, such as
            // whitespace text, is expected between cells; the status text is three first-child
            // levels deep.
            var status = iterationRow.ChildNodes[2].FirstChild.FirstChild.FirstChild.InnerText;
            info.Add(status);

            var date = iterationRow.ChildNodes[4].InnerText;
            info.Add(date);

            var errorCode = iterationRow.ChildNodes[6].InnerText;
            info.Add(errorCode);

            var errorDescription = iterationRow.ChildNodes[8].InnerText;
            info.Add(errorDescription);

            var action = iterationRow.ChildNodes[10];
            // A cell with a single child node gets an empty string, so the list always ends with a
            // sixth entry.
            if (action.ChildNodes.Count > 1)
            {
                var reportReference = GetReportReference(action);
                info.Add(reportReference);
            }
            else
            {
                info.Add("");
            }

            return info;
        }

        /// <summary>
        /// Возвращает ссылку на отчет. 
        /// </summary>
        private string GetReportReference(HtmlNode iteration)
        {
            // Uses the first direct a child and joins a fixed host prefix to the value of its
            // first attribute; with no a child the result is empty.
            var link = iteration.ChildNodes.FirstOrDefault(n => n.Name == "a");
            if (link != null)
            {
                return "http://f4.pribevio.ru" + link.Attributes.First().Value;
            }
            return "";
        }

    }

}
