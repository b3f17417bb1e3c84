/*
 * Turns an HTML report receipt into an XML stream holding a title and two tables. Every lookup
 * starts from the children of the page's first node's last child. The first table there holds
 * processing stages and the last table holds the sending history, and row 0 of each is skipped.
 * GetXml builds both dictionaries, converts each entry to an element by fixed list positions, and
 * writes them together with the title under a single root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Xml;
using System.Xml.Linq;
using HtmlAgilityPack;

namespace LANBEREL.Pribevio.LogicLayer.Parsers
{
    public class ReportAcceptHtmlToXmlParser : HtmlParser
    {
        public ReportAcceptHtmlToXmlParser(Stream documentStream) : base(documentStream)
        {
        }

        public Stream GetXml()
        {
            var xmlStorage = new MemoryStream();

            // The StreamWriter makes the written XML text UTF-8 encoded.
            using (var writer = XmlWriter.Create(new StreamWriter(xmlStorage, System.Text.Encoding.UTF8)))
            {
                var iterations = GetIterationsInfos();
                var histories = GetSendHistoryInfos();

                var iterationsTable = GetIterationsTableXml(iterations);
                var histpryTable = GetHistoriesTableXml(histories);

                var document = new XElement("квитанцияПолучениеРасчета",
                                            new XElement("заголовок", GetTitle()),
                                            new XElement("таблицы", iterationsTable, histpryTable));

                document.Save(writer);
            }

            return xmlStorage;
        }

        public string GetTitle()
        {
            // The title is built from these children: the first child's text with CRLF pairs
            // removed, then the first b element's text, then the text of the node right after that
            // b.
            var titles = _documentForParse.DocumentNode.FirstChild.LastChild.ChildNodes;

            return titles.First().InnerText.Replace("\r\n", "")
                + titles.First(n => n.Name == "b").InnerText
                 + (titles.First(n => n.Name == "b").NextSibling.InnerText);
        }

        /// <summary>
        /// Возвращает пронумерованный список информации о каждой итерации. . Информация о стадии -  название, статус, дата, код ошибки, описание, ссылка на отчет.
        /// </summary>
        public Dictionary<int, List<string>> GetIterationsInfos()
        {
            var iterationRows = GetIterationRows(GetIterationsTable(_documentForParse.DocumentNode));

            var iterations = new Dictionary<int, List<string>>();

            // Row 0 is skipped, so keys run from 1 to the row count minus one; three tr rows give
            // keys 1 and 2.
            for (int i = 1; i <= iterationRows.Count() - 1; i++)
            {
                iterations.Add(i, GetIterationInfo(i));
            }

            return iterations;
        }

        public Dictionary<int, List<string>> GetSendHistoryInfos()
        {
            var sendHistoryRows = GetSendHistorynRows(GetSendHistoryTable(_documentForParse.DocumentNode));

            var histories = new Dictionary<int, List<string>>();

            // Numbering works as for stage rows, so with one or no tr row the dictionary is empty.
            for (int i = 1; i <= sendHistoryRows.Count() - 1; i++)
            {
                histories.Add(i, GetSendHistoryInfo(i));
            }

            return histories;
        }

        private XElement GetHistoriesTableXml(Dictionary<int, List<string>> allHistories)
        {
            var iterationTable = new XElement("таблицаИстории");
            // Each history list must hold at least five strings; positions 0 to 4 fill the five
            // child elements in the order written.
            foreach (int historyNumber in allHistories.Keys)
            {
                var iterationInfo = allHistories[historyNumber];
                var iteration = new XElement("отправка",
                                             new XElement("идентификатор", iterationInfo[0]),
                                             new XElement("год", iterationInfo[1]),
                                             new XElement("квартал", iterationInfo[2]),
                                             new XElement("статус", iterationInfo[3]),
                                             new XElement("дата", iterationInfo[4])
                    );

                iterationTable.Add(iteration);
            }

            return iterationTable;
        }

        private XElement GetIterationsTableXml(Dictionary<int, List<string>> allIterations)
        {
            var iterationTable = new XElement("таблицаОбработки");
            // Each stage list must hold at least six strings; positions 0 to 5 fill the six child
            // elements in order, matching what GetIterationInfo adds.
            foreach (int iterationInfoNumber in allIterations.Keys)
            {
                var iterationInfo = allIterations[iterationInfoNumber];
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


        private HtmlNode GetIterationsTable(HtmlNode document)
        {
            // Takes the first table among these children, while GetSendHistoryTable takes the last
            // one from the same list, so a page with a single table there returns that table for
            // both.
            return document.FirstChild.LastChild.ChildNodes.First(n => n.Name == "table");
        }

        /// <summary>
        /// Возвращает каждую запись из таблицы стадий обработки. 
        /// </summary>
        private List<HtmlNode> GetIterationRows(HtmlNode itertionTable)
        {
            // Only direct tr children are kept, and the indices used by GetIterationInfo refer to
            // this filtered list.
            return itertionTable.ChildNodes.Where(n => n.Name == "tr").ToList();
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

            // Cells sit at even child indices with one other node between them, and the status
            // text is three first-child levels deep in its cell.
            var status = iterationRow.ChildNodes[2].FirstChild.FirstChild.FirstChild.InnerText;
            info.Add(status);

            var date = iterationRow.ChildNodes[4].InnerText;
            info.Add(date);

            var errorCode = iterationRow.ChildNodes[6].InnerText;
            info.Add(errorCode);

            var errorDescription = iterationRow.ChildNodes[8].InnerText;
            info.Add(errorDescription);

            var action = iterationRow.ChildNodes[10];
            // A cell with only one child node yields an empty string, so the list always ends with
            // a sixth entry.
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

        private HtmlNode GetSendHistoryTable(HtmlNode document)
        {
            return document.FirstChild.LastChild.ChildNodes.Last(n => n.Name == "table");
        }

        private List<HtmlNode> GetSendHistorynRows(HtmlNode sendHistoryTable)
        {
            return sendHistoryTable.ChildNodes.Where(n => n.Name == "tr").ToList();
        }

        private List<string> GetSendHistoryInfo(int sendNumber)
        {
            var info = new List<string>();

            // History rows are found the same way as stage rows: located again on each call and
            // indexed in the filtered tr list.
            var sendHistoryRow = GetSendHistorynRows(GetSendHistoryTable(_documentForParse.DocumentNode))[sendNumber];

            var id = sendHistoryRow.FirstChild.InnerText;
            info.Add(id);

            // Fields come from child indices 0, 2, 4, 6 and 8; the fifth value, from index 8,
            // becomes the last element written by GetHistoriesTableXml.
            var year = sendHistoryRow.ChildNodes[2].InnerText;
            info.Add(year);

            var quarter = sendHistoryRow.ChildNodes[4].InnerText;
            info.Add(quarter);

            var status = sendHistoryRow.ChildNodes[6].InnerText;
            info.Add(status);

            var header = sendHistoryRow.ChildNodes[8].InnerText;
            info.Add(header);

            return info;
        }

        /// <summary>
        /// Возвращает ссылку на отчет. 
        /// </summary>
        private string GetReportReference(HtmlNode iteration)
        {
            // Returns the value of the first attribute of the first direct a child exactly as
            // found, with no host prefix, or an empty string when the cell has no a child.
            var link = iteration.ChildNodes.FirstOrDefault(n => n.Name == "a");
            if (link != null)
            {
                return link.Attributes.First().Value;
            }
            return "";
        }

    }

}
