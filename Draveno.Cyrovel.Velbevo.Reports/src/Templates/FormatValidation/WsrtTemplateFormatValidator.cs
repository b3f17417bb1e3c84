/*
 * Checks a form template given as bytes or a stream and gathers every finding into a result object
 * instead of throwing. ValidateTemplate first runs the 2010 loader's schema check and stops there
 * if it fails, then rewinds the same stream, loads it into an XmlDocument and inspects the root
 * attributes, the period dictionary, duplicate ids of dictionaries, sections, cells and controls,
 * and each control's parsed expressions. Template-level problems go to Messages, while
 * ControlsFormatValidationResult holds the attribute counts and the control parts whose
 * expressions report errors. A template counts as valid only when both lists are empty, and any
 * unexpected exception becomes one more message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Draveno.Cyrovel.Velbevo.DalmeVia;
using Draveno.Cyrovel.Velbevo.Reports.Templates.Loaders;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates.FormatValidation
{
    /// <summary>
    /// Describes one expression part of one control whose rule reported errors, keeping the
    /// control's id, name and mandatory flag next to the rule text and its errors.
    /// </summary>
    [Serializable]
    public class ControlFormatValidationResult
    {
        public ControlFormatValidationResult(ExpressionPart part, Rule rule, string id, string name, bool mandatory)
        {
            // Only rule, id and name are checked, so Part may be null; an empty id or name is
            // rejected the same way as null.
            if (rule == null)
            {
                throw new ArgumentNullException("rule");
            }
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id");
            }
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            Part = part;
            Expr = rule.Expr;
            Errors = rule.Errors.ToArray();
            Id = id;
            Name = name;
            IsMandatory = mandatory;
        }

        public string Id { get; private set; }
        public string Name { get; private set; }
        public string Expr { get; private set; }
        public string[] Errors { get; private set; }

        public ExpressionPart Part { get; private set; }

        public bool IsMandatory { get; private set; }
    }

    /// <summary>
    /// Holds the number of non-empty rule, condition and periodClause attributes found in the
    /// template, plus the list of failing control parts; the counts are fixed at construction and
    /// do not depend on the list.
    /// </summary>
    [Serializable]
    public class ControlsFormatValidationResult : IEnumerable<ControlFormatValidationResult>
    {
        private readonly List<ControlFormatValidationResult> _notvalidControls = new List<ControlFormatValidationResult>();

        public ControlsFormatValidationResult(int ruleCount, int conditionCount, int periodClausesCount)
        {
            RuleCount = ruleCount;
            ConditionCount = conditionCount;
            PeriodClausesCount = periodClausesCount;
        }

        public int RuleCount { get; private set; }
        public int ConditionCount { get; private set; }
        public int PeriodClausesCount { get; private set; }
        /// <summary>
        /// Total of the three attribute counts, e.g. 3 rules, 2 conditions and 1 period clause give
        /// 6.
        /// </summary>
        public int CtrlCount { get { return RuleCount + ConditionCount + PeriodClausesCount; } }

        public void Add(ControlFormatValidationResult control)
        {
            _notvalidControls.Add(control);
        }

        /// <summary>
        /// Counts failing parts, not controls: one control can add several entries, one for each of
        /// its parts that has errors.
        /// </summary>
        public int Count
        {
            get { return _notvalidControls.Count; }
        }

        public IEnumerator<ControlFormatValidationResult> GetEnumerator()
        {
            return _notvalidControls.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    [Serializable]
    public class WsrtTemplateFormatValidationResult
    {
        /// <summary>
        /// Создает экземпляр <see cref="WsrtTemplateFormatValidationResult"/> 
        /// </summary>
        /// <param name="name">Имя формы</param>
        /// <param name="code">Код формы</param>
        /// <param name="periodicity">Периодичность предоставления</param>
        /// <param name="version">Версия формы</param>
        public WsrtTemplateFormatValidationResult(string name, string code, string periodicity, string version = null)
        {
            // Empty strings are rejected like null, so ValidateTemplate passes placeholder text
            // here before it has read anything from the template.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentNullException("code");
            }

            if (string.IsNullOrEmpty(periodicity))
            {
                throw new ArgumentNullException("periodicity");
            }

            Name = name;
            Code = code;
            Periodicity = periodicity;
            Version = version;
            Messages = new List<WsrtTemplateValidationMessage>();
            // Starts with an empty list and zero counts so IsValid and callers work even when
            // validation returns before controls are counted.
            Controls = new ControlsFormatValidationResult(0,0,0);
        }


        /// <summary>
        /// Имя формы
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Код формы
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Версия формы
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Периодичность предоставления
        /// </summary>
        public string Periodicity { get; set; }
        
        /// <summary>
        /// Количество отчетных периодов
        /// </summary>
        public string PeriodicityMatchInfo { get; set; }


        /// <summary>
        /// Free text filled from the period checks (an empty dictionary, listed terms, missing
        /// attributes) or replaced by the exception message when validation fails unexpectedly.
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Сообщения валидации
        /// </summary>
        public List<WsrtTemplateValidationMessage> Messages { get; private set; }

        /// <summary>
        /// Контроли
        /// </summary>
        public ControlsFormatValidationResult Controls { get; set; }

        public bool IsValid
        {
            // Both template messages and failing control parts count against validity.
            get { return Messages.Count == 0 && Controls.Count == 0; }
        }

        /// <summary>
        /// Joins only Messages, not Controls; each message is rendered by its ToString and followed
        /// by a semicolon and a line break.
        /// </summary>
        public string GetAllErrorsInfo()
        {
            var res = new StringBuilder();
            foreach (var message in Messages)
            {
                res.AppendFormat("{0};{1}", message, Environment.NewLine);
            }
            return res.ToString();
        }
    }

    /// <summary>
    /// Сообщение валидации шаблона
    /// </summary>
    [Serializable]
    public class WsrtTemplateValidationMessage
    {
        /// <summary>
        /// Создает экземпляр <see cref="WsrtTemplateValidationMessage"/>
        /// </summary>
        /// <param name="message">Сообщение</param>
        /// <param name="exception">Исключение</param>
        public WsrtTemplateValidationMessage(string message, Exception exception = null)
        {
            // A call with only a message binds to this constructor, because here the second
            // parameter is optional while detail below is required.
            if (string.IsNullOrEmpty(message))
            {
                throw new ArgumentNullException("message");
            }
            Message = message;
            Exception = exception;
        }

        /// <summary>
        /// Создает экземпляр <see cref="WsrtTemplateValidationMessage"/>
        /// </summary>
        /// <param name="message">Сообщение</param>
        /// <param name="detail">Детальная информация</param>
        public WsrtTemplateValidationMessage(string message, string detail)
        {
            if (string.IsNullOrEmpty(message))
            {
                throw new ArgumentNullException("message");
            }
            Message = message;
            Detail = detail;
        }

        /// <summary>
        /// Сообщение валидации
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Детальная информация
        /// </summary>
        public string Detail { get; set; }

        /// <summary>
        /// Исключение, возникшее при валидации
        /// </summary>
        public Exception Exception { get; set; }

        /// <summary>
        /// Builds Message, then " - " and Detail when Detail is not empty, then the exception's own
        /// message when an exception is attached; e.g. message "A" and detail "B" give "A - B".
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder(Message);
            if (!string.IsNullOrEmpty(Detail))
            {
                sb.AppendFormat(" - {0}", Detail);
            }
            if (Exception != null)
            {
                sb.AppendFormat(". Ошибка - {0}", Exception.Message);
            }
            return sb.ToString();
        }
    }

    public static class WsrtTemplateValidator
    {
        /// <summary>
        /// Wraps the bytes in a MemoryStream, which supports seeking, as the stream overload
        /// requires.
        /// </summary>
        public static WsrtTemplateFormatValidationResult ValidateTemplate(byte[] xml)
        {
            using (var stream = new MemoryStream(xml))
                return ValidateTemplate(stream);
        }

        /// <summary>
        /// The stream must support Seek, because it is read twice: once for the schema check and
        /// once to build the XmlDocument.
        /// </summary>
        public static WsrtTemplateFormatValidationResult ValidateTemplate(Stream xml)
        {
            // Placeholder name, code and periodicity satisfy the constructor and remain in the
            // result when validation stops early.
            var validationResult = new WsrtTemplateFormatValidationResult("НЕКОРРЕКТНЫЙ ШАБЛОН", "НЕКОРРЕКТНЫЙ ШАБЛОН", "-- неизвестно --");

            try
            {
                string errorMessage;
                var templateLoader = new WsrtLoader_2010();
                // CanLoad reads the stream to its end with a schema-validating reader; input that
                // is not well-formed XML is not reported here but throws, and the outer catch
                // turns it into a message.
                var isValidSchema = templateLoader.CanLoad(xml, out errorMessage);
                if (!isValidSchema)
                {
                    validationResult.Messages.Add(new WsrtTemplateValidationMessage("Переданный файл не является корректным XML-шаблоном ЭВФ", errorMessage));
                    return validationResult;
                }

                // With no resolver, loading does not fetch external DTDs or entities referenced by
                // the template.
                var fsDoc = new XmlDocument { XmlResolver = null };
                try
                {
                    // Rewinds the stream that the schema check left at its end; without this Load
                    // would see no data.
                    xml.Seek(0, SeekOrigin.Begin);
                    fsDoc.Load(xml);
                }
                catch (Exception ex)
                {
                    validationResult.Messages.Add(new WsrtTemplateValidationMessage("Переданные данные не являются xml", ex));
                    return validationResult;
                }

                var idp = fsDoc.DocumentElement.SelectSingleNode("@idp");
                // The s_mes dictionary is used when present, otherwise s_time.
                var periodNodes = fsDoc.DocumentElement.SelectSingleNode("dics/dic[@id='s_mes']") ?? fsDoc.DocumentElement.SelectSingleNode("dics/dic[@id='s_time']");

                var versionNode = fsDoc.DocumentElement.SelectSingleNode("@version");
                validationResult.Version = versionNode == null ? null : versionNode.Value;
                if (string.IsNullOrEmpty(validationResult.Version))
                {
                    validationResult.Messages.Add(new WsrtTemplateValidationMessage("В шаблоне нет атрибута version"));
                }
                else
                {
                    DateTime date;
                    // Requires exactly day-month-year with dashes: "05-03-2012" passes, while
                    // "2012-03-05" or "5-3-2012" add a message but do not stop validation.
                    var validVersion = DateTime.TryParseExact(validationResult.Version, "dd-MM-yyyy", null,
                                                              System.Globalization.DateTimeStyles.None, out date);
                    if (!validVersion)
                    {
                        validationResult.Messages.Add(new WsrtTemplateValidationMessage(string.Format("В шаблоне некорректно указан атрибут version - {0}. Атрибут ожидается в формате {1}", validationResult.Version, "dd-MM-yyyy")));
                    }
                }

                var okud = fsDoc.DocumentElement.SelectSingleNode("@OKUD");
                // A missing OKUD or name attribute is shown as a marker text rather than reported
                // as a message.
                validationResult.Code = okud == null ? "НЕ УКАЗАН!" : okud.Value;

                var fsId = fsDoc.DocumentElement.SelectSingleNode("@name");
                validationResult.Name = fsId == null ? "НЕ УКАЗАНО!" : fsId.Value;

                // Reset here so an early failure in the period block leaves known values behind.
                validationResult.Periodicity = "-- неизвестно --";
                validationResult.Note = "";
                if (periodNodes != null && idp != null)
                {
                    var filledPeriods = periodNodes.SelectNodes("term");

                    // A non-integer idp makes ToInt32 throw, which skips all later checks and ends
                    // in the outer catch.
                    var xpCodePeridTemplate = XmlConvert.ToInt32(idp.Value);

                    if (filledPeriods.Count == 0)
                    {
                        validationResult.PeriodicityMatchInfo = "ПУСТО";
                        validationResult.Note = "Справочник периодов пуст";
                        validationResult.Messages.Add(new WsrtTemplateValidationMessage("В шаблоне не задан справочник отчетных периодов"));
                    }

                    // The idp value also serves as the allowed number of periods: with idp 4 and
                    // five term elements, a message is added, PeriodicityMatchInfo becomes "5 (4)"
                    // and Note lists each term's id and text.
                    if (filledPeriods.Count > xpCodePeridTemplate)
                    {
                        validationResult.Messages.Add(new WsrtTemplateValidationMessage(string.Format("В шаблоне описано {0} отчётных периодов, тогда как допустимое количество периодов {1}", filledPeriods.Count, xpCodePeridTemplate)));
                        validationResult.PeriodicityMatchInfo = filledPeriods.Count + " (" + xpCodePeridTemplate + ")";

                        foreach (XmlElement filledPeriod in filledPeriods)
                        {
                            validationResult.Note += filledPeriod.GetAttribute("id") + " ( " + filledPeriod.InnerText + ") ";
                        }
                    }

                    // Only the six listed period types get a readable name; any other idp value
                    // keeps the unknown marker and adds a message.
                    switch (xpCodePeridTemplate)
                    {
                        case (int)WsrtPeriodType.Annual:
                            validationResult.Periodicity = "год";
                            break;
                        case (int)WsrtPeriodType.Biannual:
                            validationResult.Periodicity = "полугодие";
                            break;
                        case (int)WsrtPeriodType.Quarterly:
                            validationResult.Periodicity = "квартал";
                            break;
                        case (int)WsrtPeriodType.Monthly:
                            validationResult.Periodicity = "месяц";
                            break;
                        case (int)WsrtPeriodType.Decadely:
                            validationResult.Periodicity = "декада";
                            break;
                        case (int)WsrtPeriodType.Weekly:
                            validationResult.Periodicity = "неделя";
                            break;
                        default:
                            validationResult.Messages.Add(new WsrtTemplateValidationMessage(string.Format("В шаблоне используется недопустимое значение периодичности (idp): {0}", xpCodePeridTemplate)));
                            break;
                    }
                }
                else
                {
                    // Either missing piece disables the period checks; both messages are added
                    // when both are missing, and Note concatenates both explanations.
                    validationResult.Periodicity = "НЕИЗВЕСТНО!";
                    if (periodNodes == null)
                    {
                        validationResult.Note = "Нет справочника периодов. ";
                        validationResult.Messages.Add(new WsrtTemplateValidationMessage("В шаблоне не задан справочник отчетных периодов"));
                    }
                    if (idp == null)
                    {
                        validationResult.Note += "Не указана периодичность";
                        validationResult.Messages.Add(new WsrtTemplateValidationMessage("В шаблоне не указана периодичность"));
                    }
                }

                // The obj attribute names the title field that identifies the reported object, so
                // it must match the field attribute of some title item.
                var objAttr = fsDoc.DocumentElement.SelectSingleNode("@obj");
                if (objAttr == null || string.IsNullOrEmpty(objAttr.Value))
                {
                    validationResult.Messages.Add(new WsrtTemplateValidationMessage("В шаблоне не указано поле титульного листа, содержащего идентификатор объекта наблюдения"));
                }
                else
                {
                    var objNode = fsDoc.DocumentElement.SelectSingleNode("title/item[@field='" + objAttr.Value + "']");
                    if (objNode == null)
                    {
                        validationResult.Messages.Add(new WsrtTemplateValidationMessage(string.Format("Поле 'объект наблюдения' ({0}) отсутствует в списке титульных полей шаблона", objAttr.Value)));
                    }
                }

                // This dictionary serves only as a set of ids seen so far; it is reused for
                // dictionaries, then section codes, then control ids, and cleared between the
                // passes.
                var allDics = new Dictionary<string, int>();
                var dicNodeList = fsDoc.DocumentElement.SelectNodes("dics/dic");
                foreach (XmlNode dicNode in dicNodeList)
                {
                    // A dic element without an id attribute throws here, which ends validation
                    // through the outer catch.
                    if (!allDics.ContainsKey(dicNode.Attributes["id"].Value))
                    {
                        allDics.Add(dicNode.Attributes["id"].Value, 0);
                    }
                    else
                    {
                        validationResult.Messages.Add(new WsrtTemplateValidationMessage(string.Format("Дублируются справочники с идентификатором {0}", dicNode.Attributes["id"].Value)));
                    }
                }

                // Finds terms in any dictionary whose id attribute is present but empty, and names
                // the dictionary by its name attribute.
                var termNodeList = fsDoc.DocumentElement.SelectNodes("dics/dic/term[@id='']");
                foreach (XmlElement termNode in termNodeList)
                {
                    validationResult.Messages.Add(new WsrtTemplateValidationMessage(string.Format("В справочнике {0} содержится term с пустым id (значение {1})", ((XmlElement)termNode.ParentNode).GetAttribute("name"), termNode.InnerText)));
                }


                // The normalize-space predicate counts only attributes with non-whitespace
                // content, so rule="  " is not counted.
                var xpRuleCount = fsDoc.DocumentElement.SelectNodes("controls/control/@rule[normalize-space()]");

                var xpConditionCount = fsDoc.DocumentElement.SelectNodes("controls/control/@condition[normalize-space()]");

                var xpPeriodCount = fsDoc.DocumentElement.SelectNodes("controls/control/@periodClause[normalize-space()]");

                var ruleCount = xpRuleCount == null ? 0 : xpRuleCount.Count;

                var conditionCount = xpConditionCount == null ? 0 : xpConditionCount.Count;

                var periodCount = xpPeriodCount == null ? 0 : xpPeriodCount.Count;


                // Replaces the zero-count object created in the constructor; the failing parts
                // found below are added to this new one.
                validationResult.Controls = new ControlsFormatValidationResult(ruleCount, conditionCount, periodCount);

                var sectionNodeList = fsDoc.DocumentElement.SelectNodes("sections/section");

                allDics.Clear();

                foreach (XmlNode sectionNode in sectionNodeList)
                {
                    if (!allDics.ContainsKey(sectionNode.Attributes["code"].Value))
                    {
                        allDics.Add(sectionNode.Attributes["code"].Value, 0);
                    }
                    else
                    {
                        validationResult.Messages.Add(new WsrtTemplateValidationMessage(string.Format("Дублируются номера секций {0}", sectionNode.Attributes["code"].Value)));
                    }

                    // Cell columns must be unique within a row; the set is new for each row, so
                    // the same column in different rows is allowed.
                    foreach (XmlElement rowNode in sectionNode.SelectNodes("rows/row"))
                    {
                        var allColumns = new Dictionary<string, int>();

                        foreach (XmlElement cellNode in rowNode.SelectNodes("cell"))
                        {
                            if (!allColumns.ContainsKey(cellNode.Attributes["column"].Value))
                                allColumns.Add(cellNode.Attributes["column"].Value, 0);
                            else
                            {
                                validationResult.Messages.Add(new WsrtTemplateValidationMessage(string.Format("В шаблоне форм обнаружены дублирующися ячейки: секция {0}, строка {1}, для колонки {2}", sectionNode.Attributes["code"].Value, rowNode.Attributes["code"].Value, cellNode.Attributes["column"].Value)));
                            }
                        }
                    }
                }

                var ctrlNodeList = fsDoc.DocumentElement.SelectNodes("controls/control");

                allDics.Clear();
                // Each control is checked for a duplicate id and then has its expressions parsed,
                // whether or not the id was a duplicate.
                foreach (XmlNode ctrlNode in ctrlNodeList)
                {
                    if (!allDics.ContainsKey(ctrlNode.Attributes["id"].Value))
                        allDics.Add(ctrlNode.Attributes["id"].Value, 0);
                    else
                        validationResult.Messages.Add(new WsrtTemplateValidationMessage("Дублируются номера контролей " + ctrlNode.Attributes["id"].Value));

                    // The parsed expressions are keyed by part; only entries whose rule collected
                    // errors are recorded.
                    var exprStateless = new ExpressionStateless(ctrlNode);
                    foreach (var rule in exprStateless.Expr)
                    {
                        if (rule.Value.Errors.Count > 0)
                        {
                            validationResult.Controls.Add(
                                new ControlFormatValidationResult(
                                    rule.Key,
                                    rule.Value,
                                    ctrlNode.Attributes["id"].Value,
                                    ctrlNode.Attributes["name"].Value,
                                    ctrlNode.Attributes["tip"] == null || ctrlNode.Attributes["tip"].Value != "0"
                                    ));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Keeps a name already read from the template; the fallback applies only when the
                // name attribute was present but empty.
                validationResult.Name = string.IsNullOrEmpty(validationResult.Name) ? "НЕКОРРЕКТНЫЙ ШАБЛОН" : validationResult.Name;
                validationResult.Messages.Add(new WsrtTemplateValidationMessage("Ошибка при валидации шаблона: " + ex.Message, ex));
                // Overwrites any Note set by the period checks with the exception text.
                validationResult.Note = ex.Message;
            }

            // Returned in every path except an exception thrown while building the initial result,
            // so callers read problems from the result rather than catching them.
            return validationResult;
        }
    }
}
