/*
 * Checks a tax report XML stream against a rule file from the data folder. When fixing is on, it
 * also writes the document back as indented text, with tag and attribute name case taken from the
 * rules. Run loads the source, picks a rule file from the root element, its first children or a
 * catalog lookup, and passes it to CheckBySchema. ProcessNode walks the rule elements in order
 * while one ref index moves through the document element's children; CheckNode, CheckValue and the
 * loop, case, if and import handlers share it. Every output line goes through WriteLine, which
 * also advances lineNumber, so errors carry output line numbers.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace TALMETRA.Etalon
{
    /// <summary>
    /// Declares no fields of its own; fix, output, outputWriter, counters, lineNumber, messages,
    /// dataRoot and the summary fields it touches are inherited from CheckerEngine, and Run resets
    /// only lineNumber, the source position and counters.
    /// </summary>
    internal class XmlCheckerEngine : CheckerEngine
    {
        public XmlCheckerEngine(System.IO.Stream source, System.IO.Stream output, List<TaxSummary> summary, string path)
            : base(source, output, summary, path)
        {
        }

        /// <summary>
        /// Returns the messages gathered during one pass. A well-formed document is checked and,
        /// when fixing, rewritten through outputWriter. A document that fails to load gets one
        /// error and, when fixing, is copied byte for byte to output.
        /// </summary>
        public override IEnumerable<ReportMessage> Run()
        {
            if (fix)
            {
                // The writer encodes with code page 1251 and is created only when fixing, so every
                // WriteLine and Flush call on it sits behind the same fix check.
                outputWriter = new System.IO.StreamWriter(output, System.Text.Encoding.GetEncoding(1251));
            }

            // Starts at 1 because WriteLine increments after each line, so errors added before a
            // line is written carry that line's number.
            lineNumber = 1;
            // Rewinds so Load reads from the start even if the stream was read before; the
            // byte-copy branch below rewinds again for the same reason.
            source.Position = 0;

            // Counter entries are keyed by upper-cased name and would otherwise carry counts from
            // an earlier Run into this document's checks.
            counters.Clear();

            XmlDocument xml = new XmlDocument();
            bool wellFormed = true;

            try
            {
                xml.Load(source);

                if (xml.ChildNodes[1].Attributes["xsi:noNamespaceSchemaLocation"] != null)
                {
                }
            }
            catch
            {
                // Any exception thrown inside the try marks the document as not XML, so none of
                // the rule-file selection below runs.
                wellFormed = false;
            }

            if (wellFormed)
            {
                // An empty name means the document is not yet identified; each later stage runs
                // only while it is still empty, so the first stage that sets it wins.
                string schemaFile = "";

                // Throughout Run the root element is read as ChildNodes[1], which presumes the
                // document's first node is the XML declaration.
                if (xml.ChildNodes[1].Name == "НДФЛ2")
                {
                    schemaFile = "format\\2ndfl\\2ndfl401.xml";
                }
                else
                {
                    if (xml.ChildNodes[1].HasChildNodes)
                    {
                        bool is502 = false;

                        // The 2-НДФЛ rule files are also chosen when the first child is СВРЕКВ in
                        // any letter case, or when the second child carries КНД equal to 1151078.
                        if (xml.ChildNodes[1].ChildNodes[0].Name.ToUpper() == "СВРЕКВ")
                        {
                            is502 = true;
                        }
                        else
                        {
                            // Guards ChildNodes[1] so a root with one child skips the КНД probe
                            // instead of failing on a null node.
                            if (xml.ChildNodes[1].ChildNodes.Count >= 2)
                            {
                                if (xml.ChildNodes[1].ChildNodes[1].Attributes["КНД"] != null)
                                {
                                    if (xml.ChildNodes[1].ChildNodes[1].Attributes["КНД"].Value == "1151078")
                                    {
                                        is502 = true;
                                    }
                                }
                            }
                        }

                        if (is502)
                        {
                            schemaFile = "format\\2ndfl\\2ndfl502.xml";
                            // A root ВерсФорм of exactly 5.01 switches to the 501 file; any other
                            // or missing version keeps the 502 file.
                            if (xml.ChildNodes[1].Attributes["ВерсФорм"] != null)
                            {
                                if (xml.ChildNodes[1].Attributes["ВерсФорм"].Value == "5.01")
                                {
                                    schemaFile = "format\\2ndfl\\2ndfl501.xml";
                                }
                            }
                        }
                    }
                }

                if (schemaFile.Length == 0)
                {
                    // Compared in upper case, so ФайлПФР and ФАЙЛПФР both select the PFR rule
                    // file.
                    if (xml.ChildNodes[1].Name.ToUpper() == "ФАЙЛПФР")
                    {
                        schemaFile = "format\\pfr\\master.xml";
                    }
                }

                // The catalog lists SCHEMA entries with knd, ver, start, end, key and name
                // attributes; it is searched first by the first child's КНД, then by the root's
                // schema location.
                if (schemaFile.Length == 0)
                {
                    // read schemas catalog
                    XPathNavigator schemasNav = (new XPathDocument(dataRoot + "format\\xml\\schemas.xml")).CreateNavigator();

                    if (xml.ChildNodes[1].HasChildNodes)
                    {
                        // The catalog lookup by КНД runs only when the first child of the root
                        // carries a КНД attribute.
                        if (xml.ChildNodes[1].ChildNodes[0].Attributes["КНД"] != null)
                        {
                            string period = "";
                            string year = "";
                            DateTime date;

                            if (xml.ChildNodes[1].ChildNodes[0].Attributes["Период"] != null)
                            {
                                period = xml.ChildNodes[1].ChildNodes[0].Attributes["Период"].Value;
                            }

                            if (xml.ChildNodes[1].ChildNodes[0].Attributes["ОтчетГод"] != null)
                            {
                                year = xml.ChildNodes[1].ChildNodes[0].Attributes["ОтчетГод"].Value;
                            }

                            // A date is always set before the catalog search. With a report year
                            // it comes from GetPeriodDate; otherwise it comes from ДатаДок, or
                            // falls back to a fixed extreme when ДатаДок is missing or unreadable.
                            if (year.Length != 0)
                            {
                                date = GetPeriodDate(period, year);
                            }
                            else
                            {
                                if (xml.ChildNodes[1].ChildNodes[0].Attributes["ДатаДок"] != null)
                                {
                                    string docDate = xml.ChildNodes[1].ChildNodes[0].Attributes["ДатаДок"].Value;

                                    try
                                    {
                                        // DateTime.Parse reads ДатаДок with the current culture's
                                        // date format.
                                        date = DateTime.Parse(docDate);
                                    }
                                    catch
                                    {
                                        // An unreadable document date becomes DateTime.MinValue,
                                        // which falls inside only a catalog range whose start
                                        // parses to that same earliest instant.
                                        date = DateTime.MinValue;
                                    }
                                }
                                else
                                {
                                    date = DateTime.MaxValue;
                                    // One day under DateTime.MaxValue, so without year or document
                                    // date only a catalog range ending at least that late can
                                    // match.
                                    date = date.AddDays(-1);
                                }
                            }

                            // Selects every catalog SCHEMA whose knd equals the first child's КНД
                            // value; the value is placed between single quotes as is.
                            XPathNodeIterator schemasNodesF = schemasNav.Select(String.Format("/SCHEMAS/SCHEMA[@knd='{0}']", xml.ChildNodes[1].ChildNodes[0].Attributes["КНД"].Value));

                            // For period 50 the match is by the root's ВерсФорм against each
                            // entry's ver, not by date; without ВерсФорм nothing is selected here.
                            if (period == "50")
                            {
                                if (xml.ChildNodes[1].Attributes["ВерсФорм"] != null)
                                {
                                    // для 2-НДФЛ
                                    string ver = xml.ChildNodes[1].Attributes["ВерсФорм"].Value;

                                    // There is no break, so when several entries carry the same
                                    // ver the last one in catalog order wins.
                                    while (schemasNodesF.MoveNext())
                                    {
                                        if (schemasNodesF.Current.GetAttribute("ver", "") == ver)
                                        {
                                            schemaFile = schemasNodesF.Current.GetAttribute("name", "");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                while (schemasNodesF.MoveNext())
                                {
                                    // Both bounds are inclusive and parsed on every entry, and the
                                    // last matching entry wins. Example: for date 2015-03-31 with
                                    // ranges 2010-01-01..2014-12-31 and 2015-01-01..2099-12-31,
                                    // only the second entry's name is kept.
                                    if (DateTime.Parse(schemasNodesF.Current.GetAttribute("start", "")) <= date && date <= DateTime.Parse(schemasNodesF.Current.GetAttribute("end", "")))
                                    {
                                        schemaFile = schemasNodesF.Current.GetAttribute("name", "");
                                    }
                                }
                            }
                        }
                    }

                    if (schemaFile.Length == 0)
                    {
                        // это имя файла схемы
                        if (xml.ChildNodes[1].Attributes["xsi:noNamespaceSchemaLocation"] != null)
                        {
                            // Fallback on the root's xsi:noNamespaceSchemaLocation, upper-cased
                            // and matched against the catalog key attribute. Unlike the КНД
                            // search, only the first matching entry is taken.
                            XPathNodeIterator schemasNodes = schemasNav.Select(String.Format("/SCHEMAS/SCHEMA[@key='{0}']", xml.ChildNodes[1].Attributes["xsi:noNamespaceSchemaLocation"].Value.ToUpper()));

                            if (schemasNodes.MoveNext())
                            {
                                schemaFile = schemasNodes.Current.GetAttribute("name", "");
                            }
                        }
                    }
                }

                if (schemaFile.Length == 0)
                {
                    // Файл не идентифицирован.                
                    AddError(0, "Невозможно идентифицировать документ.");
                    // The whole unidentified document is echoed from the Document node at level 0,
                    // so with fixing on the output still receives its content.
                    WriteXml(xml, 0);
                }
                else
                {
                    // Runs the full rule walk; every check, fix note and output line for an
                    // identified document comes from here.
                    CheckBySchema(schemaFile, xml);
                }

                if (fix)
                {
                    // Flushes buffered text into output; the writer is not disposed, so output
                    // stays open for the caller.
                    outputWriter.Flush();
                }
            }
            else
            {
                // Файл не соответствует XML формату
                AddError(0, "Файл не соответствует XML формату.");
                if (fix)
                {
                    source.Position = 0;
                    // Bounded by Length, so ReadByte never reaches its end-of-stream -1 and each
                    // cast byte is a real source byte.
                    while (source.Position < source.Length)
                    {
                        output.WriteByte((byte)source.ReadByte());
                    }
                }
            }

            // Runs on both the well-formed and the non-XML path.
            AddSummary();

            // Run is not an iterator, so all checking has finished before the collection is
            // returned.
            return messages;
        }

        /// <summary>
        /// The rule file's ChildNodes[1] is its root, after the declaration. Matching starts at
        /// index 0 of the XmlDocument itself, so the document's declaration is the first node the
        /// rules see. completeNode is true, so trailing unmatched top-level nodes are reported.
        /// </summary>
        protected void CheckBySchema(string schemaName, XmlDocument xml)
        {
            int xmlIndex = 0;
            XmlDocument schema = new XmlDocument();
            schema.Load(dataRoot + schemaName);
            ProcessNode(schema.ChildNodes[1], xml, ref xmlIndex, true, 0);
        }

        /// <summary>
        /// Interprets one rule element's children in order against xmlRoot's children from
        /// xmlIndex. P checks a tag, V a text value, and LOOP, CASE, IF and IMPORT branch or
        /// include; FUNCTION and unknown names are skipped, while A and ENUM are read by CheckPok
        /// and CheckType. When completeNode is set, any document children left past the final index
        /// are reported and echoed.
        /// </summary>
        protected void ProcessNode(XmlNode schemaRoot, XmlNode xmlRoot, ref int xmlIndex, bool completeNode, int level)
        {
            XmlNode node;
            string nextName;

            for (int schemaIndex = 0; schemaIndex < schemaRoot.ChildNodes.Count; schemaIndex++)
            {
                node = schemaRoot.ChildNodes[schemaIndex];

                if (node.Name == "P")
                {
                    // nextName is the following P's name, or the "<" sentinel when the next rule
                    // is not a P or there is none. CheckNode's document-side sentinel is ">", so
                    // two sentinels never compare equal.
                    if (schemaIndex < schemaRoot.ChildNodes.Count - 1)
                    {
                        if (schemaRoot.ChildNodes[schemaIndex + 1].Name == "P")
                        {
                            nextName = schemaRoot.ChildNodes[schemaIndex + 1].Attributes["name"].Value;
                        }
                        else
                        {
                            nextName = "<"; // less
                        }
                    }
                    else
                    {
                        nextName = "<"; // less
                    }

                    CheckNode(node, nextName, xmlRoot, ref xmlIndex, level);
                }
                else if (node.Name == "V")
                {
                    CheckValue(node, xmlRoot, ref xmlIndex, level);
                }
                else if (node.Name == "LOOP")
                {
                    ExecuteLoop(node, xmlRoot, ref xmlIndex, level);
                }
                else if (node.Name == "CASE")
                {
                    ExecuteCase(node, xmlRoot, ref xmlIndex, level);
                }
                else if (node.Name == "IMPORT")
                {
                    ExecuteImport(node, xmlRoot, ref xmlIndex, level);
                }
                else if (node.Name == "IF")
                {
                    ExecuteIf(node, xmlRoot, ref xmlIndex, level);
                }
                else if (node.Name == "COUNTERCHECK")
                {
                    CheckCounter(node);
                }
                else if (node.Name == "FUNCTION")
                {
                }
                else if (node.Name == "SUMMARY")
                {
                    ExecuteSummary(node);
                }
            }

            // Only element-level calls pass true; IF and IMPORT pass false so the enclosing
            // ProcessNode, which owns the same index, decides what is left over.
            if (completeNode)
            {
                for (int xmlIndex2 = xmlIndex; xmlIndex2 < xmlRoot.ChildNodes.Count; xmlIndex2++)
                {
                    if (xmlRoot.ChildNodes[xmlIndex2].NodeType == XmlNodeType.Text)
                    {
                        // lineNumber here is the line the leftover node is about to be written on
                        // by WriteXml below.
                        AddError(lineNumber, string.Format("Недопустимый текст {0}.", xmlRoot.ChildNodes[xmlIndex2].Value));
                    }
                    else
                    {
                        AddError(lineNumber, string.Format("Недопустимый тег {0}.", xmlRoot.ChildNodes[xmlIndex2].Name));
                    }

                    WriteXml(xmlRoot.ChildNodes[xmlIndex2], level);
                }
            }
        }

        /// <summary>
        /// Matches one P rule against the document node at xmlIndex and advances the index by zero,
        /// one or two nodes. A type of O makes the tag mandatory; any other type lets a mismatch
        /// pass silently without consuming the node.
        /// </summary>
        protected void CheckNode(XmlNode schemaNode, string schemaNextName, XmlNode xmlRoot, ref int xmlIndex, int level)
        {
            string tagName = schemaNode.Attributes["name"].Value;
            string type = "O";
            if (schemaNode.Attributes["type"] != null)
            {
                type = schemaNode.Attributes["type"].Value;
            }

            // All children are consumed, so only a mandatory tag produces an error and the index
            // stays put.
            if (xmlIndex == xmlRoot.ChildNodes.Count)
            {
                if (type == "O")
                {
                    AddError(lineNumber, string.Format("Нет тега {0}.", tagName)); // Missing element
                }
            }
            else
            {
                string xmlTagName = xmlRoot.ChildNodes[xmlIndex].Name;
                // The ">" sentinel stands for no following document node and can never equal a
                // rule tag name or the "<" rule-side sentinel.
                string xmlNextName = ">"; // greater
                if (xmlIndex < xmlRoot.ChildNodes.Count - 1)
                {
                    xmlNextName = xmlRoot.ChildNodes[xmlIndex + 1].Name;
                }

                // Matching order: name ignoring letter case, then one extra node before the expected tag, then
                // the document's next tag being the schema's next tag (expected tag absent), then
                // a mandatory tag replaced by something else. An optional tag whose name does not
                // match leaves xmlIndex unchanged so the node can be matched by the next schema
                // entry.
                if (xmlTagName.ToUpper() == tagName.ToUpper())
                {
                    // Here the name matches apart from letter case; CheckPok reports or fixes the
                    // case and recurses into the element.
                    CheckPok(schemaNode, xmlRoot.ChildNodes[xmlIndex], level);
                    xmlIndex++;
                }
                else if (xmlNextName == tagName)
                {
                    // Reached when the next document tag matches the expected name exactly
                    // (case-sensitive, unlike the first test). Example: rules expect Б and the
                    // document has X, Б; X is reported and echoed, then Б is checked.
                    AddError(lineNumber, string.Format("Недопустимый реквизить {0}.", xmlTagName));  // Tag name incorrect
                    WriteXml(xmlRoot.ChildNodes[xmlIndex], level);
                    xmlIndex++;
                    // xmlIndex was bounds-checked before the first increment, and xmlNextName came
                    // from index + 1, so this node exists.
                    CheckPok(schemaNode, xmlRoot.ChildNodes[xmlIndex], level);
                    xmlIndex++;
                }
                else if (xmlNextName == schemaNextName)
                {
                    // Example: rules expect А then Б and the document has В, Б. В is reported as
                    // missing А and echoed, and the index moves to Б for the next P rule.
                    AddError(lineNumber, string.Format("Должен быть тег {0}.", tagName));   // missing tag
                    WriteXml(xmlRoot.ChildNodes[xmlIndex], level);
                    xmlIndex++;
                }
                else if (type == "O")
                {
                    // A mandatory tag facing an unrelated node consumes that node, so the walk
                    // keeps moving even when nothing lines up.
                    AddError(lineNumber, string.Format("Должен быть тег {0}.", tagName));  // missing tag
                    WriteXml(xmlRoot.ChildNodes[xmlIndex], level);
                    xmlIndex++;
                }
            }
        }

        /// <summary>
        /// Writes the element's opening line, checks its name case, its special function rules and
        /// its attributes against the rule's A children, then updates counters. It then recurses
        /// into the element's children and writes the closing line, in that order, because
        /// lineNumber must follow the output.
        /// </summary>
        protected void CheckPok(XmlNode schemaNode, XmlNode xmlNode, int level)
        {
            string type;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            Dictionary<string, XmlNode> schemaAttrs = new Dictionary<string, XmlNode>();
            Dictionary<string, XmlAttribute> xmlAttrs = new Dictionary<string, XmlAttribute>();
            string xmlns = "";
            string axmlns = "";
            XmlDocument nt = null;

            sb.Append("<");
            if (xmlNode.NodeType == XmlNodeType.XmlDeclaration)
            {
                sb.Append("?");
                nt = new XmlDocument();
                // Turns the declaration into a parseable element so its pseudo-attributes can be
                // read. Example: <?xml version="1.0"?> has length 21; Substring(2, 17) gives xml
                // version="1.0", which becomes <xml version="1.0"/>.
                nt.LoadXml("<" + xmlNode.OuterXml.Substring(2, xmlNode.OuterXml.Length - 4) + "/>");
                foreach (XmlAttribute a in nt.ChildNodes[0].Attributes)
                {
                    // Keys are upper-cased so rule names match regardless of case; Dictionary.Add
                    // throws if two attributes differ only in letter case.
                    xmlAttrs.Add(a.Name.ToUpper(), a);
                }
            }
            else
            {
                AddSummaryInfo(xmlNode);

                foreach (XmlAttribute a in xmlNode.Attributes)
                {
                    xmlAttrs.Add(a.Name.ToUpper(), a);
                    // Attributes prefixed xmlns: set the namespace prefix used to build prefixed
                    // rule attribute names; the length test keeps Substring from running on names
                    // of six characters or fewer, and a later xmlns: attribute overrides an
                    // earlier one.
                    if (a.Name.Length > 6)
                    {
                        if (a.Name.Substring(0, 6) == "xmlns:")
                        {
                            xmlns = a.Name.Substring(6);
                        }
                    }
                }
            }

            if (xmlns.Length == 0)
            {
                // Without any xmlns: declaration on this element, prefixed rule attributes are
                // built with xsi.
                xmlns = "xsi";
            }

            // Each occurrence of a tag whose rule names a counterupdate adds one to that counter's
            // count; CheckCounter later compares it with the value recorded by CheckType.
            if (schemaNode.Attributes["counterupdate"] != null)
            {
                string name = schemaNode.Attributes["counterupdate"].Value.ToUpper();
                if (!counters.ContainsKey(name))
                {
                    counters.Add(name, new Counter());
                }
                counters[name].count++;
            }

            // Tag name
            string tmp = "";
            // tmp holds the name used in both the opening and closing tag. Fixing writes the
            // rule's spelling and notes the correction; checking writes the document's spelling
            // and reports the case error.
            if (fix)
            {
                tmp = schemaNode.Attributes["name"].Value;
                sb.Append(tmp);
                if (xmlNode.Name != tmp)
                {
                    AddFix(0, string.Format("Исправлен регистр в наименовании тега {0}", xmlNode.Name));
                }
            }
            else
            {
                tmp = xmlNode.Name;
                sb.Append(tmp);
                if (tmp != schemaNode.Attributes["name"].Value)
                {
                    AddError(lineNumber, string.Format("Неправильный регистр в наименовании тега, должен быть {0}", schemaNode.Attributes["name"].Value));
                }
            }

            // Named functions add cross-attribute rules that the per-attribute checks can't
            // express; an unknown function name adds nothing.
            if (schemaNode.Attributes["function"] != null)
            {
                if (schemaNode.Attributes["function"].Value == "f1166101_1_formotv")
                {
                    if (xmlNode.Attributes["ИФНС"] != null && xmlNode.Attributes["ФормОтв"] != null)
                    {
                        if (xmlNode.Attributes["ИФНС"].Value == "0000")
                        {
                            if (xmlNode.Attributes["ФормОтв"].Value != "XML")
                            {
                                AddError(lineNumber, "Если тег ИФНС принимает значение 0000, то тег ФормОтв должен принимать значение XML");
                            }
                        }
                    }
                }
                else if (schemaNode.Attributes["function"].Value == "f0710099_3_document")
                {
                    // Without a Период attribute none of the rules below are checked.
                    if (xmlNode.Attributes["Период"] != null)
                    {
                        string per = xmlNode.Attributes["Период"].Value;

                        if (xmlNode.Attributes["НомКорр"] != null)
                        {   // допустимо только при per = 34, 90, 94
                            if (per != "34" && per != "90" && per != "94")
                            {
                                AddError(lineNumber, "Атрибут НомКорр может присутствавать только при значении Период=34,90,94");
                            }
                        }
                        else
                        {   // обязательно при per = 34, 90, 94
                            if (per == "34" || per == "90" || per == "94")
                            {
                                AddError(lineNumber, "Атрибут НомКорр должен присутствавать при значении Период=34,90,94");
                            }
                        }

                        // A bare name in SelectSingleNode looks only at direct child elements, so
                        // deeper occurrences of these elements are not seen.
                        if (xmlNode.SelectSingleNode("ОтчетИзмКап") != null)
                        {   // допускается только при per = 34 (1151001=>2010)
                            if (per != "34")
                            {
                                AddError(lineNumber, "Элемент ОтчетИзмКап может присутствовать только при значении Период=34");
                            }
                        }

                        if (xmlNode.SelectSingleNode("ДвижениеДен") != null)
                        {   // допускается только при per = 34 (1151001=>2010)
                            if (per != "34")
                            {
                                AddError(lineNumber, "Элемент ДвижениеДен может присутствовать только при значении Период=34");
                            }
                        }

                        if (xmlNode.SelectSingleNode("ЦелИсп") != null)
                        {   // допускается только при per = 34 (1153008)
                            if (per != "34")
                            {
                                AddError(lineNumber, "Элемент ЦелИсп может присутствовать только при значении Период=34");
                            }
                        }

                        if (xmlNode.SelectSingleNode("ПояснЗап") != null)
                        {   // допускается только при per = 34 (1153008)
                            if (per != "34")
                            {
                                AddError(lineNumber, "Элемент ПояснЗап может присутствовать только при значении Период=34");
                            }
                        }

                        if (xmlNode.SelectSingleNode("АудитЗакл") != null)
                        {   // допускается только при per = 34 (1153008)
                            if (per != "34")
                            {
                                AddError(lineNumber, "Элемент АудитЗакл может присутствовать только при значении Период=34");
                            }
                        }

                        if (xmlNode.SelectSingleNode("ЗаявСХПр") != null)
                        {   // допускается только при per = 34 (1152014, 1152015)
                            if (per != "34")
                            {
                                AddError(lineNumber, "Элемент ЗаявСХПр может присутствовать только при значении Период=34");
                            }
                        }
                    }
                }
            }

            // check attributes
            foreach (XmlNode attrNode in schemaNode)
            {
                if (attrNode.Name == "A")
                {
                    // Builds the spelling the document should use. Example: with prefix xsi, an
                    // axmlns rule named xmlns gives xmlns:xsi, and an anssl rule named
                    // noNamespaceSchemaLocation gives xsi:noNamespaceSchemaLocation.
                    if (attrNode.Attributes["axmlns"] != null)
                    {
                        axmlns = attrNode.Attributes["name"].Value + ":" + xmlns;
                    }
                    else
                    {
                        if (attrNode.Attributes["anssl"] != null)
                        {
                            axmlns = xmlns + ":" + attrNode.Attributes["name"].Value;
                        }
                        else
                        {
                            axmlns = attrNode.Attributes["name"].Value;
                        }
                    }

                    // schemaAttrs is keyed the same way as xmlAttrs so both maps line up; a rule
                    // element listing the same attribute twice makes Add throw.
                    schemaAttrs.Add(axmlns.ToUpper(), attrNode);
                    if (xmlAttrs.ContainsKey(axmlns.ToUpper()))
                    {
                        // Reached only when the names are equal ignoring case, so any difference
                        // is letter case alone.
                        if (xmlAttrs[axmlns.ToUpper()].Name != axmlns)
                        {
                            if (fix)
                            {
                                AddFix(lineNumber, string.Format("Исправлен регистр в наименовании атрибута {0}.", xmlAttrs[axmlns.ToUpper()].Name));
                            }
                            else
                            {
                                AddError(lineNumber, string.Format("Неправильный регистр в наименовании атрибута, должен быть {0}.", axmlns));
                            }
                        }

                        // The value is checked only when the attribute is present; a missing
                        // attribute goes to the type test below instead.
                        CheckAttribute(attrNode, xmlAttrs[axmlns.ToUpper()]);
                    }
                    else
                    {
                        // Attribute type follows the same convention as tags: O is mandatory, and
                        // anything else may be absent without error.
                        type = "O";
                        if (attrNode.Attributes["type"] != null)
                        {
                            type = attrNode.Attributes["type"].Value;
                        }

                        if (type == "O")
                        {
                            AddError(lineNumber, string.Format("Нет обязательного атрибута {0}.", axmlns));
                        }
                    }
                }
            }

            // Writes every document attribute once: unknown ones are reported and kept as they
            // are, and known ones keep their value but take the rule's spelling when fixing.
            foreach (KeyValuePair<string, XmlAttribute> item in xmlAttrs)
            {
                if (!schemaAttrs.ContainsKey(item.Key))
                {
                    AddError(lineNumber, string.Format("Недопустимый атрибут {0}.", item.Value.Name));
                    sb.AppendFormat(" {0}=\"{1}\"", item.Value.Name, AttributeValue(item.Value.Value));
                }
                else
                {
                    if (fix)
                    {
                        // Recomputed here because axmlns still holds the name from the last A rule
                        // in the loop above, not this attribute's.
                        if (schemaAttrs[item.Key].Attributes["axmlns"] != null)
                        {
                            axmlns = schemaAttrs[item.Key].Attributes["name"].Value + ":" + xmlns;
                        }
                        else
                        {
                            if (schemaAttrs[item.Key].Attributes["anssl"] != null)
                            {
                                axmlns = xmlns + ":" + schemaAttrs[item.Key].Attributes["name"].Value;
                            }
                            else
                            {
                                axmlns = schemaAttrs[item.Key].Attributes["name"].Value;
                            }
                        }
                        sb.AppendFormat(" {0}=\"{1}\"", axmlns, AttributeValue(item.Value.Value));
                    }
                    else
                    {
                        sb.AppendFormat(" {0}=\"{1}\"", item.Value.Name, AttributeValue(item.Value.Value));
                    }
                }
            }

            if (xmlNode.HasChildNodes)
            {
                sb.Append(">");
                // A tag with a single text child is written on one line with its value and closing
                // tag; otherwise the closing tag is written after the children below.
                if (xmlNode.ChildNodes.Count == 1 && xmlNode.ChildNodes[0].NodeType == XmlNodeType.Text)
                {
                    // The text is escaped but not trimmed here, unlike WriteXml's text branch;
                    // CheckValue later decrements lineNumber so value errors land on this same
                    // line.
                    sb.Append(TextValue(xmlNode.ChildNodes[0].InnerText));
                    sb.Append("</");
                    sb.Append(tmp);
                    sb.Append(">");
                }
            }
            else
            {
                // A declaration has no children, so it always ends up here and is closed as a
                // processing instruction rather than an empty element.
                if (xmlNode.NodeType == XmlNodeType.XmlDeclaration)
                {
                    sb.Append("?>");
                }
                else
                {
                    sb.Append("/>");
                }
            }

            // After this call lineNumber points at the next output line, which is where the child
            // checks below write and report.
            WriteLine(sb.ToString(), level);

            int i = 0;
            // Children get their own index starting at 0, and completeNode is true, so extra
            // children of this element are reported and echoed.
            ProcessNode(schemaNode, xmlNode, ref i, true, level + 1);

            if (xmlNode.HasChildNodes)
            {
                // The inverse of the inline test above, so the closing tag is written exactly
                // once.
                if (xmlNode.ChildNodes.Count != 1 || xmlNode.ChildNodes[0].NodeType != XmlNodeType.Text)
                {
                    WriteLine(string.Format("</{0}>", tmp), level);
                }
            }
        }

        /// <summary>
        /// Validates the attribute's value against each V child of the A rule, with the attribute
        /// name as the error prefix.
        /// </summary>
        protected void CheckAttribute(XmlNode schemaNode, XmlAttribute xmlAttr)
        {
            foreach (XmlNode typeNode in schemaNode.ChildNodes)
            {
                if (typeNode.Name == "V")
                {
                    CheckType(typeNode, xmlAttr.Value, string.Format("Ошибка в атрибуте {0}:", xmlAttr.Name));
                }
            }
        }

        /// <summary>
        /// Checks the text value at xmlIndex. console tells whether the value needs its own output
        /// line: it does only when the element has several children or one that is not text, since
        /// CheckPok already wrote a lone text value or an empty element inline.
        /// </summary>
        protected void CheckValue(XmlNode schemaNode, XmlNode xmlRoot, ref int xmlIndex, int level)
        {
            bool console = false;
            if (xmlRoot.HasChildNodes)
            {
                if (xmlRoot.ChildNodes.Count == 1 && xmlRoot.ChildNodes[0].NodeType == XmlNodeType.Text)
                {
                    // When the tag's value sits on the same output line as the tag, the line was
                    // already counted by WriteLine in CheckPok; stepping back keeps errors on that
                    // line, and the end of this method restores the count.
                    lineNumber--;
                    console = false;
                }
                else
                {
                    console = true;
                }
            }
            else
            {
                // An element with no children was written as a self-closing tag on the previous
                // line, so the missing-value error is placed on that line too.
                lineNumber--;
                console = false;
            }

            bool isEmpty = false;
            // empty="true" lets a V rule pass when the element has no value node at all.
            if (schemaNode.Attributes["empty"] != null)
            {
                isEmpty = schemaNode.Attributes["empty"].Value.ToUpper() == "TRUE";
            }

            if (xmlIndex >= xmlRoot.ChildNodes.Count)
            {
                if (!isEmpty)
                {
                    AddError(lineNumber, string.Format("Нет значения тега {0}.", xmlRoot.Name)); // Missing value
                }
            }
            else
            {
                // The node at the index is consumed below whether or not it is text, so one bad
                // node can't stall later V rules.
                if (xmlRoot.ChildNodes[xmlIndex].NodeType != XmlNodeType.Text)
                {
                    AddError(lineNumber, string.Format("Должно быть значение тега {0}.", xmlRoot.Name));  // Value required
                }
                else
                {
                    CheckType(schemaNode, xmlRoot.ChildNodes[xmlIndex].InnerText, string.Format("Ошибка в теге {0}:", xmlRoot.Name));
                }

                if (console)
                {
                    // Only mixed or multi-node content echoes the value here; the inline case was
                    // already written by CheckPok.
                    WriteXml(xmlRoot.ChildNodes[xmlIndex], level);
                }

                xmlIndex++;
            }

            if (!console)
            {
                lineNumber++;
            }
        }

        /// <summary>
        /// Runs length, type, enumeration, dictionary and counter checks one after another on the
        /// same value, so one value can collect several errors. pref names the tag or attribute in
        /// each message.
        /// </summary>
        protected void CheckType(XmlNode type, string value, string pref)
        {
            if (type.Attributes["minlen"] != null)
            {
                // Lengths count UTF-16 characters. Example: minlen 10 and value 123456789 (nine
                // characters) gives the shorter-than-minimum error.
                if (value.Length < int.Parse(type.Attributes["minlen"].Value))
                {
                    AddError(lineNumber, string.Format("{0} длина значения меньше минимальной {1} знака.", pref, type.Attributes["minlen"].Value));  // less than minimal length
                }
            }

            if (type.Attributes["maxlen"] != null)
            {
                if (value.Length > int.Parse(type.Attributes["maxlen"].Value))
                {
                    AddError(lineNumber, string.Format("{0} длина значения больше максимальной {1} знака.", pref, type.Attributes["maxlen"].Value));   // greater than maximal length
                }
            }

            if (type.Attributes["type"] != null)
            {
                int ret;

                if (type.Attributes["type"].Value == "N")
                {
                    int dec = 0;
                    if (type.Attributes["dec"] != null)
                    {
                        // dec is the allowed number of fractional digits and defaults to 0, which
                        // is why the message below reads без дробной части when dec is 0.
                        dec = int.Parse(type.Attributes["dec"].Value);
                    }

                    // Only the NotCorrect and IncorrectDecimalPart results produce errors; any
                    // other result is accepted.
                    ret = CheckNumber(value, dec, false);
                    if (ret == taxService.checkNumberResult.NotCorrect)
                    {
                        AddError(lineNumber, string.Format("{0} значение не соответствует числовому формату.", pref));  // not match numeric format
                    }
                    else if (ret == taxService.checkNumberResult.IncorrectDecimalPart)
                    {
                        AddError(lineNumber, string.Format("{0} значение не соответствует числовому формату {1}", pref,  // not match numeric format
                            dec == 0 ? "без дробной части" : string.Format(" {0} знаками в дробной части", dec)));
                    }
                }
                else if (type.Attributes["type"].Value == "D")
                {
                    if (!CheckDate(value))
                    {
                        // значение не соответствует дате
                        AddError(lineNumber, string.Format("{0} значение не соответствует дате.", pref));
                    }
                }
                else if (type.Attributes["type"].Value == "INN")
                {
                    // Each ИНН variant maps the same three result codes to messages; any other
                    // result counts as valid.
                    ret = CheckINN(value);
                    if (ret == taxService.checkINNResult.InvalidLength)
                    {
                        // длина менее 12 или 10 знаков
                        AddError(lineNumber, string.Format("{0} значение не соответствует ИНН, неправильная длина.", pref));
                    }
                    else if (ret == taxService.checkINNResult.InvalidChar)
                    {
                        // не допустимые символы
                        AddError(lineNumber, string.Format("{0} значение не соответствует ИНН, недопустимые символы.", pref));
                    }
                    else if (ret == taxService.checkINNResult.InvalidControlSum)
                    {
                        // не правильная контрольная сумма
                        AddError(lineNumber, string.Format("{0} значение не соответствует ИНН, неправильная контрольная сумма.", pref));
                    }
                }
                else if (type.Attributes["type"].Value == "INNUL")
                {
                    ret = CheckINNUL(value);
                    if (ret == taxService.checkINNResult.InvalidLength)
                    {
                        AddError(lineNumber, string.Format("{0} значение не соответствует ИНН ЮЛ, неправильная длина.", pref));       // длина менее 10 знаков
                    }
                    else if (ret == taxService.checkINNResult.InvalidChar)
                    {
                        AddError(lineNumber, string.Format("{0} значение не соответствует ИНН ЮЛ, недопустимые символы.", pref));    // не допустимые символы
                    }
                    else if (ret == taxService.checkINNResult.InvalidControlSum)
                    {
                        AddError(lineNumber, string.Format("{0} значение не соответствует ИНН ЮЛ, неправильная контрольная сумма.", pref));   // не правильная контрольная сумма
                    }
                }
                else if (type.Attributes["type"].Value == "INNFL")
                {
                    ret = CheckINNFL(value);
                    if (ret == taxService.checkINNResult.InvalidLength)
                    {
                        AddError(lineNumber, string.Format("{0} значение не соответствует ИНН ФЛ, неправильная длина.", pref));       // длина менее 12 знаков
                    }
                    else if (ret == taxService.checkINNResult.InvalidChar)
                    {
                        AddError(lineNumber, string.Format("{0} значение не соответствует ИНН ФЛ, недопустимые символы.", pref));    // не допустимые символы
                    }
                    else if (ret == taxService.checkINNResult.InvalidControlSum)
                    {
                        AddError(lineNumber, string.Format("{0} значение не соответствует ИНН ФЛ, неправильная контрольная сумма.", pref));   // не правильная контрольная сумма
                    }
                }
                else if (type.Attributes["type"].Value == "INNFL0")
                {
                    ret = CheckINNFL0(value);
                    if (ret == taxService.checkINNResult.InvalidLength)
                    {
                        AddError(lineNumber, string.Format("{0} значение не соответствует ИНН ФЛ, неправильная длина.", pref));       // длина менее 12 знаков
                    }
                    else if (ret == taxService.checkINNResult.InvalidChar)
                    {
                        AddError(lineNumber, string.Format("{0} значение не соответствует ИНН ФЛ, недопустимые символы.", pref));    // не допустимые символы
                    }
                    else if (ret == taxService.checkINNResult.InvalidControlSum)
                    {
                        AddError(lineNumber, string.Format("{0} значение не соответствует ИНН ФЛ, неправильная контрольная сумма.", pref));   // не правильная контрольная сумма
                    }
                }
                else if (type.Attributes["type"].Value == "KPP")
                {
                    ret = CheckKPP(value);
                    // CheckKPP reports plain integers here: 1 is the length error and 2 the
                    // bad-character error, and any other value passes.
                    if (ret == 1)
                    {
                        AddError(lineNumber, string.Format("{0} значение не соответствует КПП, неправильная длина.", pref)); // длина менее 9 знаков
                    }
                    else if (ret == 2)
                    {
                        AddError(lineNumber, string.Format("{0} значение не соответствует КПП, недопустимые символы.", pref));    // не допустимые символы
                    }
                }
                else if (type.Attributes["type"].Value == "OKVED")
                {
                    bool okvdFromat = CheckOkved(value);
                    if (!okvdFromat)
                    {
                        AddError(lineNumber, string.Format("{0} значение не соответствует формату ОКВЭД.", pref)); // не соответствует ОКВЭД
                    }
                }
            }

            // V children are read only as ENUM entries; if none exist, no enumeration check is
            // made.
            if (type.HasChildNodes)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                bool find = false, hasEnum = false;

                foreach (XmlNode enumNode in type.ChildNodes)
                {
                    if (enumNode.Name == "ENUM")
                    {
                        hasEnum = true;
                        sb.Append("," + enumNode.Attributes["value"].Value);
                        // Comparison ignores letter case, so value abc matches an ENUM of ABC.
                        if (value.ToUpper() == enumNode.Attributes["value"].Value.ToUpper())
                        {
                            find = true;
                        }
                    }
                }

                if (hasEnum)
                {
                    if (!find)
                    {
                        // Drops the leading comma. Example: ENUM values 1, 2 and 3 give ,1,2,3,
                        // and the message lists 1,2,3.
                        sb.Remove(0, 1);
                        AddError(lineNumber, string.Format("{0} недопустимое значение, должно быть: {1}.", pref, sb.ToString()));    // значение отсутствует
                    }
                }
            }

            if (type.Attributes["voc"] != null)
            {
                if (!CheckVoc(value, type.Attributes["voc"].Value))
                {
                    AddError(lineNumber, string.Format("{0} значение не найдено в справочнике.", pref)); // значение не найдено в справочнике
                }
            }

            // Records the count the document declares, plus its message prefix and line, for
            // CheckCounter to check against the occurrences counted by CheckPok.
            if (type.Attributes["counter"] != null)
            {
                string name = type.Attributes["counter"].Value.ToUpper();
                if (!counters.ContainsKey(name))
                {
                    counters.Add(name, new Counter());
                }
                counters[name].name = pref;
                counters[name].line = lineNumber;
                // Reset before parsing, so a value int.Parse rejects is recorded as 0 and a later
                // record under the same name overwrites an earlier one.
                counters[name].value = 0;

                try
                {
                    counters[name].value = int.Parse(value);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Repeats passes over the IF children at the current index until a pass matches nothing,
        /// and counts the passes that matched. Example: IFs А and Б over children А, А, Б, В: pass
        /// one matches А, pass two matches А then Б, pass three matches nothing, so count is 2.
        /// </summary>
        protected void ExecuteLoop(XmlNode schemaNode, XmlNode xmlRoot, ref int xmlIndex, int level)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool optional = false;
            if (schemaNode.Attributes["optional"] != null)
            {
                optional = schemaNode.Attributes["optional"].Value.ToUpper() == "TRUE";
            }

            int count = 0;
            bool found;
            while (true)
            {
                found = false;

                // The loop ends only when a pass matches nothing, so each IF must consume at least
                // the node it matched.
                foreach (XmlNode node in schemaNode.ChildNodes)
                {
                    if (node.Name == "IF")
                    {
                        // Names are gathered only on the first pass so the error text lists each
                        // alternative once.
                        if (count == 0)
                        {
                            sb.AppendFormat(", {0}", node.Attributes["name"].Value);
                        }

                        if (ExecuteIf(node, xmlRoot, ref xmlIndex, level))
                        {
                            found = true;
                        }
                    }
                }

                if (!found)
                {
                    break;
                }

                count++;
            }

            // An optional loop accepts zero matches; a mandatory one reports all alternatives it
            // tried.
            if (count == 0)
            {
                if (!optional)
                {
                    if (sb.Length > 0)
                    {
                        sb.Remove(0, 1);
                    }
                    AddError(lineNumber, string.Format("Должен быть один из реквизитов: {0}.", sb.ToString()));   // один из элементов
                }
            }
        }

        /// <summary>
        /// Tries the IF children in order and stops at the first match, so rule order decides which
        /// alternative wins when several could apply.
        /// </summary>
        protected void ExecuteCase(XmlNode schemaNode, XmlNode xmlRoot, ref int xmlIndex, int level)
        {
            bool found = false;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            bool optional = false;
            if (schemaNode.Attributes["optional"] != null)
            {
                optional = schemaNode.Attributes["optional"].Value.ToUpper() == "TRUE";
            }

            foreach (XmlNode node in schemaNode.ChildNodes)
            {
                if (node.Name == "IF")
                {
                    sb.AppendFormat(", {0}", node.Attributes["name"].Value);
                    found = ExecuteIf(node, xmlRoot, ref xmlIndex, level);
                }

                // Checked after every child, including non-IF ones, so found keeps the last IF
                // result until the break.
                if (found)
                {
                    break;
                }
            }

            // When nothing matches, sb lists every IF name, since the loop ran to the end without
            // breaking.
            if (!found)
            {
                if (!optional)
                {
                    if (sb.Length > 0)
                    {
                        sb.Remove(0, 1);
                    }
                    AddError(lineNumber, string.Format("Должен быть один из реквизитов: {0}.", sb.ToString()));   // один из элементов
                }
            }
        }

        /// <summary>
        /// Splices another rule file into the current walk. Its root's children run against the
        /// same element and the same index, and completeNode is false so leftovers are left to the
        /// caller.
        /// </summary>
        protected void ExecuteImport(XmlNode schemaNode, XmlNode xmlRoot, ref int xmlIndex, int level)
        {
            XmlDocument schema = new XmlDocument();
            // The file is loaded from dataRoot on every call; nothing is cached between imports.
            schema.Load(dataRoot + schemaNode.Attributes["name"].Value);
            ProcessNode(schema.ChildNodes[1], xmlRoot, ref xmlIndex, false, level);
        }

        /// <summary>
        /// Returns true only when the current document node's name matches the IF name ignoring
        /// case; it then runs the IF's own children against the same element and index, which
        /// usually begin with a P for that tag.
        /// </summary>
        protected bool ExecuteIf(XmlNode schemaNode, XmlNode xmlRoot, ref int xmlIndex, int level)
        {
            bool found = false;
            // At the end of the children nothing can match, which is what stops ExecuteLoop.
            if (xmlIndex < xmlRoot.ChildNodes.Count)
            {
                if (xmlRoot.ChildNodes[xmlIndex].Name.ToUpper() == schemaNode.Attributes["name"].Value.ToUpper())
                {
                    ProcessNode(schemaNode, xmlRoot, ref xmlIndex, false, level);
                    found = true;
                }
            }

            return found;
        }

        /// <summary>
        /// Compares the occurrences counted via counterupdate with the value recorded by CheckType,
        /// and reports at the line where that value was read.
        /// </summary>
        protected void CheckCounter(XmlNode schemaNode)
        {
            string name = schemaNode.Attributes["name"].Value.ToUpper();

            if (counters.ContainsKey(name))
            {
                if (counters[name].count != counters[name].value)
                {
                    AddError(counters[name].line, string.Format("{0} значение счетчика указано неправильно, должно быть {1}.", counters[name].name, counters[name].count));
                }

                // Removing the entry means later counterupdate occurrences start a new count
                // instead of adding to this one.
                counters.Remove(name);
            }
        }

        /// <summary>
        /// Echoes nodes that no rule claimed, so the output keeps unmatched content. Escaping and
        /// indentation follow CheckPok's layout, and each line still goes through WriteLine to keep
        /// lineNumber in step.
        /// </summary>
        protected void WriteXml(XmlNode node, int level)
        {
            if (node == null) return;

            switch (node.NodeType)
            {
                case XmlNodeType.Document:
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        WriteXml(childNode, level);
                    }
                    break;
                case XmlNodeType.XmlDeclaration:
                    // The declaration is rebuilt from its name and InnerText, which holds its
                    // version, encoding and standalone settings.
                    WriteLine(string.Format("<?{0} {1}?>", node.Name, node.InnerText), level);
                    break;
                case XmlNodeType.Text:
                    // Text is escaped and trimmed before writing, so surrounding whitespace is
                    // dropped from echoed text.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder(TextValue(node.InnerText).Trim());
                    if (sb.Length >= 2)
                    {
                        if (sb.ToString()[0] == 13 && sb.ToString()[1] == 10)
                        {
                            sb.Remove(0, 2);
                        }
                    }
                    if (sb.Length >= 2)
                    {
                        if (sb.ToString()[sb.Length - 2] == 13 && sb.ToString()[sb.Length - 1] == 10)
                        {
                            sb.Remove(sb.Length - 2, 2);
                        }
                    }

                    WriteLine(sb.ToString(), level);
                    break;
                default:
                    sb = new System.Text.StringBuilder();
                    sb.Append("<");
                    sb.Append(node.Name);
                    // Attribute names are written exactly as found, without the case fixes
                    // CheckPok applies.
                    for (int i = 0; i < node.Attributes.Count; i++)
                    {
                        sb.AppendFormat(" {0}=\"{1}\"", node.Attributes[i].Name, AttributeValue(node.Attributes[i].Value));
                    }

                    if (node.HasChildNodes)
                    {
                        sb.Append(">");
                        // Same inline layout as CheckPok: a lone text child shares the line with
                        // its tags; otherwise the children go on their own lines one level deeper.
                        if (node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == XmlNodeType.Text)
                        {
                            sb.AppendFormat("{0}</{1}>", TextValue(node.ChildNodes[0].InnerText), node.Name);
                            WriteLine(sb.ToString(), level);
                        }
                        else
                        {
                            WriteLine(sb.ToString(), level);
                            for (int i = 0; i < node.ChildNodes.Count; i++)
                            {
                                WriteXml(node.ChildNodes[i], level + 1);
                            }
                            WriteLine(string.Format("</{0}>", node.Name), level);
                        }
                    }
                    else
                    {
                        sb.Append("/>");
                        WriteLine(sb.ToString(), level);
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes only when fixing, but always advances lineNumber, so error line numbers are the
        /// same with or without output.
        /// </summary>
        protected void WriteLine(string line, int level)
        {
            if (fix)
            {
                // Indents four spaces per nesting level.
                outputWriter.WriteLine(new string(' ', level * 4) + line);
            }

            lineNumber++;
            // Counts CR LF pairs inside the text as extra lines. Example: a value of a, CR, LF, b
            // adds 2 to lineNumber.
            for (int i = 0; i < line.Length - 1; i++)
            {
                if (line[i] == 13 && line[i + 1] == 10)
                {
                    lineNumber++;
                }
            }
        }

        /// <summary>
        /// Copies identifying attributes into infoType, fileVer and the last entry of summaryTemp
        /// as CheckPok meets each element. Entries are only filled, never created here, so an empty
        /// summaryTemp leaves them untouched.
        /// </summary>
        protected void AddSummaryInfo(XmlNode node)
        {
            if (node.Name.ToUpper() == "ФАЙЛ")
            {
                if (node.Attributes["ТипИнф"] != null)
                {
                    infoType = node.Attributes["ТипИнф"].Value;
                }

                if (node.Attributes["ВерсФорм"] != null)
                {
                    fileVer = node.Attributes["ВерсФорм"].Value;
                }
            }
            else if (node.Name.ToUpper() == "ОПИСПЕРСВЕД" || node.Name.ToUpper() == "ДОКУМЕНТ")
            {
                // Several attribute pairs write the same field: ВидДок and НомКорр both set
                // corrNum, ГодПериодОтч and ОтчетГод both set year, and ПериодОтч and Период both
                // set period; the later one in this order wins when both are present.
                if (summaryTemp.Count > 0)
                {
                    if (node.Attributes["КНД"] != null)
                    {
                        summaryTemp[summaryTemp.Count - 1].knd = node.Attributes["КНД"].Value;
                    }

                    if (node.Attributes["ВидДок"] != null)
                    {
                        summaryTemp[summaryTemp.Count - 1].corrNum = node.Attributes["ВидДок"].Value;
                    }

                    if (node.Attributes["ГодПериодОтч"] != null)
                    {
                        summaryTemp[summaryTemp.Count - 1].year = node.Attributes["ГодПериодОтч"].Value;
                    }

                    if (node.Attributes["ПериодОтч"] != null)
                    {
                        summaryTemp[summaryTemp.Count - 1].period = node.Attributes["ПериодОтч"].Value;
                    }

                    if (node.Attributes["ДатаДок"] != null)
                    {
                        summaryTemp[summaryTemp.Count - 1].periodNum = node.Attributes["ДатаДок"].Value;
                    }

                    if (node.Attributes["ОтчетГод"] != null)
                    {
                        summaryTemp[summaryTemp.Count - 1].year = node.Attributes["ОтчетГод"].Value;
                    }

                    if (node.Attributes["Период"] != null)
                    {
                        summaryTemp[summaryTemp.Count - 1].period = node.Attributes["Период"].Value;
                    }

                    if (node.Attributes["НомКорр"] != null)
                    {
                        summaryTemp[summaryTemp.Count - 1].corrNum = node.Attributes["НомКорр"].Value;
                    }
                }
            }
            else if (node.Name.ToUpper() == "НДФЛ2")
            {
                // Only the version is taken from НДФЛ2, and only when summaryTemp has an entry.
                if (summaryTemp.Count > 0)
                {
                    if (node.Attributes["ВерсФорм"] != null)
                    {
                        summaryTemp[summaryTemp.Count - 1].version = node.Attributes["ВерсФорм"].Value;
                    }
                }
            }
            else if (node.Name.ToUpper() == "ГОДДОХ")
            {
                if (summaryTemp.Count > 0)
                {
                    if (node.HasChildNodes)
                    {
                        // The year is taken only when the first child is a text node; an element
                        // or other node there leaves year unchanged.
                        if (node.ChildNodes[0].NodeType == XmlNodeType.Text)
                        {
                            summaryTemp[summaryTemp.Count - 1].year = node.ChildNodes[0].Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Escapes the three characters that would break the written markup.
        /// </summary>
        protected string TextValue(string source)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(source);
            // & is replaced first so the entities added afterwards are not escaped again; example:
            // a<b&c becomes a&lt;b&amp;c rather than a&amp;lt;b&amp;c.
            sb.Replace("&", "&amp;");
            sb.Replace("<", "&lt;");
            sb.Replace(">", "&gt;");
            return sb.ToString();
        }

        /// <summary>
        /// Values are written between double quotes, so quotes are escaped as well as the text
        /// escapes.
        /// </summary>
        protected string AttributeValue(string source)
        {
            return TextValue(source).Replace("\"", "&quot;");
        }
    }
}
