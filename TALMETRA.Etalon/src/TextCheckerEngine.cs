/*
 * Checks a line-based text report of "key:value" lines read from source in code page 866 and, when
 * fix is set, writes a corrected copy to output. Run reads the opening lines to choose a format
 * family and its XML master schema. CheckBySchema then walks that schema through ProcessNode,
 * which dispatches P, CASE, LOOP, IF, IMPORT and other elements against the current line in
 * lineText, with nextLineText as one line of lookahead. CheckValue and CheckType validate values,
 * store them as variables in groups and queue expressions, and CheckCS compiles those groups into
 * C# at the end and turns the expression results into further errors. The source Position,
 * lineText, lineNumber, counters, groups and classes are shared by all steps, and NextLine moves
 * through the stream by setting Position itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;
using System.Xml.XPath;
using System.Reflection;
using System.CodeDom.Compiler;
using System.Globalization;

using Microsoft.CSharp;

namespace TALMETRA.Etalon
{
  /// <summary>
  /// In fix mode a line reaches output only through CheckValue, CheckErrorLine or the skip loop of
  /// ExecuteImport, each writing the line it is about to leave, or through the raw byte copy Run
  /// makes when the format is unknown.
  /// </summary>
  public class TextCheckerEngine : CheckerEngine
  {
    /// <summary>
    /// All readers and the fix writer use this single-byte code page, so one character is one byte;
    /// NextLine relies on this when it turns a line length into a stream offset.
    /// </summary>
    private const int codePage = 866; //Cyrillic

    /// <summary>
    /// Picks the detail schema for the alcohol formats by rereading the file from its start and
    /// mapping the value of the second line to a path under dataRoot; this matches Run, whose
    /// formatKnd is also the second line's value.
    /// </summary>
    protected string formatAlko302GetDocSchema()
    {
      // The position is saved because the StreamReader buffers ahead and moves Position well past
      // the lines it returns; it is restored below so the schema walk continues from the same
      // place.
      var position = source.Position;

      source.Position = 0;
      // The reader is left undisposed, because disposing a StreamReader also closes the stream it
      // wraps.
      StreamReader reader = new StreamReader(source, Encoding.GetEncoding(codePage));

      string key, val;
      // The first call only consumes line one; the value from the second call is the one compared
      // below, already uppercased.
      GetKeyVal(reader.ReadLine().ToUpper(), out key, out val);
      GetKeyVal(reader.ReadLine().ToUpper(), out key, out val);

      source.Position = position;

      if (val == "1152014")
        return "format\\alko\\1152014_302.xml";
      else if (val == "1152020")
        return "format\\alko\\1152020_302.xml";
      else if (val == "1152021")
        return "format\\alko\\1152021_302.xml";
      else if (val == "1152022")
        return "format\\alko\\1152022_302.xml";
      else if (val == "1152023")
        return "format\\alko\\1152023_302.xml";
      else if (val == "1152024")
        return "format\\alko\\1152024_302.xml";
      else if (val == "1152025")
        return "format\\alko\\1152025_302.xml";
      else if (val == "1152026")
        return "format\\alko\\1152026_302.xml";
      else if (val == "1152027")
        return "format\\alko\\1152027_302.xml";

      // An empty path sends ExecuteImport into its error and skip branch instead of loading a
      // schema.
      return "";
    }

    /// <summary>
    /// Text of the current line without its terminator, refilled by NextLine and matched by key
    /// against schema P elements.
    /// </summary>
    protected StringBuilder lineText = new StringBuilder();
    /// <summary>
    /// Text of the line after the current one; CheckLine uses it to tell an extra line from a
    /// missing one.
    /// </summary>
    protected StringBuilder nextLineText = new StringBuilder();
    /// <summary>
    /// Reused buffer in which CheckValue and CheckErrorLine build the corrected line before writing
    /// it.
    /// </summary>
    protected StringBuilder outputLine = new StringBuilder();
    /// <summary>
    /// Placeholder values that the active format accepts as "no value" for number, string and date
    /// fields; null means the format has no placeholder for that kind. Run sets all three per
    /// format.
    /// </summary>
    protected string emptyNumber = null;
    protected string emptyString = null;
    protected string emptyDate = null;
    /// <summary>
    /// When true, values must be uppercase and are uppercased in fix output.
    /// </summary>
    protected bool valueUpperCase = false;
    /// <summary>
    /// Stream position at the start of the current line; CheckBySchema compares it with Position to
    /// see whether any lines were left unread.
    /// </summary>
    protected long lastPosition = 0;

    public TextCheckerEngine(Stream source, Stream output, List<TaxSummary> summary, string path)
      : base(source, output, summary, path)
    {
    }

    /// <summary>
    /// Resets the stream and counters, detects the format from the opening lines, runs the matching
    /// schema and returns the collected messages after AddSummary.
    /// </summary>
    public override IEnumerable<ReportMessage> Run()
    {
      source.Position = 0;

      counters.Clear();

      if (fix)
      {
        outputWriter = new StreamWriter(output, Encoding.GetEncoding(codePage));
        outputWriter.NewLine = "\r\n"; // NextLine reads CR LF line ends on every platform
      }

      NextLine();
      NextLine();
      string formatKnd = GetVal(lineText.ToString()).ToUpper();
      string formatVer = GetVal(nextLineText.ToString()).ToUpper();

      infoType = formatKnd;

      // Version 2.01 has no empty placeholders and keeps the case of values.
      if (formatKnd == "ОТЧЕТНОСТЬНП" && formatVer == "2.01")
      {
        emptyNumber = null;
        emptyString = null;
        emptyDate = null;
        valueUpperCase = false;
        CheckBySchema(dataRoot + "format\\201\\master.xml");
      }
      else if (formatKnd == "ОТЧЕТНОСТЬНП" && formatVer == "3.00")
      {
        // Version 3.00 accepts "0", "-" and "00.00.0000" as empty number, string and date values,
        // and requires uppercase values.
        emptyNumber = "0";
        emptyString = "-";
        emptyDate = "00.00.0000";
        valueUpperCase = true;
        CheckBySchema(dataRoot + "format\\300\\master.xml");
      }
      else if (formatKnd == "1152014" ||
        formatKnd == "1152020" ||
        formatKnd == "1152021" ||
        formatKnd == "1152022" ||
        formatKnd == "1152023" ||
        formatKnd == "1152024" ||
        formatKnd == "1152025" ||
        formatKnd == "1152026" ||
        formatKnd == "1152027")
      {
        // These codes share one master schema, which chooses the detail schema through
        // formatAlko302GetDocSchema; values must be uppercase and there are no empty placeholders.
        emptyNumber = null;
        emptyString = null;
        emptyDate = null;
        valueUpperCase = true;
        CheckBySchema(dataRoot + "format\\alko\\master302.xml");
      }
      else
      {
        AddError(0, "Формат файла не определен");
        if (fix)
        {
          source.Position = 0;
          while (source.Position < source.Length)
            output.WriteByte((byte)source.ReadByte());
        }
      }

      // Runs in every branch, including the unknown-format one.
      AddSummary();
      return messages;
    }

    protected void CheckBySchema(string schemaName)
    {
      source.Position = 0;

      lineNumber = 0;
      NextLine();

      var xml = new XmlDocument();
      xml.Load(schemaName);
      // ChildNodes[1] is the second top-level node of the schema document, which is taken as the
      // root; ExecuteImport loads imported schemas the same way.
      ProcessNode(xml.ChildNodes[1]);

      // Position passes Length only when NextLine added a two-byte terminator to a last line that
      // had none; in fix mode WriteLine already ends every written line with CR LF.
      if (source.Position > source.Length)
      {
        if (fix)
          AddFix(lineNumber, "Добевлен перевод строки в конце файла.");
        else
          AddError(lineNumber, "Отсутствует перевод строки в конце файла");
      }
      // If the walk stopped with a line read but not matched, each remaining line is reported as
      // not allowed and passed through CheckErrorLine, which writes it in fix mode. At the end of
      // the stream NextLine leaves Position unchanged, so lastPosition equals Position and the
      // loop stops.
      while (lastPosition != source.Position)
      {
        AddError(lineNumber, String.Format("Недопустимая строка {0}.", lineText.ToString()));
        CheckErrorLine();
        NextLine();
      }

      // Runs after the whole walk, so every group that a CSRUN element moved into classes is
      // compiled and evaluated at once.
      CheckCS();

      if (fix)
      {
        // The writer is flushed but not closed, so the output stream stays open for the caller.
        outputWriter.Flush();
      }
    }

    /// <summary>
    /// Processes the children of a schema element in order. Element names are compared
    /// case-insensitively, and names not listed here, such as comment nodes, are ignored.
    /// </summary>
    protected void ProcessNode(XmlNode rootNode)
    {
      for (int i = 0; i < rootNode.ChildNodes.Count; i++)
      {
        var node = rootNode.ChildNodes[i];
        // Looks ahead for the next P sibling so CheckLine can see which key should follow. The
        // search stops at CASE, LOOP, IF or IMPORT, because those may consume any number of lines,
        // and then nextNode stays null.
        XmlNode nextNode = null;
        for (int j = i + 1; j < rootNode.ChildNodes.Count - 1; j++)
          if (String.Compare(rootNode.ChildNodes[j].Name, "CASE", true) == 0 ||
            String.Compare(rootNode.ChildNodes[j].Name, "LOOP", true) == 0 ||
            String.Compare(rootNode.ChildNodes[j].Name, "IF", true) == 0 ||
            String.Compare(rootNode.ChildNodes[j].Name, "IMPORT", true) == 0)
            break;
          else
            if (String.Compare(rootNode.ChildNodes[j].Name, "P", true) == 0)
          {
            nextNode = rootNode.ChildNodes[j];
            break;
          }
        if (String.Compare(node.Name, "P", true) == 0)
          CheckLine(node, nextNode);
        else
          if (String.Compare(node.Name, "CASE", true) == 0)
          ExecuteCase(node);
        else
            if (String.Compare(node.Name, "LOOP", true) == 0)
          ExecuteLoop(node);
        else
              if (String.Compare(node.Name, "IMPORT", true) == 0)
          ExecuteImport(node);
        else
                if (String.Compare(node.Name, "IF", true) == 0)
          ExecuteIf(node);
        else
                  if (String.Compare(node.Name, "COUNTERCHECK", true) == 0)
          CheckCounter(node);
        else
                    if (String.Compare(node.Name, "CSEXP", true) == 0)
          ExecuteExp(node, true, "");
        else
                      if (String.Compare(node.Name, "CSRUN", true) == 0)
          ExecuteRun(node);
        else
                        if (String.Compare(node.Name, "FUNCTION", true) == 0)
          continue;
        else
                          if (String.Compare(node.Name, "SUMMARY", true) == 0)
          ExecuteSummary(node);
      }
    }

    /// <summary>
    /// Matches one P element against the current line and resynchronises when they differ. There
    /// are four cases: the key matches; the expected key is on the next line, so the current line
    /// is extra; the next line carries the key of the following P, so the current line stands in
    /// this P's place with a wrong key; or the line is simply absent.
    /// </summary>
    protected void CheckLine(XmlNode node, XmlNode nextNode)
    {
      var name = node.Attributes["name"].Value;
      // The type defaults to "O". Only O and P are reported as missing below, so other types such
      // as U may be absent without an error.
      var type = "O";
      if (node.Attributes["type"] != null)
        type = node.Attributes["type"].Value;
      var nextName = "";
      if (nextNode != null)
        nextName = nextNode.Attributes["name"].Value;

      // Before matching, every CSVAR variable of this P is reset to "", so an absent line, or a
      // line repeated inside a LOOP, does not keep a value left from earlier.
      foreach (XmlNode ch in node)
        if (ch.Name == "V")
          foreach (XmlNode cn in ch)
            if (cn.Name == "CSVAR")
            {
              var gname = cn.Attributes["group"].Value;
              var vname = cn.Attributes["name"].Value;
              if (!groups.ContainsKey(gname))
                groups.Add(gname, new Group());
              if (!groups[gname].vars.ContainsKey(vname))
                groups[gname].vars.Add(vname, "");
              else
                groups[gname].vars[vname] = "";
            }

      var lineKey = GetKey(lineText.ToString());
      var nextLineKey = GetKey(nextLineText.ToString());

      // Keys are trimmed and compared case-insensitively here; CheckValue later reports spacing
      // and spelling differences.
      if (String.Compare(name.Trim(), lineKey.Trim(), true) == 0)
      {
        CheckValue(node);
        NextLine();
      }
      else
        if (String.Compare(name.Trim(), nextLineKey.Trim(), true) == 0)
      {
        // Example: the schema expects A and the lines are X then A. X is reported and written
        // through CheckErrorLine, then A is checked and both lines are consumed.
        AddError(lineNumber, String.Format("Недопустимый реквизит {0}.", lineKey));
        CheckErrorLine();
        NextLine();
        CheckValue(node);
        NextLine();
      }
      else
          if (String.Compare(nextName.Trim(), nextLineKey.Trim(), true) == 0)
      {
        // The current line takes the place of this P, so it is reported, written through
        // CheckErrorLine and skipped, and the next line is left for the following P.
        AddError(lineNumber, String.Format("Должен быть реквизит {0}.", name));
        CheckErrorLine();
        NextLine();
      }
      else
      {
        // The expressions are recorded as not present, so UP conditions in CheckCS can report the
        // missing line.
        AppendExp(node, false, name);

        if (type == "O" || type == "P")
        {
          AddError(lineNumber, String.Format("Должен быть реквизит {0}.", name));
          // When the current line belongs to the next P it is kept for that P; otherwise it cannot
          // be matched and is written out and skipped.
          if (String.Compare(nextName.Trim(), lineKey.Trim(), true) != 0)
          {
            CheckErrorLine();
            NextLine();
          }
        }
      }
    }

    /// <summary>
    /// Handles a line that fits no schema element. It records summary data, reports spacing and
    /// case problems, and in fix mode writes the line back with its key and value trimmed. For
    /// example "  Abc : x " becomes "Abc:x", or "Abc:X" when valueUpperCase is set; the key's case
    /// is kept.
    /// </summary>
    protected void CheckErrorLine()
    {
      string key, val;
      var coma = "";

      GetKeyVal(lineText.ToString(), out key, out val);

      AddSummaryInfo(key, val);

      // The key equals the whole line only when the line has no colon; a colon is then left out of
      // the output.
      if (key != lineText.ToString())
        coma = ":";

      if (key.Trim() != key)
        if (fix)
          AddFix(lineNumber, "Удалены начальные и конечные пробелы в наименовании реквизита.");
        else
          AddError(lineNumber, "Недопустимые начальные и конечные пробелы в наименовании реквизита.");

      if (val.Trim() != val)
        if (fix)
          AddFix(lineNumber, "Удалены начальные и конечные пробелы в значении реквизита.");
        else
          AddError(lineNumber, "Недопустимые начальные и конечные пробелы в значении реквизита.");

      if (valueUpperCase)
      {
        if (val.ToUpper() != val)
          if (fix)
            AddFix(lineNumber, "Исправлены строковые буквы на прописные в значении реквизита.");
          else
            AddError(lineNumber, "Строковые значения должны быть только прописными буквами.");
      }
      if (fix)
      {
        outputLine.Length = 0;
        outputLine.AppendFormat("{0}{1}{2}",
          key.Trim(),
          coma,
          valueUpperCase ? val.Trim().ToUpper() : val.Trim()
          );

        outputWriter.WriteLine(outputLine.ToString());
      }
    }

    /// <summary>
    /// Validates the current line against a P element whose key has already matched. Each V child
    /// describes one value part, and the parts are split by the separator attribute, which defaults
    /// to ",".
    /// </summary>
    protected void CheckValue(XmlNode node)
    {
      var type = "O";
      if (node.Attributes["type"] != null)
        type = node.Attributes["type"].Value;

      var separator = new[] { "," };
      if (node.Attributes["separator"] != null)
        separator[0] = node.Attributes["separator"].Value;

      var vars = new List<XmlNode>();
      foreach (XmlNode ch in node.ChildNodes)
        if (ch.Name == "V")
          vars.Add(ch);

      outputLine.Length = 0;

      string key, val;
      GetKeyVal(lineText.ToString(), out key, out val);

      AddSummaryInfo(key, val);

      // The output starts with the schema's spelling of the name, so fix mode also corrects the
      // case of the key.
      outputLine.Append(node.Attributes["name"].Value);
      if (key.Trim().Length != key.Length)
      {
        if (fix)
          AddFix(lineNumber, "Удалены начальные и конечные пробелы в наименовании реквизита.");
        else
          AddError(lineNumber, "Недопустимые начальные и конечные пробелы в наименовании реквизита.");
      }

      // The key already matched case-insensitively in CheckLine, so a different spelling only
      // produces a fix message and is not an error in check mode.
      if (key.Trim() != node.Attributes["name"].Value)
      {
        if (fix)
          AddFix(lineNumber, "Исправлен регистр в наименовании реквизита.");
      }

      // A P without V children takes no value. A colon in the line makes the key shorter than the
      // line and is reported; in fix mode the value is kept, trimmed and uppercased whatever
      // valueUpperCase says.
      if (vars.Count == 0)
      {
        if (key.Length != lineText.Length)
        {
          AddError(lineNumber, "Реквизит не может иметь значение.");

          if (val.Trim().Length != val.Length)
            if (fix)
              AddFix(lineNumber, "Удалены начальные и конечные пробелы в значении реквизита.");
            else
              AddError(lineNumber, "Недопустимые начальные и конечные пробелы в значении реквизита.");
          if (valueUpperCase)
          {
            if (val.ToUpper() != val)
              if (fix)
                AddFix(lineNumber, "Исправлены строковые буквы на прописные в значении реквизита.");
              else
                AddError(lineNumber, "Строковые значения должны быть только прописными буквами.");
          }

          outputLine.Append(":");
          outputLine.Append(val.Trim().ToUpper());
        }
      }
      else
      {
        outputLine.Append(":");
        // An empty value on a P-type line passes without checks, and only the colon is written.
        if (type == "P" && val.Length == 0)
        { }
        else
        {
          string[] valueExp = null;
          int count;
          // A single V takes the whole value without splitting, so it may contain the separator.
          // With several Vs the parts must match them exactly. Example: 3 Vs with value "1,2"
          // gives 2 parts, so the error asks for 2 separators, count becomes 0, and no part is
          // validated.
          if (vars.Count == 1)
            count = 1;
          else
          {
            valueExp = val.Split(separator, StringSplitOptions.None);
            if (vars.Count != valueExp.Length)
            {
              AddError(lineNumber, String.Format("Строка имеет неправильную структуру, необходимо {0} разделителей \"{1}\"", vars.Count - 1, separator[0]));
              count = 0;
            }
            else
              count = vars.Count;
          }

          // Each part is trimmed and, when required, uppercased before it is stored, written and
          // checked.
          for (int i = 0; i < count; i++)
          {
            string value;
            if (count == 1)
              value = val;
            else
              value = valueExp[i];

            if (value.Length != value.Trim().Length)
              if (fix)
                AddFix(lineNumber, String.Format("Удалены ведущие и конечные пробелы в значение {0}.", GetValueName(i, count)));
              else
                AddError(lineNumber, String.Format("Недопустимые ведущие и конечные пробелы в значение {0}.",
                     GetValueName(i, count)));
            value = value.Trim();

            if (valueUpperCase)
            {
              if (value.ToUpper() != value)
                if (fix)
                  AddFix(lineNumber, "Исправлены строковые буквы на прописные в значении реквизита.");
                else
                  AddError(lineNumber, "Строковые значения должны быть только прописными буквами.");
              value = value.ToUpper();
            }

            outputLine.Append(value);
            // A separator follows every part written here and in the tail loop; the final one is
            // removed below.
            outputLine.Append(separator[0]);
            // Stores the cleaned part in each CSVAR variable of this V; CheckCS turns these
            // variables into fields of the generated class.
            foreach (XmlNode ch in vars[i])
              if (ch.Name == "CSVAR")
              {
                var gname = ch.Attributes["group"].Value;
                var vname = ch.Attributes["name"].Value;
                if (!groups.ContainsKey(gname))
                  groups.Add(gname, new Group());
                if (!groups[gname].vars.ContainsKey(vname))
                  groups[gname].vars.Add(vname, value);
                else
                  groups[gname].vars[vname] = value;
              }
            // A format placeholder, such as "-" for a string in version 3.00, counts as empty on O
            // and U lines and skips every check. An empty value is an error unless the line is
            // type P or the V has empty="true".
            if (isFormatEmptyValue(value, vars[i].Attributes["type"]) && (type == "O" || type == "U"))
            { }
            else
              if (value.Length == 0)
            {
              var empty = false;
              if (vars[i].Attributes["empty"] != null)
                empty = vars[i].Attributes["empty"].Value.ToUpper() == "TRUE";
              if (type != "P" && !empty)
                AddError(lineNumber, String.Format("Значение {0}не может быть пустым.", GetValueName(i, count)));
            }
            else
              CheckType(vars[i], value, i, count);
          }

          // Parts beyond count exist only when the part count did not match and count was set to
          // 0; they are still cleaned and written so fix output keeps the whole value.
          if (vars.Count > 1)
            for (int i = count; i < valueExp.Length; i++)
            {
              if (valueExp[i].Length != valueExp[i].Trim().Length)
                if (fix)
                  AddFix(lineNumber, String.Format("Удалены ведущие и конечные пробелы в значение {0}.", GetValueName(i, count)));
                else
                  AddError(lineNumber, String.Format("Недопустимые ведущие и конечные пробелы в значение {0}.",
                       GetValueName(i, count)));
              valueExp[i] = valueExp[i].Trim();
              if (valueUpperCase)
              {
                if (valueExp[i].ToUpper() != valueExp[i])
                  if (fix)
                    AddFix(lineNumber, "Исправлены строковые буквы на прописные в значении реквизита.");
                  else
                    AddError(lineNumber, "Строковые значения должны быть только прописными буквами.");
                valueExp[i] = valueExp[i].ToUpper();
              }

              outputLine.Append(valueExp[i]);
              outputLine.Append(separator[0]);
            }
          // At least one part was always written followed by a separator, because Split returns at
          // least one element, so this drops exactly the trailing separator.
          outputLine.Length -= 1;
        }
      }

      // Counts each occurrence of this line under the named counter; CheckCounter later compares
      // the count with the number declared by a V that has a counter attribute.
      if (node.Attributes["counterupdate"] != null)
      {
        var name = node.Attributes["counterupdate"].Value.ToUpper();
        if (!counters.ContainsKey(name))
          counters.Add(name, new Counter());
        counters[name].count++;
      }

      // Records this P's expressions as present, with the key as it appears in the file.
      AppendExp(node, true, key);
      if (fix)
        outputWriter.WriteLine(outputLine.ToString());
    }

    /// <summary>
    /// Applies the checks described by one V element in turn: length limits, the N, D, INN, INNUL
    /// or INNFL type, ENUM children, the voc reference and the counter declaration. One value can
    /// collect several errors.
    /// </summary>
    protected void CheckType(XmlNode type, string value, int index, int count)
    {
      if (type.Attributes["minlen"] != null)
        if (value.Length < int.Parse(type.Attributes["minlen"].Value))
          AddError(lineNumber, String.Format("Длина значения {0}меньше минимальной {1} знака.",
            GetValueName(index, count),
            type.Attributes["minlen"].Value));
      if (type.Attributes["maxlen"] != null)
        if (value.Length > int.Parse(type.Attributes["maxlen"].Value))
          AddError(lineNumber, String.Format("Длина значения {0}больше максимальной {1} знака.",
            GetValueName(index, count),
            type.Attributes["maxlen"].Value));
      if (type.Attributes["type"] != null)
      {
        if (type.Attributes["type"].Value == "N")
        {
          // dec gives the allowed number of fractional digits and defaults to 0, which the message
          // describes as a number without a fractional part.
          var n = 0;
          if (type.Attributes["dec"] != null)
            n = int.Parse(type.Attributes["dec"].Value);
          var i = CheckNumber(value, n, false);
          if (i == taxService.checkNumberResult.NotCorrect)
            AddError(lineNumber, String.Format("Значение {0}не соответствует числовому формату.",
              GetValueName(index, count)));
          else
            if (i == taxService.checkNumberResult.IncorrectDecimalPart)
            AddError(lineNumber, String.Format("Значение {0}не соответствует числовому формату {1}",
              GetValueName(index, count),
              (n == 0) ? "без дробной части" : String.Format(" {0} знаками в дробной части", n)));
        }
        else
          if (type.Attributes["type"].Value == "D")
        {
          if (!CheckDate(value))
            AddError(lineNumber, String.Format("Значение {0}не соответствует дате.",
              GetValueName(index, count)));
        }
        else
            if (type.Attributes["type"].Value == "INN")
        {
          var i = CheckINN(value);
          if (i == taxService.checkINNResult.InvalidLength)
            AddError(lineNumber, String.Format("Значение {0}не соответствует ИНН, неправильная длина.",
              GetValueName(index, count)));
          else
              if (i == taxService.checkINNResult.InvalidChar)
            AddError(lineNumber, String.Format("Значение {0}не соответствует ИНН, недопустимые символы.",
              GetValueName(index, count)));
          else
                if (i == taxService.checkINNResult.InvalidControlSum)
            AddError(lineNumber, String.Format("Значение {0}не соответствует ИНН, неправильная контрольная сумма.",
              GetValueName(index, count)));
        }
        else
                  if (type.Attributes["type"].Value == "INNUL")
        {
          var i = CheckINNUL(value);
          if (i == taxService.checkINNResult.InvalidLength)
            AddError(lineNumber, String.Format("Значение {0}не соответствует ИНН ЮЛ, неправильная длина.",
              GetValueName(index, count)));
          else
              if (i == taxService.checkINNResult.InvalidChar)
            AddError(lineNumber, String.Format("Значение {0}не соответствует ИНН ЮЛ, недопустимые символы.",
              GetValueName(index, count)));
          else
                if (i == taxService.checkINNResult.InvalidControlSum)
            AddError(lineNumber, String.Format("Значение {0}не соответствует ИНН ЮЛ, неправильная контрольная сумма.",
              GetValueName(index, count)));
        }
        else
                    if (type.Attributes["type"].Value == "INNFL")
        {
          var i = CheckINNFL(value);
          if (i == taxService.checkINNResult.InvalidLength)
            AddError(lineNumber, String.Format("Значение {0}не соответствует ИНН ФЛ, неправильная длина.",
              GetValueName(index, count)));
          else
              if (i == taxService.checkINNResult.InvalidChar)
            AddError(lineNumber, String.Format("Значение {0}не соответствует ИНН ФЛ, недопустимые символы.",
              GetValueName(index, count)));
          else
                if (i == taxService.checkINNResult.InvalidControlSum)
            AddError(lineNumber, String.Format("Значение {0}не соответствует ИНН ФЛ, неправильная контрольная сумма.",
              GetValueName(index, count)));
        }
      }
      if (type.HasChildNodes)
      {
        var enums = new StringBuilder();
        var found = false;
        var hasEnum = false;
        // Collects every ENUM value into a comma list and compares case-insensitively. Example:
        // ENUM values 1 and 2 with value "3" give the list ",1,2", which becomes "1,2" in the
        // message.
        foreach (XmlNode en in type.ChildNodes)
          if (en.Name == "ENUM")
          {
            hasEnum = true;
            enums.Append("," + en.Attributes["value"].Value);
            if (value.ToUpper() == en.Attributes["value"].Value.ToUpper())
              found = true;
          }
        if (hasEnum)
        {
          if (!found)
          {
            enums.Remove(0, 1);
            AddError(lineNumber, String.Format("Недопустимое значение {0}, должно быть: {1}.",
              GetValueName(index, count),
              enums.ToString()));
          }
        }
      }

      if (type.Attributes["voc"] != null)
        if (!CheckVoc(value, type.Attributes["voc"].Value))
          AddError(lineNumber, String.Format("Значение {0} не найдено в справочнике.",
              GetValueName(index, count)));

      // Declares the expected number of lines for the named counter. The line is kept so
      // CheckCounter can point the error here, and a value that is not an integer leaves the
      // declared number at 0.
      if (type.Attributes["counter"] != null)
      {
        var name = type.Attributes["counter"].Value.ToUpper();
        if (!counters.ContainsKey(name))
          counters.Add(name, new Counter());
        counters[name].line = lineNumber;
        counters[name].value = 0;
        try
        {
          counters[name].value = Int32.Parse(value);
        }
        catch { }
      }
    }

    /// <summary>
    /// Returns "" for a single value and a 1-based label with a trailing space otherwise, e.g. "(2)
    /// " for index 1. This is why the messages above place the label with no space before the
    /// following word.
    /// </summary>
    protected string GetValueName(int index, int count)
    {
      if (count == 1)
        return "";
      else
        return string.Format("({0}) ", index + 1);
    }

    /// <summary>
    /// Tells whether a value equals the current format's placeholder for the V's type. INN-like
    /// types share the string placeholder, and a missing type or a null placeholder gives false.
    /// </summary>
    protected bool isFormatEmptyValue(string value, XmlAttribute type)
    {
      if (type == null)
        return false;
      if (type.Value == "N")
        if (emptyNumber != null)
          return value == emptyNumber;
        else
          return false;
      else
        if (type.Value == "S" || type.Value == "INN" || type.Value == "INNUL" || type.Value == "INNFL" || type.Value == "INNFL0")
          if (emptyString != null)
            return value == emptyString;
          else
            return false;
        else
          if (type.Value == "D")
            if (emptyDate != null)
              return value == emptyDate;
            else
              return false;
          else
            return false;
    }

    /// <summary>
    /// Advances to the next line, filling lineText and the lookahead nextLineText.
    /// </summary>
    protected void NextLine()
    {
      lineText.Length = 0;
      nextLineText.Length = 0;

      // At the end of the stream nothing is read, so lineText and nextLineText stay empty,
      // lineNumber stays the same, and lastPosition equals Position; ExecuteLoop and CheckBySchema
      // use these facts to stop.
      lastPosition = source.Position;

      if (source.Position < source.Length)
      {
        lineNumber++;

        // A new reader is created on each call because a reader buffers ahead; the real position
        // is recomputed below from the line length.
        var reader = new StreamReader(source, Encoding.GetEncoding(codePage));

        lineText.Append(reader.ReadLine());
        nextLineText.Append(reader.ReadLine());
        // Skips one line plus its terminator, one byte for a bare LF and otherwise two, counted in
        // characters of a single-byte code page. The last line without a terminator leaves
        // Position beyond Length, which CheckBySchema reports as a missing final line break.
        source.Position = lastPosition + lineText.Length;
        // Example: "КНД:1" (5 bytes) at offset 0 followed by CR LF reads '\r' and moves Position
        // to 7; with a bare LF it moves to 6.
        var terminator = source.ReadByte();
        source.Position = lastPosition + lineText.Length + (terminator == '\n' ? 1 : 2);
      }
    }

    /// <summary>
    /// Tries the IF children in order against the current line. With break true, the default, it
    /// stops at the first IF that matches; with break="false" each later IF is still tried against
    /// whatever line is current then. When none match and the CASE is not optional, the error lists
    /// every IF name.
    /// </summary>
    protected void ExecuteCase(XmlNode node)
    {
      var correctInclude = false;
      var include = new StringBuilder();

      bool optional = false;
      if (node.Attributes["optional"] != null)
        optional = node.Attributes["optional"].Value.ToUpper() == "TRUE";

      bool isBreak = true;
      if (node.Attributes["break"] != null)
        isBreak = node.Attributes["break"].Value.ToUpper() == "TRUE";

      foreach (XmlNode child in node.ChildNodes)
        if (child.Name.ToUpper() == "IF")
        {
          include.AppendFormat(", {0}", child.Attributes["name"].Value);
          if (ExecuteIf(child))
            correctInclude = true;
          if (correctInclude && isBreak != false)
            break;
        }

      if (!correctInclude)
        if (!optional)
        {
          if (include.Length > 0)
            include.Remove(0, 1);
          AddError(lineNumber, String.Format("Должен быть один из реквизитов: {0}.", include.ToString()));
        }
    }

    /// <summary>
    /// Repeats passes over the IF children until a pass matches nothing or consumes no line.
    /// Example: IF A over lines A, A, B makes two passes that consume lines, the third finds B and
    /// stops, and countIncluded is 2.
    /// </summary>
    protected void ExecuteLoop(XmlNode node)
    {
      var included = new StringBuilder();

      bool optional = false;
      if (node.Attributes["optional"] != null)
        optional = node.Attributes["optional"].Value.ToUpper() == "TRUE";

      var countIncluded = 0;
      var firstIncludedLineNumber = 0;
      while (true)
      {
        var correctInclude = false;
        firstIncludedLineNumber = lineNumber;
        foreach (XmlNode child in node.ChildNodes)
        {
          if (child.Name.ToUpper() == "IF")
          {
            // The names are collected on the first pass only, so the error message lists each name
            // once.
            if (countIncluded == 0)
              included.AppendFormat(", {0}", child.Attributes["name"].Value);
            if (ExecuteIf(child))
              correctInclude = true;
          }
        }
        // Stopping when lineNumber did not change prevents an endless loop on an IF that matches
        // without consuming its line, and also at the end of the file, where NextLine no longer
        // counts lines.
        if (!correctInclude || lineNumber == firstIncludedLineNumber)
          break;
        countIncluded++;
      }

      if (countIncluded == 0)
        if (!optional)
        {
          if (included.Length > 0)
            included.Remove(0, 1);
          AddError(lineNumber, String.Format("Должен быть один из реквизитов: {0}.", included.ToString()));
        }
    }

    /// <summary>
    /// Enters an IF when its name matches the current key, trimmed and compared case-insensitively.
    /// The IF itself consumes nothing; a P among its children has to read the line.
    /// </summary>
    protected bool ExecuteIf(XmlNode node)
    {
      var lineKey = GetKey(lineText.ToString());

      var checkKey = node.Attributes["name"].Value;
      if (String.Compare(lineKey.Trim(), checkKey.Trim(), true) == 0)
      {
        ProcessNode(node);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Loads and walks another schema at this point. "CS:" names choose one of the three schema
    /// selectors, and any other name is a path under dataRoot.
    /// </summary>
    protected void ExecuteImport(XmlNode node)
    {
      string path;
      var name = node.Attributes["name"].Value;

      if (Left(name, 3).ToUpper() == "CS:")
      {
        if (name.ToUpper() == "CS:FORMAT201GETDOCSCHEMA()")
          path = format201GetDocSchema();
        else if (name.ToUpper() == "CS:FORMAT300GETDOCSCHEMA()")
          path = format300GetDocSchema();
        else if (name.ToUpper() == "CS:FORMATALKO302GETDOCSCHEMA()")
          path = formatAlko302GetDocSchema();
        else
          path = "";
      }
      else
        path = name;

      if (path.Length > 0)
      {
        var xml = new XmlDocument();
        xml.Load(dataRoot + path);
        ProcessNode(xml.ChildNodes[1]);
      }
      else
      {
        // When no schema applies, an optional error attribute is reported, and an optional skip
        // attribute copies lines unchanged until a listed key appears.
        if (node.Attributes["error"] != null)
          AddError(lineNumber, node.Attributes["error"].Value);

        if (node.Attributes["skip"] != null)
        {
          // The list is wrapped in commas so a key matches only as a whole entry. Example:
          // skip="A,B" gives ",A,B,", which matches the key A but not AB.
          var skipLine = ',' + node.Attributes["skip"].Value.ToUpper() + ',';
          // The do-while always passes over at least one line. Lines are copied raw, without
          // normalising, and the line that stops the skip stays current for the next schema
          // element.
          do
          {
            if (fix)
              outputWriter.WriteLine(lineText.ToString());
            NextLine();
          }
          while (source.Position < source.Length && !Regex.IsMatch(skipLine, string.Format("^.*,{0},.*$", Regex.Escape(GetKey(lineText.ToString()).ToUpper()))));
        }
      }
    }

    /// <summary>
    /// Compares the number of counted lines with the declared number and reports the error at the
    /// declaring line. The counter is then removed, so a later section with the same name starts
    /// over.
    /// </summary>
    protected void CheckCounter(XmlNode node)
    {
      var name = node.Attributes["name"].Value.ToUpper();
      if (counters.ContainsKey(name))
      {
        if (counters[name].count != counters[name].value)
          AddError(counters[name].line, string.Format("Значение счетчика указано неправильно, должно быть {0}.", counters[name].count));
        counters.Remove(name);
      }
    }

    /// <summary>
    /// Records every CSEXP child of a P, marked with whether its line was present and with the key
    /// used in messages.
    /// </summary>
    protected void AppendExp(XmlNode node, bool present, string name)
    {
      foreach (XmlNode child in node.ChildNodes)
        if (child.Name == "CSEXP")
          ExecuteExp(child, present, name);
    }

    /// <summary>
    /// Queues one expression in its group together with the current line number, so errors raised
    /// in CheckCS point to that line. A CSEXP placed directly under a structural element is
    /// recorded as present with an empty name.
    /// </summary>
    protected void ExecuteExp(XmlNode node, bool present, string name)
    {
      var gname = node.Attributes["group"].Value;
      if (!groups.ContainsKey(gname))
        groups.Add(gname, new Group());
      var exp = new Group.Expression();
      exp.line = lineNumber;
      exp.type = node.Attributes["type"].Value;
      exp.expression = node.Attributes["exp"].Value;
      exp.present = present;
      exp.name = name;
      groups[gname].expressions.Add(exp);
    }

    /// <summary>
    /// Moves a group into classes for evaluation in CheckCS. Because it is removed from groups,
    /// later CSVAR or CSEXP elements with the same group name start a new group, which gives each
    /// record inside a loop its own generated class.
    /// </summary>
    protected void ExecuteRun(XmlNode node)
    {
      var gname = node.Attributes["group"].Value;
      if (groups.ContainsKey(gname))
      {
        classes.Add(groups[gname]);
        groups.Remove(gname);
      }
    }

    /// <summary>
    /// Copies selected header keys into the latest summaryTemp entry, and does nothing while that
    /// list is empty. Several keys feed the same field, and the last matching line wins.
    /// </summary>
    protected void AddSummaryInfo(string key, string val)
    {
      if (summaryTemp.Count > 0)
      {
        if (key.ToUpper() == "КНД")
          summaryTemp[summaryTemp.Count - 1].knd = val;
        else
          if (key.ToUpper() == "ВЕРФОТЧ")
          summaryTemp[summaryTemp.Count - 1].version = val;
        else
            if (key.ToUpper() == "НАЧПЕРИОДОТЧ")
          summaryTemp[summaryTemp.Count - 1].periodStart = val;
        else
              if (key.ToUpper() == "КОНПЕРИОДОТЧ")
          summaryTemp[summaryTemp.Count - 1].periodEnd = val;
        else
                if (key.ToUpper() == "ВАРФОТЧ")
          summaryTemp[summaryTemp.Count - 1].corrNum = val;
        else
                  if (key.ToUpper() == "ВАРФОТЧ")
          summaryTemp[summaryTemp.Count - 1].corrNum = val;
        else
                    if (key.ToUpper() == "НОМЕРКОРР")
          summaryTemp[summaryTemp.Count - 1].corrNum = val;
        else
                      if (key.ToUpper() == "ПРИЗПЕРИОДОТЧ")
          summaryTemp[summaryTemp.Count - 1].period = val;
        else
                        if (key.ToUpper() == "ПРИЗПЕРИДОТЧ")
          summaryTemp[summaryTemp.Count - 1].period = val;
        else
                          if (key.ToUpper() == "НОМЕРПЕРИОДОТЧ")
          summaryTemp[summaryTemp.Count - 1].periodNum = val;
        else
                            if (key.ToUpper() == "ГОДПЕРИОДОТЧ")
          summaryTemp[summaryTemp.Count - 1].year = val;
      }
    }

    /// <summary>
    /// Generates C# source with a GroupBase of helpers (empty, iif, inlist) and one GroupN class
    /// for each entry in classes. It compiles the source in memory and calls every ExpressionJ
    /// method, turning the results into errors at the line recorded for each expression.
    /// </summary>
    protected void CheckCS()
    {
      var code = new StringBuilder();
      code.AppendLine("using System;");
      code.AppendLine("using TALMETRA.Etalon;");
      code.AppendLine("namespace TALMETRA.Etalon.CS");
      code.AppendLine("{");
      code.AppendLine("  public class GroupBase");
      code.AppendLine("  {");
      code.AppendLine("    public TextCheckerEngine engine;");
      code.AppendLine("    public GroupBase(TextCheckerEngine engine)");
      code.AppendLine("    {");
      code.AppendLine("      this.engine=engine;");
      code.AppendLine("    }");

      code.AppendLine("    public bool empty(string value)");
      code.AppendLine("    {");
      code.AppendLine("      return value.Trim().Length==0;");
      code.AppendLine("    }");

      code.AppendLine("    public bool iif(bool exp1,bool exp2,bool exp3)");
      code.AppendLine("    {");
      code.AppendLine("      return exp1?exp2:exp3;");
      code.AppendLine("    }");
      code.AppendLine("    public string iif(bool exp1,string exp2,string exp3)");
      code.AppendLine("    {");
      code.AppendLine("      return exp1?exp2:exp3;");
      code.AppendLine("    }");

      code.AppendLine("    public bool inlist(string value, params string[] list)");
      code.AppendLine("    {");
      code.AppendLine("      foreach (string s in list)");
      code.AppendLine("      {");
      code.AppendLine("        if (value == s) return true;");
      code.AppendLine("      }");
      code.AppendLine("      return false;");
      code.AppendLine("    }");

      code.AppendLine("  }");
      for (int i = 0; i < classes.Count; i++)
      {
        // Class index i is the position in classes, so the name built for CreateInstance below
        // points to the matching group.
        code.AppendFormat("  public class Group{0}:GroupBase\n", i);
        code.AppendLine("  {");
        foreach (var v in classes[i].vars)
          code.AppendFormat("    public string {0} = @\"{1}\";\n", v.Key, v.Value.Replace("\"", "\"\""));
        code.AppendFormat("    public Group{0}(TextCheckerEngine engine):base(engine){1}\n", i, "{}");
        for (int j = 0; j < classes[i].expressions.Count; j++)
        {
          var exp = classes[i].expressions[j];
          // FUNCTION expressions are emitted as engine.<expression> and return a string, so they
          // call public members of this class such as testTxt300IdFile. Other expressions are
          // emitted as bool expressions over the fields and helpers.
          if (exp.type == "FUNCTION")
          {
            code.AppendFormat("    public string Expression{0}()\n", j);
            code.AppendLine("    {");
            code.AppendFormat("      return engine.{0};\n", exp.expression);
            code.AppendLine("    }");

          }
          else
          {
            code.AppendFormat("    public bool Expression{0}()\n", j);
            code.AppendLine("    {");
            code.AppendFormat("      return {0};\n", exp.expression);
            code.AppendLine("    }");
          }
        }
        code.AppendLine("  }");
      }
      code.AppendLine("}");

      var cp = new CompilerParameters();
      cp.ReferencedAssemblies.Add("System.dll");
      // This assembly is referenced so the generated code can resolve TextCheckerEngine.
      cp.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);
      cp.GenerateExecutable = false;
      cp.GenerateInMemory = true;

      var cscp = new CSharpCodeProvider();
      var results = cscp.CompileAssemblyFromSource(cp, code.ToString());
      // When compilation reports any error, no group is evaluated and no message is added.
      if (results.Errors != null && results.Errors.Count > 0)
      { }
      else
        for (int i = 0; i < classes.Count; i++)
        {
          try
          {
            // Each instance gets this engine as its constructor argument, which is how FUNCTION
            // expressions reach the engine's methods.
            var inst = results.CompiledAssembly.CreateInstance(
              String.Format("TALMETRA.Etalon.CS.Group{0}", i),
              false, BindingFlags.Default, null, new object[] { this }, new CultureInfo("ru-RU", false), new object[] { });
            for (int j = 0; j < classes[i].expressions.Count; j++)
            {
              var exp = classes[i].expressions[j];
              var method = String.Format("Expression{0}", j);
              // UP adds an error when its condition is true but the line was absent. VALID and
              // FUNCTION run only for present lines: a false VALID result is reported as an
              // invalid value, and a non-empty FUNCTION string becomes the error text itself.
              if (exp.type == "UP")
              {
                var result = (bool)inst.GetType().InvokeMember(method,
                  BindingFlags.InvokeMethod, null, inst, null);
                if (result)
                  if (!exp.present)
                    AddError(exp.line, String.Format("Пропущен реквизит {0}, так как выполняется условие присутствия.",
                      exp.name));
              }
              else
                if (exp.type == "VALID")
              {
                if (exp.present)
                {
                  var result = (bool)inst.GetType().InvokeMember(method,
                    BindingFlags.InvokeMethod, null, inst, null);
                  if (!result)
                    AddError(exp.line, "Недопустимое значение.");
                }
              }
              else
                  if (exp.type == "FUNCTION")
              {
                if (exp.present)
                {
                  var result = (string)inst.GetType().InvokeMember(method,
                    BindingFlags.InvokeMethod, null, inst, null);
                  if (result.Length > 0)
                    AddError(exp.line, result);
                }
              }
            }
          }
          catch { }
        }
    }

    /// <summary>
    /// Splits at the first colon only, so a value may contain colons. Example: "ВРЕМЯ:12:30" gives
    /// key "ВРЕМЯ" and value "12:30". A line without a colon gives the whole line as key and "" as
    /// value, and null gives two empty strings.
    /// </summary>
    protected void GetKeyVal(string value, out string key, out string val)
    {
      if (value == null)
      {
        key = "";
        val = "";
      }
      else
      {
        var tempKey = value.Split(new char[] { ':' }, 2);
        key = tempKey[0];
        if (tempKey.Length == 2)
          val = tempKey[1];
        else
          val = "";
      }
    }
    protected string GetKey(string value)
    {
      string key, val;
      GetKeyVal(value, out key, out val);
      return key;
    }
    protected string GetVal(string value)
    {
      string key, val;
      GetKeyVal(value, out key, out val);
      return val;
    }

    /// <summary>
    /// Chooses the version 2.01 detail schema. It reads at most 10 lines from the current stream
    /// position, which after NextLine is the line following the current one, takes the КНД code and
    /// the КОНПЕРИОДОТЧ date, restores the position and looks the code up in schemas.xml.
    /// </summary>
    protected string format201GetDocSchema()
    {
      var position = source.Position;

      var reader = new StreamReader(source, Encoding.GetEncoding(codePage));

      string key, val;

      var kndStr = "";
      // If no parsable date is found the date stays at DateTime.MinValue, which lies inside a
      // schema's range only when that range starts at the minimum date.
      var dateDeclaration = DateTime.MinValue;
      for (int i = 0; i < 10; i++)
      {
        if (reader.EndOfStream)
          break;
        GetKeyVal(reader.ReadLine().ToUpper(), out key, out val);
        if (key == "КНД")
          kndStr = val;
        else
          if (key == "КОНПЕРИОДОТЧ")
          try
          {
            dateDeclaration = DateTime.Parse(val);
          }
          catch { }
      }
      source.Position = position;

      if (kndStr.Length > 0)
      {
        var xpath = new XPathDocument(dataRoot + "format\\201\\schemas.xml");
        var nav = xpath.CreateNavigator();
        var iter = nav.Select(String.Format("/SCHEMAS/SCHEMA[@knd='{0}']", kndStr));
        // Returns the first SCHEMA with this code whose start..end range, both ends included,
        // contains the date, and "" when none does.
        while (iter.MoveNext())
        {
          if (DateTime.Parse(iter.Current.GetAttribute("start", "")) <= dateDeclaration &&
            dateDeclaration <= DateTime.Parse(iter.Current.GetAttribute("end", "")))
            return iter.Current.GetAttribute("name", "");
        }
        return "";
      }
      else
        return "";
    }
    /// <summary>
    /// Chooses the version 3.00 detail schema. It scans forward from the current position, counting
    /// КНД and ВЕРФОТЧ lines and stopping when the count reaches two, then looks up the first
    /// SCHEMA matching both code and version. It returns "" when the count stays below two or
    /// nothing matches.
    /// </summary>
    protected string format300GetDocSchema()
    {
      var position = source.Position;

      var reader = new StreamReader(source, Encoding.GetEncoding(codePage));

      var countKeyLocate = 0;
      string key, val;

      var kndStr = "";
      var verStr = "";
      while (!reader.EndOfStream)
      {
        GetKeyVal(reader.ReadLine().ToUpper(), out key, out val);

        if (key == "КНД")
        {
          kndStr = val;
          countKeyLocate++;
        }
        else
          if (key == "ВЕРФОТЧ")
        {
          verStr = val;
          countKeyLocate++;
        }
        if (countKeyLocate == 2)
          break;
      }
      source.Position = position;

      if (countKeyLocate == 2)
      {
        var xpath = new XPathDocument(dataRoot + "format\\300\\schemas.xml");
        var nav = xpath.CreateNavigator();
        var iter = nav.Select(String.Format("/SCHEMAS/SCHEMA[@knd='{0}' and @ver='{1}']", kndStr, verStr));
        if (iter.MoveNext())
          return iter.Current.GetAttribute("name", "");
        return "";
      }
      else
        return "";
    }

    /// <summary>
    /// Check value of element IdFile according to 'The format of electronic document for reporting N 
    /// ММВ-7-6/530@ dated 07/27/2011.(Edition II).'
    /// </summary>
    public string testTxt300IdFile(string idfile)
    {
      // Returns "" when the file id passes, otherwise a message; a FUNCTION expression turns a
      // non-empty result into an error. The positions in the messages are 1-based, so Substring(0,
      // 10) covers characters 1 to 10 and Substring(12, 9) covers characters 13 to 21.
      string s = "";

      // The taxpayer part is checked only for a 35-character id; for other lengths the date check
      // below is left to decide.
      if (idfile.Length == 35)
      {
        string sIdFile = idfile.Substring(0, 21);

        if (sIdFile.Substring(4) == new string('*', 17))
        {  // if the first 4 symbols are codes of tax service -- do not check anything
        }
        else
        {
          // "**" in characters 11 and 12 marks a 10-character organisation INN followed by a KPP.
          // Otherwise characters 1 to 12 are a person's INN and 13 to 21 must be asterisks. A
          // result of 0 from the INN check is taken as a pass.
          if (sIdFile.Substring(10, 2) == "**")
          {    // tax payer is organization
            if (CheckINNUL(sIdFile.Substring(0, 10)) == 0)
            {
              if (!CheckCode(idfile.Substring(12, 9)))     // check KPP
                s = "с 13 по 21 знаки не соответствуют КПП";
            }
            else
              s = "с 1 по 10 знаки не соответствуют ИНН ЮЛ";
          }
          else
          {    // tax payer is person
            if (CheckINNFL0(sIdFile.Substring(0, 12)) == 0)
            {
              if (idfile.Substring(12, 9) != new string('*', 9))
                s = "с 13 по 21 знаки должны быть *";
            }
            else
              s = "с 1 по 12 знаки не соответствуют ИНН ФЛ";
          }
        }
      }

      if (s.Length == 0)
      {
        try
        {
          // The date text is built as day from characters 28 and 29, month from 26 and 27, the
          // year field from 22 and 23, and the time from 30 to 35. Any Substring or Parse failure,
          // including an id that is too short, lands in the catch.
          string format = "{0}.{1}.{2} {3}:{4}:{5}";
          DateTime.Parse(string.Format(format, 
                                  idfile.Substring(27, 2), 
                                  idfile.Substring(25, 2), 
                                  idfile.Substring(21, 2), 
                                  idfile.Substring(29, 2),
                                  idfile.Substring(31, 2),
                                  idfile.Substring(33, 2)));
        }
        catch
        {
          s = "c 22 по 35 знаки не соответствуют дате и времени";
        }
      }

      if (s.Length != 0)
      {
        s = "Идентификатор файла указан неправильно, " + s;
      }

      return s;
    }

    /// <summary>
    /// Check value of element FileName according to 'The format of electronic document for reporting N 
    /// ММВ-7-6/530@ dated 07/27/2011.(Edition II).'
    /// At present it is not checked out.
    /// </summary>
    public string testTxt300FileName(string datadok) {
      // Returns an empty string for every input, so FUNCTION expressions that call it never add an
      // error.
      string s = "";

      return s;
    }

    /// <summary>
    /// Check value of element IdDok according to 'The format of electronic document for reporting N 
    /// ММВ-7-6/530@ dated 07/27/2011.(Edition II).'
    /// </summary>
    public string testTxt300IdDoc(string iddoc, string god)
    {
      // Uses the same taxpayer rules as testTxt300IdFile but for a 33-character id, then requires
      // characters 22 to 25 to equal god and passes Substring(24), which is characters 25 to 33,
      // to CheckCode as the document number.
      string s = "";

      if (iddoc.Length == 33)
      {
        string sIdFile = iddoc.Substring(0, 21);

        if (sIdFile.Substring(4) == new string('*',17))
        {  // if the first 4 symbols are codes of tax service -- do not check anything
        }
        else
        {
          if (sIdFile.Substring(10, 2) == "**")
          {    // tax payer is organization
            if (CheckINNUL(sIdFile.Substring(0, 10)) == 0)
            {
              if (!CheckCode(iddoc.Substring(12, 9)))     // check KPP
                s = "с 13 по 21 знаки не соответствуют КПП";
            }
            else
              s = "с 1 по 10 знаки не соответствуют ИНН ЮЛ";
          }
          else
          {    // tax payer is person
            if (CheckINNFL0(sIdFile.Substring(0, 12)) == 0)
            {
              if (iddoc.Substring(12, 9) != new string('*', 9))  // KPP
                s = "с 13 по 21 знаки должны быть *";
            }
            else
              s = "с 1 по 12 знаки не соответствуют ИНН ФЛ";
          }
        }
      }
    
      if (s.Length == 0)
      {
        if (iddoc.Substring(21,4) != god)
        {
          s = "c 22 по 25 знаки должны соответствовать отчетному году";
        }
        else
        {
          if (!CheckCode(iddoc.Substring(24)))
          {
            s = "c 25 по 33 знаки не соответствуют номеру документа в году";    // check document number
          }
        }
      }

      if (s.Length != 0) 
      {
        s = "Идентификатор документа указан неправильно, " + s;
      }

      return s;
    }

    /// <summary>
    /// Checks compliance of periods according to 'Reporting periods and the order of their designation'
    /// from 'The format of electronic document for reporting N ММВ-7-6/530@ dated 07/27/2011.(Edition II).' 
    /// 
    ///	"knd"  -- the value of element KND
    ///	"ver"  -- the value of element VERS
    ///	"priz" -- the value of element PRIZ_PERIOD
    ///	"pnomer" -- the value of element NOMER_PERIOD
    ///	"god"  -- the value of element GOD_PERIOD
    ///
    ///  Returns empty string in case of correct periods.
    /// </summary>
    public string testTxt300Period1(string knd, string ver, string priz, string pnomer, string god)
    {
      // Builds a first-of-month date from the period code and checks that it falls inside the
      // schemas.xml range for this code and version. An empty pnomer is treated as "0".
      string s = "";
      string d = "";
      string m = "0";

      if (pnomer.Length!=0) m = pnomer;

      // Codes 0, 9 and 6 map to December, September and June. Code 3 uses month pnomer*3 or March
      // when no number is given; code 2 uses the given month or December; code 1 uses the given
      // month. Example: priz "3", pnomer "2", god "2015" gives "01.6.2015".
      if (priz == "0")   d = "01.12." + god;
      else if (priz == "9") d = "01.09." + god;
      else if (priz == "6") d = "01.06." + god;
      else if (priz == "3")
      {
        if (m == "0") d = "01.03." + god;
        else  d="01."+(int.Parse(m)*3).ToString()+"."+god;
      }
      else if (priz == "2")
      {
        if (m == "0" || m.Length == 0) d = "01.12." + god;
        else d = "01." + m + "." + god;
      }
      else if (priz == "1") d = "01." + m + "." + god;

      DateTime prizPeriod = DateTime.Parse(d);

      var xpath = new XPathDocument(dataRoot + "format\\300\\schemas.xml");
      var nav = xpath.CreateNavigator();
      var iter = nav.Select(String.Format("/SCHEMAS/SCHEMA[@knd='{0}' and @ver='{1}']", knd, ver));

      // With no matching SCHEMA the result stays "", so the check passes.
      if (iter.MoveNext())
      {
        DateTime start = DateTime.Parse(iter.Current.GetAttribute("start", ""));
        DateTime end = DateTime.Parse(iter.Current.GetAttribute("end", ""));
        if (start <= prizPeriod && prizPeriod <= end)
        { }
        else
        {
          // The date part is taken as the first 10 characters of ToString(), and the end is left
          // out when characters 7 to 10 of its text read 9999, which marks a range with no end.
          s = "Формат с КНД " + knd + " версии " + ver + " действует с " + start.ToString().Substring(0, 10);
          if (end.ToString().Substring(6, 4) != "9999")
            s += " по " + end.ToString().Substring(0, 10);
        }
      }

      return s;
    }

  }
}
