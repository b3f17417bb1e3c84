/*
 * Builds and renders a control protocol for a submitted report: a Protocol root holding a Title
 * made of name/value items and a list of Groups, each carrying either Controls (failed checks) or
 * Loads (load failures). The static factories create a protocol from validation results, from a
 * load failure, from a manual decision or as a stub; each of them first calls FillProtocolTitle,
 * which sets the status, a default message and the title items. Callers can then drop controls by
 * code ranges with IntRange, recompute the status with SolveStatus and UpdateStatus, render text
 * with GetMessage, or serialize to XML with WriteToStream. Title reads its items into typed values
 * lazily, on the first property read.
 */
using System.Text.RegularExpressions;

namespace Draveno.Cyrovel.Velbevo.Reports.Protocol
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.IO;
    using System.Text;
    using Draveno.Cyrovel.Velbevo.Reports.Templates;
    using Draveno.Cyrovel.Velbevo.Reports.Templates.Exchange;
    using Draveno.Cyrovel.Velbevo.Reports.Validation.Reports;

    /// <summary>
    /// One failed check. Idc is the numeric control code that RemoveErrorsAndWarnings matches
    /// against IntRange lists, and CreateProtocolFromFlk parses it from the error's SourceName,
    /// leaving 0 when that is not numeric.
    /// </summary>
    [Serializable]
    public class Control
    {
        [XmlAttribute("idc")]
        public int Idc { get; set; }

        [XmlAttribute("msg")]
        public string Msg { get; set; }

        [XmlAttribute("gr_st")]
        public string Gr_st { get; set; }

        [XmlAttribute("left")]
        public string Left { get; set; }

        [XmlAttribute("right")]
        public string Right { get; set; }

        [XmlAttribute("delta")]
        public string Delta { get; set; }

        /// <summary>
        /// Extra key/value details of the failed check. Each Specific is rendered as "Msg = Value"
        /// inside parentheses by MakeMessageBody.
        /// </summary>
        [XmlElement("spec")]
        public List<Specific> Specifics { get; set; }


        /// <summary>
        /// Produces one line for this control: the fixed fields first, then the specifics in
        /// parentheses. For example, Idc 7 with specifics (Msg "A", Value "1") and (Msg "B", Value
        /// "2") ends in " (A = 1, B = 2)".
        /// </summary>
        public string MakeMessageBody()
        {
            var builder = new StringBuilder();
            builder.AppendFormat("{0}: {1}, графа/строка: {2}, левая часть: {3}, правая часть: {4}, отклонение: {5}",
                                 this.Idc,
                                 this.Msg,
                                 this.Gr_st,
                                 this.Left,
                                 this.Right,
                                 this.Delta);
            // Specifics are collected in a separate builder so the opening parenthesis is only
            // written when at least one specific exists.
            var specificsBuilder = new StringBuilder();

            // A null Specifics list is treated as empty, so a control read from XML without spec
            // elements renders without the parenthesised part.
            foreach (var spec in this.Specifics ?? new List<Specific>())
            {
                // The separator goes before every item except the first, so the joined text has no
                // leading or trailing comma.
                if (specificsBuilder.Length > 0)
                    specificsBuilder.Append(", ");
                specificsBuilder.AppendFormat("{0} = {1}", spec.Msg, spec.Value);
            }
            if (specificsBuilder.Length > 0)
            {
                builder.Append(" (");
                builder.Append(specificsBuilder);
                builder.Append(")");
            }
            return builder.ToString();
        }
    }

    /// <summary>
    /// A titled group of protocol entries. The factories fill Controls for Errors and Warnings
    /// groups and Loads for NotLoad groups, and the other list is left null.
    /// </summary>
    [Serializable]
    public class Group
    {
        [XmlAttribute("type")]
        public ProtocolStatus Type { get; set; }

        [XmlAttribute("msg")]
        public string Msg { get; set; }

        [XmlElement("control")]
        public List<Control> Controls { get; set; }

        [XmlElement("load")]
        public List<Load> Loads { get; set; }
    }

    /// <summary>
    /// Closed range of control codes with both ends inclusive; the constructors reject a lower
    /// bound above the upper bound.
    /// </summary>
    public class IntRange
    {
        /// <summary>
        /// Нижняя граница диапазона.
        /// </summary>
        public int From { get; private set; }

        /// <summary>
        /// Верхняя граница диапазона.
        /// </summary>
        public int To { get; private set; }


        /// <summary>
        /// Создает обьект, представляющий диапазон
        /// </summary>
        public IntRange(int from, int to)
        {
            // Equal bounds are allowed and describe a single code, which is what the one-argument
            // constructor builds.
            if (from > to)
                throw new Exception(string.Format("Нижняя граница диапазона {0} больше верхней границы {1}", from, to));
            this.From = from;
            this.To = to;
        }

        public IntRange(int from)
            : this(from, from)
        {
        }

        /// <summary>
        /// Accepts only unsigned decimal digits, either a single number or two numbers joined by
        /// one hyphen, so negative values and spaces fail the match.
        /// </summary>
        private static readonly Regex ParseRegex = new Regex("^(?<from>[0-9]+)(-(?<to>[0-9]+))?$");
        /// <summary>
        /// Turns text into a range: "5" becomes 5..5 and "3-7" becomes 3..7. "7-3" passes the
        /// pattern but is rejected by the constructor, and a digit string too large for int makes
        /// int.Parse throw an OverflowException.
        /// </summary>
        public static IntRange Parse(string str)
        {
            var match = ParseRegex.Match(str);
            if (!match.Success)
                throw new Exception(string.Format("Некорректное задание диапазона \"{0}\": " + "диапазон должен задаваться в формате ЧИСЛО-ЧИСЛО",
                            str));
            // The "to" group is optional in the pattern, so its absence selects the single-value
            // constructor.
            if (!match.Groups["to"].Success)
                return new IntRange(int.Parse(match.Groups["from"].Value));
            else
                return new IntRange(int.Parse(match.Groups["from"].Value), int.Parse(match.Groups["to"].Value));
        }

        /// <summary>
        /// Входит ли код в диапазон
        /// </summary>
        /// <param name="val"></param>
        public bool Contains(int val)
        {
            // Both ends are inclusive: the range 3-7 contains 3 and 7 but not 8.
            return From <= val && val <= To;
        }

        /// <summary>
        /// Formats the range in the same shape Parse accepts, so a parsed range prints back as it
        /// was written, e.g. "5" or "3-7".
        /// </summary>
        public override string ToString()
        {
            if (From == To)
                return From.ToString();
            return From + "-" + To;
        }
    }

    /// <summary>
    /// One reason a report was not loaded, stored in NotLoad groups; its Msg is printed as a line
    /// by Protocol.MakeMessageBody.
    /// </summary>
    [Serializable]
    public class Load
    {
        [XmlAttribute("type")]
        public LoadStatus Type { get; set; }

        [XmlAttribute("msg")]
        public string Msg { get; set; }
    }

    [Serializable]
    [XmlRoot("protocol", Namespace = NAMESPACE_URI)]
    public class Protocol
    {
        /// <summary>
        /// Code page 1251 is used as the XML encoding by WriteToStream, and it is the encoding
        /// named in the written XML declaration.
        /// </summary>
        public static readonly Encoding DefaultEncoding = Encoding.GetEncoding(1251);

        /// <summary>
        /// Format of the dt_send and dt_load title values written by FillProtocolTitle.
        /// </summary>
        public const string DateFormat = "dd/MM/yyyy HH:mm:ss";
        /// <summary>
        /// Placeholders are the report code and the template version; CreateProtocolFromFlk appends
        /// this text to the group messages.
        /// </summary>
        public const string TemplateVersionInfoMsg = "Контроль проводился с использованием версии шаблона {0} - {1}";

        /// <summary>
        /// Default namespace of the root element; WriteToStream maps it to the empty prefix.
        /// </summary>
        public const string NAMESPACE_URI = "http://schemas.galviza.ru/esso/controls/protocol-1-0";
        /// <summary>
        /// Name of the embedded XSD resource that the static constructor loads into s_SchemaSet.
        /// </summary>
        private const string SCHEMA_PATH = "Draveno.Cyrovel.Velbevo.Reports.Resources.Xsd.protocol.xsd";
        private static readonly XmlSchemaSet s_SchemaSet;

        [XmlAttribute("status")]
        public ProtocolStatus Status { get; set; }

        [XmlAttribute("msg")]
        public string Message { get; set; }

        [XmlAttribute("version")]
        public string Version { get; set; }

        [XmlElement("title")]
        public Title Title { get; set; }

        /// <summary>
        /// Backing field for Groups; the getter creates the list on first access, so Groups is
        /// never seen as null even after deserialization without group elements.
        /// </summary>
        private List<Group> _groups;

        [XmlElement("group")]
        public List<Group> Groups
        {
            get { return _groups ?? (_groups = new List<Group>()); }
            set { _groups = value; }
        }

        /// <summary>
        /// Version defaults to "1.0"; a deserialized document with a version attribute replaces it.
        /// </summary>
        public Protocol()
        {
            this.Version = "1.0";
        }

        /// <summary>
        /// Convenience overload that closes the output stream once writing ends.
        /// </summary>
        public void WriteToStream(Stream output, bool indent)
        {
            this.WriteToStream(output, indent, true);
        }

        /// <summary>
        /// Serializes the whole protocol as XML. closeStream decides whether disposing the
        /// XmlWriter also closes the caller's stream; pass false to keep writing to or reading from
        /// it afterwards.
        /// </summary>
        public void WriteToStream(Stream output, bool indent, bool closeStream)
        {
            // Mapping the empty prefix to the protocol namespace makes the elements come out
            // unprefixed under a default namespace.
            var nsmap = new XmlSerializerNamespaces();
            nsmap.Add(String.Empty, NAMESPACE_URI);
            var xmlSerializer = new XmlSerializer(typeof(Protocol));

            var settings = new System.Xml.XmlWriterSettings()
            {

                OmitXmlDeclaration = false,
                Encoding = DefaultEncoding,
                Indent = indent,
                CloseOutput = closeStream,
            };

            // Disposing the writer flushes the serialized content into the stream, so the output
            // is complete only after this using block ends.
            using (var writer = System.Xml.XmlWriter.Create(output,settings))
                xmlSerializer.Serialize(writer, this, nsmap);
        }

        /// <summary>
        /// Handler for messages raised while the schema is read; its body is empty, so such
        /// messages are not acted on.
        /// </summary>
        private static void StaticValidationCallback(object sender, ValidationEventArgs e)
        {
        }

        /// <summary>
        /// Runs once per process before the first use of Protocol. It reads the XSD from the
        /// resources of the assembly that contains this code and compiles the set.
        /// </summary>
        static Protocol()
        {
            s_SchemaSet = new XmlSchemaSet();
            // The resource name must match SCHEMA_PATH exactly, including the folder segments that
            // become part of the manifest name.
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(SCHEMA_PATH))
            {
                var schema = XmlSchema.Read(stream, StaticValidationCallback);
                s_SchemaSet.Add(schema);
            }
            s_SchemaSet.Compile();
        }

        /// <summary>
        /// Вычисляет статус протокола по содержимому группы
        /// </summary>
        public ProtocolStatus SolveStatus()
        {
            // Totals are counted across all groups so that one group of a higher severity decides
            // the result no matter where it sits in the list.
            var notLoads = 0;
            var errors = 0;
            var warnings = 0;
            foreach (var gr in Groups)
            {
                // Ok groups add nothing; NotLoad groups count their Loads, Errors and Warnings
                // groups count their Controls.
                switch (gr.Type)
                {
                    case ProtocolStatus.NotLoad:
                        notLoads += gr.Loads.Count;
                        break;
                    case ProtocolStatus.Errors:
                        errors += gr.Controls.Count;
                        break;
                    case ProtocolStatus.Warnings:
                        warnings += gr.Controls.Count;
                        break;
                }
            }
            // Severity order is NotLoad, then Errors, then Warnings. For example, one Errors group
            // with 2 controls and a Warnings group with 3 gives Errors; with no groups, or only
            // empty ones, the result is Ok.
            if (notLoads > 0)
                return ProtocolStatus.NotLoad;
            if (errors > 0)
                return ProtocolStatus.Errors;
            if (warnings > 0)
                return ProtocolStatus.Warnings;

            return ProtocolStatus.Ok;
        }

        /// <summary>
        /// Обновляет статус протокола
        /// </summary>
        /// <param name="newStatus"></param>
        public void UpdateStatus(ProtocolStatus newStatus)
        {
            // Setting the status it already has keeps the current message, including a custom one
            // set through SetStatus.
            if (Status == newStatus)
                return;
            Status = newStatus;
            // Warnings share the no-errors text with Ok, because warning controls do not count as
            // errors. Status values outside the four handled here leave Message unchanged.
            if (Status == ProtocolStatus.Ok || Status == ProtocolStatus.Warnings)
            {
                Message = "Ошибок не обнаружено";
            }
            else if (Status == ProtocolStatus.Errors)
            {
                Message = "В отчете обнаружены ошибки";
            }
            else if (Status == ProtocolStatus.NotLoad)
            {
                Message = "Отчет не загружен";
            }
        }

        /// <summary>
        /// Устанавливает статус протокола
        /// </summary>
        /// <param name="status"></param>
        public void SetStatus(ProtocolStatus status, string message)
        {
            // Unlike UpdateStatus, this always assigns the status and rewrites Message, even when
            // the status does not change.
            Status = status;
            // A null or empty message selects the default text for the status, using the same
            // mapping as UpdateStatus; any other message is stored as given.
            if (string.IsNullOrEmpty(message))
            {
                if (Status == ProtocolStatus.Ok || Status == ProtocolStatus.Warnings)
                {
                    Message = "Ошибок не обнаружено";
                }
                else if (Status == ProtocolStatus.Errors)
                {
                    Message = "В отчете обнаружены ошибки";
                }
                else if (Status == ProtocolStatus.NotLoad)
                {
                    Message = "Отчет не загружен";
                }
            }
            else
            {
                Message = message;
            }
        }

        /// <summary>
        /// Удаляет ошибочные контроли, коды которых не содержаться в списке кодов
        /// </summary>
        /// <param name="codes"></param>
        public void RemoveErrorsAndWarnings(IntRange[] codes)
        {
            // Both loops walk backwards so that RemoveAt only shifts elements that have already
            // been visited. For example, codes {1-3, 7} keep controls with Idc 2 and 7 and remove
            // Idc 5.
            for (var i = Groups.Count - 1; i >= 0; i--)
            {
                var gr = Groups[i];
                // NotLoad groups have no Controls to filter and are always kept.
                if (gr.Type == ProtocolStatus.NotLoad)
                    continue;
                // Controls must be non-null for every group that is not NotLoad; the factories in
                // this class keep that rule.
                for (var j = gr.Controls.Count - 1; j >= 0; j--)
                {
                    var ct = gr.Controls[j];
                    var isControlPrinted = false;
                    // A control stays if any of the given ranges contains its code. An empty codes
                    // array removes every control and therefore every group except the NotLoad
                    // ones.
                    foreach (var printedCode in codes)
                    {
                        if(printedCode.Contains(ct.Idc))
                        {
                            isControlPrinted = true;
                            break;
                        }
                    }
                    if (!isControlPrinted)
                        gr.Controls.RemoveAt(j);
                }
                // A group left without controls is dropped, so its heading is not printed. Status
                // is not recomputed here; call SolveStatus and UpdateStatus afterwards if it
                // should follow the removal.
                if (gr.Controls.Count == 0)
                    Groups.RemoveAt(i);
            }
        }

        ///<summary>
        /// Генерирует сообщение для печати протокола
        ///</summary>
        public string GetMessage()
        {
            // An explicit Message wins. The fallback texts below are used only when Message is
            // empty, and they differ from the defaults in SetStatus.
            var msg = Message;
            if (string.IsNullOrEmpty(msg))
            switch (Status)
            { 
                case ProtocolStatus.Ok:
                case ProtocolStatus.Warnings:
                    msg = "Проверка контролей пройдена успешно";
                    break;
                case ProtocolStatus.NotLoad:
                    msg = "Отчёт не загружен";
                    break;
                case ProtocolStatus.Errors:
                    msg = "Не пройдена проверка контролей";
                    break;
            }
            // A blank line separates the headline from the per-group body.
            return msg + Environment.NewLine + Environment.NewLine + MakeMessageBody();
        }

        /// <summary>
        /// Builds the printable body. Each group prints its Msg with a colon, then one line per
        /// control, then one line per load, then a blank line. When there are no groups, the status
        /// message stands alone.
        /// </summary>
        public string MakeMessageBody()
        {
            var builder = new StringBuilder();
            if (Groups.Count > 0)
            {
                foreach (var group in Groups)
                {
                    builder.Append(group.Msg);
                    builder.Append(":" + Environment.NewLine);
                    // Null lists are treated as empty, because a group carries either controls or
                    // loads, never both.
                    foreach (var control in group.Controls ?? new List<Control>())
                    {
                        builder.Append(control.MakeMessageBody());
                        builder.Append(Environment.NewLine);
                    }
                    foreach (var load in group.Loads ?? new List<Load>())
                    {
                        builder.Append(load.Msg);
                        // Load lines end with a bare "\n" while control lines use
                        // Environment.NewLine, so on Windows the two kinds of line end
                        // differently.
                        builder.Append("\n");
                    }
                    builder.Append(Environment.NewLine);
                }
            }
            else if (!string.IsNullOrEmpty(Message))
            {
                builder.Append(Message);
                builder.Append(Environment.NewLine);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Builds the file name from the title's file value and the status name. For example, File
        /// "r.xml" with status Errors gives "r.xml.Errors.xml". Title must already be set; every
        /// factory in this class sets it.
        /// </summary>
        public string GetProtocolFileName()
        {
            return this.Title.File + "." + Status + ".xml";
        }

        /// <summary>
        /// Генерирует пустой протокол, используется в случае когда нет возможности дозаполнить информацию
        /// </summary>
        public static Protocol CreateStub(string fileName, ProtocolStatus protocolStatus, WsrReport report)
        {
            // Builds a protocol with fixed content for the given status; the report is passed on
            // only to fill the title.
            var protocol = new Protocol();

            // Sets Status, the default Message and the title items, so the switch below can read
            // protocol.Status and protocol.Message.
            FillProtocolTitle(protocol, protocolStatus, fileName, report);

            // An Ok stub has no groups, so MakeMessageBody prints only the message.
            if (protocol.Status != ProtocolStatus.Ok)
            {
                // Replaces the lazily created list with a fresh one before adding the single
                // group.
                protocol.Groups = new List<Group>();
                switch (protocol.Status)
                {
                    case ProtocolStatus.NotLoad:
                        // A NotLoad stub always reports the NotXml load status, whatever file name
                        // was passed in.
                        protocol.Groups.Add(new Group { Type = ProtocolStatus.NotLoad, Msg = protocol.Message, Loads = new List<Load> { new Load { Type = LoadStatus.NotXml, Msg = "Файл на загрузку не является xml-файлом" } } });
                        break;
                    // Errors and Warnings share one branch; the group type follows the requested
                    // status and the three fixed controls are identical for both.
                    case ProtocolStatus.Errors:
                    case ProtocolStatus.Warnings:
                        protocol.Groups.Add(new Group
                        {
                            Type = protocol.Status,
                            Msg = protocol.Message,
                            Controls = new List<Control>
                                           {
                                               new Control
                                                   {
                                                       // The second and third controls share code 2 but
                                                       // carry different specifics, so a range filter on
                                                       // code 2 keeps or drops both of them together.
                                                       Idc = 1,
                                                       Delta = "-2",
                                                       Gr_st = "Строка 1, графа 2",
                                                       Left = "300",
                                                       Msg = "Сообщение об ошибке",
                                                       Right = "302"
                                                   },
                                               new Control
                                                   {
                                                       Idc = 2,
                                                       Delta = "-1",
                                                       Gr_st = "Строка 2, графа 2",
                                                       Left = "100",
                                                       Msg = "Сообщение об ошибке",
                                                       Right = "101",
                                                       Specifics = new List<Specific>
                                                                       {
                                                                           new Specific
                                                                               {
                                                                                   // With this specific, Control.MakeMessageBody
                                                                                   // renders the Msg and Value in parentheses after the
                                                                                   // fixed fields.
                                                                                   Msg = "Код по ОКВЭД",
                                                                                   Name = "s1",
                                                                                   Value = "65.11.9"
                                                                               }
                                                                       }
                                                   },
                                               new Control
                                                   {
                                                       Idc = 2,
                                                       Delta = "-1",
                                                       Gr_st = "Строка 2, графа 2",
                                                       Left = "200",
                                                       Msg = "Сообщение об ошибке",
                                                       Right = "201",
                                                       Specifics = new List<Specific>
                                                                       {
                                                                           new Specific
                                                                               {
                                                                                   // Same specific name s1 as in the previous control,
                                                                                   // with a different value.
                                                                                   Msg = "Код по ОКВЭД",
                                                                                   Name = "s1",
                                                                                   Value = "65.11.8"
                                                                               }
                                                                       }
                                                   }
                                           }
                        });
                        break;
                }
            }
            return protocol;
        }

        /// <summary>
        /// Builds a NotLoad protocol with one group holding one Load. The group message and the
        /// load message both use reasonMsg, while the protocol message keeps the NotLoad default
        /// set by FillProtocolTitle.
        /// </summary>
        public static Protocol CreateNotLoadProtocol(string fileName, LoadStatus status, string reasonMsg, WsrReport report)
        {
            // An empty name is rejected as well as null, and both raise ArgumentNullException.
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException("fileName");

            var protocol = new Protocol();
            // report may be null here, in which case FillProtocolTitle writes an empty OKPO and no
            // form code, year or period items.
            FillProtocolTitle(protocol, ProtocolStatus.NotLoad, fileName, report);
            protocol.Groups.Add(new Group { Type = ProtocolStatus.NotLoad, Msg = reasonMsg, Loads = new List<Load> { new Load { Type = status, Msg = reasonMsg } } });
            return protocol;
        }

        /// <summary>
        /// Converts a validation result into a protocol: it maps the status, then splits the
        /// validation errors into a mandatory (Errors) group and a non-mandatory (Warnings) group.
        /// </summary>
        public static Protocol CreateProtocolFromFlk(string fileName, ReportValidationResult flk, WsrReport report)
        {
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			if (flk == null)
				throw new ArgumentNullException("flk");

			if (report == null)
				throw new ArgumentNullException("report");

            // Only Valid, ValidWithWarnings and NotValid are accepted; any other status throws
            // NotSupportedException before a protocol is created.
            var status = ReportStatusToProtocolStatus(flk.Status);
            var msg = GetMessageForProtocolStatus(status);
            var protocol = new Protocol();

            FillProtocolTitle(protocol, status, fileName, report);
            // Replaces the default message that FillProtocolTitle set through SetStatus with the
            // validation-specific text.
            protocol.Message = msg;

            // With status Ok no groups are built, even if flk.Errors is not empty.
            if (protocol.Status != ProtocolStatus.Ok)
            {
                var hardErrors = new List<Control>();
                var softErrors = new List<Control>();
                foreach (var error in flk.Errors)
                {
                    // Left, Right and Delta are stored as strings through ToString, so their text
                    // follows the formatting of those values.
                    var ctrl = new Control
                    {
                        Gr_st = error.GetFullAddress(),
                        Left = error.Left.ToString(),
                        Right = error.Right.ToString(),
                        Delta = error.Delta.ToString(),
                        Msg = error.ErrorMessage,
                        Specifics = new List<Specific>()
                    };
                    // A null Specifics array is treated as empty, giving a control with an empty
                    // Specifics list.
                    foreach (var flkSpec in error.Specifics ?? new SpecificData[] { })
                    {
                        // A row template is looked up only when the error names a row; without one
                        // no dictionary lookup takes place and the specific gets an empty Msg.
                        var rowTemplate = error.Row.HasValue
                            ? report.Template.GetRowTemplate(error.Section, error.Row.Value)
                            : null;
                        // Specific ids are 1-based while GetSpecificColumn is passed a 0-based
                        // position. For example, Id 3 reads the column at position 2 and produces
                        // the name "s3".
                        var colCode = rowTemplate == null ? string.Empty : rowTemplate.GetDictionaryId(rowTemplate.GetSpecificColumn(flkSpec.Id - 1));
                        var reqVal = string.Empty;
                        if (!string.IsNullOrEmpty(colCode))
                        {
                            // Only the first matching term is used; when none is found the
                            // specific's Msg stays empty while Value still holds the raw code.
                            var termData = report.Template.DictionaryProvider.FindById(report.Template, colCode, flkSpec.Value).FirstOrDefault();
                            reqVal = termData != null ? termData.Value : string.Empty;
                        }
                        ctrl.Specifics.Add(new Specific
                                                {
                                                    Name = string.Format("s{0}", flkSpec.Id),
                                                    Value = flkSpec.Value,
                                                    Msg = reqVal
                                                });
                    }
                    int id;
                    // A SourceName that is not an integer leaves Idc at 0, which range filters
                    // will match only if a range contains 0.
                    if (Int32.TryParse(error.SourceName, out id))
                    {
                        ctrl.Idc = id;
                    }

                    // Mandatory errors go to the Errors group and all others to the Warnings
                    // group, independent of the overall status, so a NotValid result can produce
                    // both groups.
                    if (error.IsMandatory)
                        hardErrors.Add(ctrl);
                    else
                        softErrors.Add(ctrl);
                }

                // Groups are added only when non-empty, so no heading is printed without controls,
                // and the Errors group always comes before the Warnings group.
                if (hardErrors.Count > 0)
                    protocol.Groups.Add(new Group
                    {
                        Type = ProtocolStatus.Errors,
                        Msg = "Ошибки. " + string.Format(TemplateVersionInfoMsg, report.Code, flk.TemplateVersion),
                        Controls = hardErrors
                    });
                if (softErrors.Count > 0)
                    protocol.Groups.Add(new Group
                    {
                        Type = ProtocolStatus.Warnings,
                        Msg = "Предупреждения. " + string.Format(TemplateVersionInfoMsg, report.Code, flk.TemplateVersion),
                        Controls = softErrors
                    });
            }
            return protocol;
        }

        /// <summary>
        /// Maps the validation status onto the protocol status; NotLoad is never produced here,
        /// because validation only runs on a loaded report.
        /// </summary>
        private static ProtocolStatus ReportStatusToProtocolStatus(ReportValidationStatus flkStatus)
        {
            switch (flkStatus)
            {
                case ReportValidationStatus.Valid: return ProtocolStatus.Ok;
                case ReportValidationStatus.ValidWithWarnings: return ProtocolStatus.Warnings;
                case ReportValidationStatus.NotValid: return ProtocolStatus.Errors;
                default:
                    throw new NotSupportedException("Неизвестный статус ФЛК - " + flkStatus);
            }
        }

        /// <summary>
        /// Message used by CreateProtocolFromFlk. It receives only the three values
        /// ReportStatusToProtocolStatus returns, so the default branch is not reached from there.
        /// </summary>
        private static string GetMessageForProtocolStatus(ProtocolStatus flkStatus)
        {
            switch (flkStatus)
            {
                case ProtocolStatus.Ok: return "Отчёт принят";
                case ProtocolStatus.Errors: return "Не пройдены обязательные контроли";
                case ProtocolStatus.Warnings: return "Отчёт принят, но не выполнены предупредительные контроли";
                default: throw new NotSupportedException("Неизвестный статус протокола - " + flkStatus);
            }
        }

        /// <summary>
        /// Builds a protocol for a decision made by hand. No groups are added, so MakeMessageBody
        /// prints only the message.
        /// </summary>
        public static Protocol CreateManualProtocol(string fileName, ProtocolStatus status, WsrReport report)
        {
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");

			if (report == null)
				throw new ArgumentNullException("report");

            var protocol = new Protocol();
            FillProtocolTitle(protocol, status, fileName, report);

            string msg;
            // Ok and Warnings give the same accepted text. Any other status, including NotLoad,
            // throws an ArgumentNullException naming the status parameter.
            switch (status)
            {
                case ProtocolStatus.Ok:
                case ProtocolStatus.Warnings:
                    msg = "Отчет принят";
                    break;
                case ProtocolStatus.Errors:
                    msg = "Отчет отправлен на доработку";
                    break;
                default:
                    throw new ArgumentNullException("status", string.Format("Создание протокола по статусу {0} не поддерживается.", status));
            }

            protocol.Message = msg;
            return protocol;
        }

        /// <summary>
        /// Sets the status with its default message and builds the title items. Title.Initialize
        /// later reads these items back: obj becomes Okpo, form_code becomes TemplateCode, and year
        /// and period become integers.
        /// </summary>
        private static void FillProtocolTitle(Protocol protocol, ProtocolStatus status, string fileName, WsrReport report)
        {
            // dt_send and dt_load get the same local time string, formatted with DateFormat.
            var now = DateTime.Now.ToString(DateFormat);

            // Passing null selects the default message for the status; the callers that need a
            // different text overwrite Message after this call.
            protocol.SetStatus(status, null);
            protocol.Title = new Title { Items = new System.Collections.Generic.List<TitleItem>() };
            protocol.Title.Items.Add(new TitleItem { Name = TitleItemType.dt_send, Value = now });
            protocol.Title.Items.Add(new TitleItem { Name = TitleItemType.dt_load, Value = now });

            // With no report the OKPO is empty. With a template the report's Okpo property is
            // used; otherwise the value comes from the report's title item named "okpo".
            var okpo = report == null
                ? string.Empty
                : report.Template != null ? report.Okpo : report.TitleItems.GetByName("okpo").Value;

            // ko and obj both carry the OKPO; null values are written as empty strings so every
            // item has a value.
            protocol.Title.Items.Add(new TitleItem { Name = TitleItemType.ko, Value = okpo ?? string.Empty });
            protocol.Title.Items.Add(new TitleItem { Name = TitleItemType.obj, Value = okpo ?? string.Empty });
            protocol.Title.Items.Add(new TitleItem { Name = TitleItemType.file, Value = fileName ?? string.Empty });

            // form_name is always written empty, so Title.TemplateName reads back as an empty
            // string.
            protocol.Title.Items.Add(new TitleItem { Name = TitleItemType.form_name, Value = string.Empty });
            // Without a report the title stops here, and Title.TemplateCode, Year and Period stay
            // null after initialization.
            if (report == null)
                return;
            protocol.Title.Items.Add(new TitleItem {Name = TitleItemType.form_code, Value = report.Code.ToString()});
            protocol.Title.Items.Add(new TitleItem { Name = TitleItemType.year, Value = report.Year.ToString() });
            // A valid raw period is written as a two-digit number, e.g. period number 3 becomes
            // "03", which Title.Initialize parses back to 3; otherwise the period's own ToString
            // text is used.
            protocol.Title.Items.Add(new TitleItem {Name = TitleItemType.period, Value = WsrReport.IsValidPeriod(report.RawPeriod) ? report.PeriodNumber.ToString("00") : report.Period.ToString()});

        }
    }

    /// <summary>
    /// Gives the display text for a protocol status, separate from the protocol messages set by
    /// SetStatus.
    /// </summary>
    public class ProtocolStatusHelper
    {
        public static string GetStringRepresentation(ProtocolStatus status)
        {
            switch (status)
            {
                case ProtocolStatus.Ok:
                    return "Ошибок нет";
                case ProtocolStatus.NotLoad:
                    return "Отчет не загружен";
                case ProtocolStatus.Errors:
                    return "Отчет содержит ошибки";
                case ProtocolStatus.Warnings:
                    return "Отчет содержит предупреждения";
                default:
                    // For a value outside the enum, Enum.GetName returns null, so the exception
                    // text ends with an empty name.
                    throw new ArgumentOutOfRangeException(string.Format("Текстовое представление не определено для {0}"
                                                                        , Enum.GetName(typeof(ProtocolStatus), status)));
            }
        }
    }

    /// <summary>
    /// Named detail attached to a control. CreateProtocolFromFlk names it "s" plus the specific id,
    /// keeps the raw code in Value and puts the resolved dictionary text in Msg.
    /// </summary>
    [Serializable]
	public class Specific
	{
		[XmlAttribute("name")]
		public string Name { get; set; }

		[XmlAttribute("value")]
		public string Value { get; set; }

		[XmlAttribute("msg")]
		public string Msg { get; set; }
	}

	/// <summary>
	/// Title holding the raw items that are serialized, plus typed values read from them on demand
	/// and never written to XML.
	/// </summary>
	[Serializable]
    public class Title
	{
		private string _file;
		private int? _period;
		private int? _year;
		private long? _templateCode;
		private string _templateName;
		private string _okpo;
		private DateTime _loadDate;
		/// <summary>
		/// Set only after a full pass over non-null Items, so that later property reads skip the
		/// parsing.
		/// </summary>
		private bool _isInitialized;

        /// <summary>
        /// The serialized form of the title; changing this list after the first property read is
        /// not reflected in the cached values.
        /// </summary>
        [XmlElement("item")]
        public List<TitleItem> Items { get; set; }

        [XmlIgnore]
        public string File { get { EnsureInitialization(); return _file; } }

        [XmlIgnore]
        public int? Period { get { EnsureInitialization(); return _period; } }

        [XmlIgnore]
        public int? Year { get { EnsureInitialization(); return _year; } }

        [XmlIgnore]
        public long? TemplateCode { get { EnsureInitialization(); return _templateCode; } }

        [XmlIgnore]
        public string TemplateName { get { EnsureInitialization(); return _templateName; } }

        [XmlIgnore]
        public string Okpo { get { EnsureInitialization(); return _okpo; } }

        /// <summary>
        /// Has only a getter, so XmlSerializer does not write it; the loaded date travels only as
        /// the dt_load item.
        /// </summary>
        public DateTime LoadDate { get { EnsureInitialization(); return _loadDate; } }


        /// <summary>
        /// Changes only the cached file name, not the file item. If no property has been read yet,
        /// the first read runs Initialize and the file item overwrites this value, so read a
        /// property before calling this.
        /// </summary>
        public void UpdateFile(string file)
        {
            _file = file;
        }


        private void EnsureInitialization()
        {
            // Parsing runs at most once per instance, as long as Items was present on the first
            // read.
            if (_isInitialized)
                return;

            Initialize();
        }

        private void Initialize()
        {
            // With no items the flag stays false, so a later read will try again after Items has
            // been assigned.
            if (this.Items == null)
                return;

            // Items are processed in list order; for repeated names the last one wins, except
            // form_name, where the first non-null value is kept.
            foreach (var itm in this.Items)
            {
                switch (itm.Name)
                {
                    case TitleItemType.dt_load:
                        // Now is the value for an empty entry. For a non-empty value that cannot
                        // be parsed, TryParse sets its output to DateTime.MinValue, replacing Now.
                        _loadDate = DateTime.Now;
                        if (itm.Value != null && !string.IsNullOrEmpty(itm.Value))
                            DateTime.TryParse(itm.Value, out _loadDate);
                        break;
                    // An empty value leaves TemplateCode null; a non-numeric value throws
                    // ApplicationException naming the item, the value and the target type.
                    case TitleItemType.form_code:
                        if (itm.Value != null)
                        {
                            var val = itm.Value;
                            if (val != string.Empty)
                            {
                                long templCode;
                                if (!Int64.TryParse(val, out templCode))
                                    throw new ApplicationException(string.Format("Не удалось интерпретировать значение атрибута '{0}' - '{1}' как {2}.", itm.Name, val, typeof(long).Name));
                                _templateCode = templCode;
                            }
                        }
                        break;
                    case TitleItemType.file:
                        if (itm.Value != null)
                        {
                            // The file name is trimmed, so spaces around it in the XML do not
                            // reach GetProtocolFileName.
                            _file = itm.Value.Trim();
                        }
                        break;
                    case TitleItemType.form_name:
                        if (_templateName == null)
                            _templateName = itm.Value;
                        break;
                    // Year and period are trimmed before parsing; an empty value leaves the
                    // property null, and text that is not an integer throws ApplicationException.
                    case TitleItemType.year:
                        if (itm.Value != null)
                        {
                            var val = itm.Value.Trim();
                            if (val != string.Empty)
                            {
                                int year;
                                if(!Int32.TryParse(val, out year))
                                    throw new ApplicationException(string.Format("Не удалось интерпретировать значение атрибута '{0}' - '{1}' как {2}.", itm.Name, val, typeof(int).Name));
                                _year = year;
                            }
                        }
                        break;
                    case TitleItemType.period:
                        if (itm.Value != null)
                        {
                            var val = itm.Value.Trim();
                            if (val != string.Empty)
                            {
                                int period;
                                if(!Int32.TryParse(val, out period))
                                    throw new ApplicationException(string.Format("Не удалось интерпретировать значение атрибута '{0}' - '{1}' как {2}.", itm.Name, val, typeof(int).Name));
                                _period = period;
                            }
                        }
                        break;
                    // Okpo is read from the obj item; FillProtocolTitle writes the same value into
                    // ko.
                    case TitleItemType.obj:
                        if (itm.Value != null)
                        {
                            _okpo = itm.Value.Trim();
                        }
                        break;
                }
            }

            // Reached only after all items parse without an exception; a throw leaves the flag
            // false, so the next read parses again and throws again.
            _isInitialized = true;
        }
    }

    /// <summary>
    /// One name/value pair of the title. Name is written as the enum member name, such as dt_load
    /// or form_code.
    /// </summary>
    [Serializable]
    public class TitleItem
    {
        [XmlAttribute("name")]
        public TitleItemType Name { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }
    }
}
