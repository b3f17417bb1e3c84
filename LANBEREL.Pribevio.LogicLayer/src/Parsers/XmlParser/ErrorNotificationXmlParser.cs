/*
 * Reads back the error notification XML, giving the title and, for each стадия element below the
 * стадииОбработки node, that element's values as a list of strings.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Pribevio.LogicLayer.Parsers;
using LANBEREL.Repository;

namespace LANBEREL.Pribevio.LogicLayer.Parsers.XmlParser
{
    public class ErrorNotificationXmlParser : LANBEREL.Repository.XmlParser
    {
        private readonly string TITLE = "заголовок";
        private readonly string ITERATIONS = "стадииОбработки";
        private readonly string ITERATION = "стадия";

        public ErrorNotificationXmlParser(Stream docStream)
            : base(XElement.Load(XmlReader.Create(docStream)))
        {
        }

        public string GetTitle()
        {
            return GetNodeValue(TITLE);
        }

        public List<List<string>> GetIterationsInfos()
        {
            var iterations = GetIterations();

            var iterationInfos = new List<List<string>>();

            foreach (var iteration in iterations)
            {
                var historyInfo = new List<string>();

                // Descendants returns every nested element in document order, so the six child
                // elements written by the HTML parser give their six values in that order; any
                // deeper nesting would add extra entries.
                foreach (var iterationProperty in iteration.Descendants())
                {
                    historyInfo.Add(iterationProperty.Value);
                }

                iterationInfos.Add(historyInfo);
            }

            return iterationInfos;
        }

        private IEnumerable<XElement> GetIterations()
        {
            var iterations = new List<XElement>();
            iterations.AddRange(GetNode(ITERATIONS).Descendants(ITERATION));

            return iterations;
        }
    }
}
