/*
 * Reads analytic values from report XML and writes them into another report, guided by a
 * configuration loaded once from an embedded resource. Source paths yield values tagged with the
 * source ID and, for grouped paths, the index of the group element. GetObjectiveReportingDatas
 * picks documents by period codes and rule groups and maps their stored values to target paths.
 * GetModifiedContent writes those values, cloning group elements when the target has too few, and
 * ClearReportingDataFileds empties the same targets. Load and Save keep the caller's stream
 * rewound and return a fresh stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Comparers;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Аналитическая информация отчётов по конфигурации (встроенный ресурс ReportingDataManageConfig.xml):
    /// значения берутся из содержимого по XPath источников; при вставке в другой отчёт пишутся по
    /// XPath целевых данных. У сгруппированных путей GroupBy выбирает элементы группы, путь
    /// вычисляется от каждого из них, а номер элемента служит идентификатором группы.
    /// </summary>
    public class ReportingDataManageService : IReportingDataManageService
    {
        private const string ConfigResourceName = "LANBEREL.Tax.LogicLayer.Services.ReportingDataManageConfig.xml";
        /// <summary>
        /// Windows-1251 code page, used when the written document declares no encoding.
        /// </summary>
        private static readonly Encoding DefaultEncoding = Encoding.GetEncoding(1251);

        public ReportingDataManageService()
        {
            // The configuration is built once per service instance, so every call uses the same
            // parsed configuration.
            using (var configStream = typeof(ReportingDataManageService).Assembly.GetManifestResourceStream(ConfigResourceName))
            {
                Config = new ReportingDataManageServiceConfig(configStream);
            }
        }

        public IReportingDataManageServiceConfig Config { get; private set; }

        public IEnumerable<IReportingDataInfo> GetReportingDataInfos(IDocument document)
        {
            var documentConfig = GetDocumentConfig(document.Knd, document.Version);
            // A form without configuration, or a document without content, yields an empty
            // sequence instead of an error.
            return documentConfig == null || document.Content == null
                ? Enumerable.Empty<IReportingDataInfo>()
                : GetReportingDataInfos(document.Content, documentConfig);
        }

        public IEnumerable<IReportingDataInfo> GetReportingDataInfos(IDocument document, IReportingDocumentConfig documentConfig)
        {
            return GetReportingDataInfos(document.Content, documentConfig);
        }

        public IEnumerable<IReportingDataInfo> GetReportingDataInfos(Stream documentContent, string knd, decimal version)
        {
            var documentConfig = GetDocumentConfig(knd, version);
            return documentConfig == null
                ? Enumerable.Empty<IReportingDataInfo>()
                : GetReportingDataInfos(documentContent, documentConfig);
        }

        public IEnumerable<IReportingDataInfo> GetReportingDataInfos(Stream documentContent, IReportingDocumentConfig documentConfig)
        {
            var xml = Load(documentContent);
            var result = new List<IReportingDataInfo>();
            foreach (var source in documentConfig.GetSourceReportingDatas())
            {
                if (string.IsNullOrEmpty(source.GroupBy))
                {
                    result.AddRange(Values(xml, source.Path).Select(v => new ReportingDataInfo(source.ID, v, null)));
                    continue;
                }

                // Group identifiers are the zero-based positions of the GroupBy matches in
                // document order; three matched rows give "0", "1" and "2", and the path is
                // evaluated relative to each row.
                var groups = xml.XPathSelectElements(source.GroupBy).ToList();
                for (int i = 0; i < groups.Count; i++)
                {
                    var groupIdentifier = i.ToString();
                    result.AddRange(Values(groups[i], source.Path).Select(v => new ReportingDataInfo(source.ID, v, groupIdentifier)));
                }
            }
            return result;
        }

        public Stream GetModifiedContent(Stream documentContent, IEnumerable<IObjectiveReportingDataInfo> objectiveCollection, out bool isDynamicAdded)
        {
            isDynamicAdded = false;
            var xml = Load(documentContent);
            foreach (var info in objectiveCollection.Where(i => string.IsNullOrEmpty(i.GroupBy)))
            {
                SetValue(xml.Root, info.Path, info.Value);
            }

            // Группы заполняются по порядку идентификаторов; недостающий элемент группы
            // добавляется копией последнего.
            foreach (var byGroup in objectiveCollection.Where(i => !string.IsNullOrEmpty(i.GroupBy)).GroupBy(i => i.GroupBy))
            {
                // Identifiers are matched to group elements by their order of first appearance,
                // not by their value; if "2" comes before "0", then "2" fills the first element.
                var groupIds = byGroup.Select(i => i.GroupIdentifier).Distinct().ToList();
                for (int i = 0; i < groupIds.Count; i++)
                {
                    // Elements are selected again on every pass so that a clone added in the
                    // previous pass is counted; if the group path matches nothing in the document,
                    // the whole group is skipped.
                    var elements = xml.XPathSelectElements(byGroup.Key).ToList();
                    if (elements.Count == 0)
                        break;
                    XElement element;
                    if (i < elements.Count)
                    {
                        element = elements[i];
                    }
                    else
                    {
                        // Each pass adds at most one element, so here i equals the count, and the
                        // last element is copied together with the values just written into it;
                        // paths not set for the new identifier keep those copied values. One
                        // existing row with identifiers "0", "1" and "2" ends up as three rows.
                        element = new XElement(elements.Last());
                        elements.Last().AddAfterSelf(element);
                        isDynamicAdded = true;
                    }
                    foreach (var info in byGroup.Where(x => x.GroupIdentifier == groupIds[i]))
                    {
                        SetValue(element, info.Path, info.Value);
                    }
                }
            }
            return Save(xml);
        }

        /// <summary>
        /// Удаляет из документа значения, которые заполняются аналитической информацией.
        /// </summary>
        public Stream ClearReportingDataFileds(Stream documentContent, string knd, decimal version)
        {
            var xml = Load(documentContent);
            var documentConfig = GetDocumentConfig(knd, version);
            if (documentConfig != null)
            {
                foreach (var data in documentConfig.GetObjectiveRuleGroups().SelectMany(g => g.ObjectiveDatas))
                {
                    // Ungrouped data is cleared relative to the root, and grouped data in every
                    // element matched by GroupBy.
                    var contexts = string.IsNullOrEmpty(data.GroupBy)
                        ? new XElement[] { xml.Root }
                        : xml.XPathSelectElements(data.GroupBy).ToArray();
                    foreach (var context in contexts)
                    {
                        // The path must select nodes, because a scalar XPath result fails this
                        // cast; the list is built first so that removing attributes does not
                        // disturb the evaluation.
                        foreach (var node in ((IEnumerable<object>)context.XPathEvaluate(data.Path)).ToList())
                        {
                            var attribute = node as XAttribute;
                            if (attribute != null)
                                attribute.Remove();
                            var element = node as XElement;
                            if (element != null)
                                element.Value = string.Empty;
                        }
                    }
                }
            }
            return Save(xml);
        }

        /// <summary>
        /// Документы отбираются по кодам периодов конфигурации и правилу каждой группы; из
        /// отобранных берутся сохранённые значения источников, указанных в группе.
        /// </summary>
        public IEnumerable<IObjectiveReportingDataInfo> GetObjectiveReportingDatas(IEnumerable<IDocument> documents, IReportingDocumentConfig documentConfig, CriteriaArgs args)
        {
            // The documents are listed once because they are filtered again for each group.
            var documentList = documents.ToList();
            var periodCriterion = new AvailablePeriodCodesCriterion(documentConfig.AvailablePeriodCodes);
            var result = new List<IObjectiveReportingDataInfo>();
            foreach (var group in documentConfig.GetObjectiveRuleGroups())
            {
                // A document must both have an allowed period code and satisfy the group's own
                // rule.
                var criterion = periodCriterion.And(group.SelectionRule.GetCriterion());
                foreach (var document in documentList.Where(d => criterion.Compare(d, args)))
                {
                    foreach (var objective in group.ObjectiveDatas)
                    {
                        // Stored values keep the group identifier they got when they were read, so
                        // values read from the nth source group element are written to the nth
                        // target element, as long as the identifiers arrive in that order.
                        result.AddRange(document.ReportingDatas
                            .Where(rd => rd.SourceID == objective.SourceID)
                            .Select(rd => new ObjectiveReportingDataInfo(objective.Path, rd.Value, objective.GroupBy, rd.GroupIdentifier)));
                    }
                }
            }
            return result;
        }

        private IReportingDocumentConfig GetDocumentConfig(string knd, decimal version)
        {
            // Версия формы - две первые части: 5.01 - 5.1, 3 - 3.0.
            var parts = version.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.');
            var formVersion = parts.Length < 2 ? new Version(int.Parse(parts[0]), 0) : new Version(parts[0] + "." + parts[1]);
            return Config.GetDocumentConfig(knd, formVersion);
        }

        private static IEnumerable<string> Values(XNode context, string path)
        {
            // XPathEvaluate returns either a node sequence or a single boolean, number or string;
            // a scalar becomes one value, so a count() that gives 3 yields "3".
            var result = context.XPathEvaluate(path);
            var nodes = result as IEnumerable<object>;
            if (nodes == null)
                return new[] { Convert.ToString(result, System.Globalization.CultureInfo.InvariantCulture) };
            // Attributes and elements give their text, and an element's text includes all of its
            // descendants; other nodes, such as text nodes, give their ToString.
            return nodes.Select(n => n is XAttribute ? ((XAttribute)n).Value : n is XElement ? ((XElement)n).Value : n.ToString()).ToList();
        }

        /// <summary>
        /// Путь к атрибуту (".../@Имя") создаёт атрибут у найденного элемента, путь к элементу
        /// меняет его значение.
        /// </summary>
        private static void SetValue(XElement context, string path, string value)
        {
            // Only the part after the last slash decides the case: "A/B/@C" sets attribute C on
            // every element matched by "A/B", and "@C" sets it on the context itself.
            var slash = path.LastIndexOf('/');
            var last = path.Substring(slash + 1);
            if (last.StartsWith("@"))
            {
                var parentPath = slash <= 0 ? "." : path.Substring(0, slash);
                foreach (var element in context.XPathSelectElements(parentPath))
                {
                    element.SetAttributeValue(last.Substring(1), value);
                }
                return;
            }
            // An element path changes only elements that already exist; nothing is created when no
            // element matches.
            foreach (var element in context.XPathSelectElements(path))
            {
                element.Value = value;
            }
        }

        private static XDocument Load(Stream content)
        {
            content.Position = 0;
            var xml = XDocument.Load(content);
            content.Position = 0;
            return xml;
        }

        private static Stream Save(XDocument xml)
        {
            var encoding = DefaultEncoding;
            if (xml.Declaration != null && !string.IsNullOrEmpty(xml.Declaration.Encoding))
                encoding = Encoding.GetEncoding(xml.Declaration.Encoding);
            var result = new MemoryStream();
            // leaveOpen keeps the MemoryStream usable after the writer is disposed, which flushes
            // it; the caller owns the returned stream, which is positioned at its start.
            using (var writer = new StreamWriter(result, encoding, 4096, true))
            {
                xml.Save(writer);
            }
            result.Position = 0;
            return result;
        }

        private sealed class ObjectiveReportingDataInfo : IObjectiveReportingDataInfo
        {
            public ObjectiveReportingDataInfo(string path, string value, string groupBy, string groupIdentifier)
            {
                Path = path;
                Value = value;
                GroupBy = groupBy;
                GroupIdentifier = groupIdentifier;
            }

            public string Path { get; private set; }
            public string Value { get; private set; }
            public string GroupBy { get; private set; }
            public string GroupIdentifier { get; private set; }
        }
    }
}
