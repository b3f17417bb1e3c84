/*
 * Reads back the report receipt XML: the title, the stage entries under the processing table and
 * the sending entries under the history table. Each entry becomes a list of its descendant element
 * values, so the element layout written by the HTML receipt parser decides what each position
 * holds.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Repository;

namespace LANBEREL.Pribevio.LogicLayer.Parsers.XmlParser
{
    public class ReportAcceptedXmlParser : LANBEREL.Repository.XmlParser
    {
        private readonly string TITLE = "заголовок";
        private readonly string ITERATIONS_TABLE = "таблицаОбработки";
        private readonly string ITERATION = "стадия";
        private readonly string HISTORY_TABLE = "таблицаИстории";
        private readonly string HISTORY = "отправка";

        public ReportAcceptedXmlParser(Stream docStream) : base(XElement.Load(XmlReader.Create(docStream)))
        {
        }

        public string GetTitle()
        {
            return GetNodeValue(TITLE);
        }

        public List<List<string>> GetIterationsInfos()
        {
            var iterations = GetItertions();

            var iterationInfos = new List<List<string>>();

            foreach (var iteration in iterations)
            {
                var historyInfo = new List<string>();

                // Descendants walks all nested elements in document order; for the six flat
                // children of a stage, positions 0 to 5 follow the order in which they were
                // written.
                foreach (var iterationProperty in iteration.Descendants())
                {
                    historyInfo.Add(iterationProperty.Value);
                }

                iterationInfos.Add(historyInfo);
            }
            return iterationInfos;
        }

        public List<List<string>> GetHistoriesInfos()
        {
            var histories = GetHistories();

            var historyInfos = new List<List<string>>();

            foreach (var history in histories)
            {
                var historyInfo = new List<string>();

                // For a sending entry with five flat children, the list holds five values in
                // written order.
                foreach (var historyProperty in history.Descendants())
                {
                    historyInfo.Add(historyProperty.Value);
                }

                historyInfos.Add(historyInfo);
            }
            return historyInfos;
        }

        private IEnumerable<XElement> GetHistories()
        {
            var histories = new List<XElement>();
            // Descendants is used rather than Elements, so matching entries nested at any depth
            // below the history table are collected.
            histories.AddRange(GetNode(HISTORY_TABLE).Descendants(HISTORY));

            return histories;
        }

        private  IEnumerable<XElement> GetItertions()
        {
            var iterations = new List<XElement>();
            iterations.AddRange(GetNode(ITERATIONS_TABLE).Descendants(ITERATION));

            return iterations;
        }
    }
}
