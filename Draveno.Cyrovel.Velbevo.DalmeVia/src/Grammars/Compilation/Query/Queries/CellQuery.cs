/*
 * Parses a cell address once into a section number, a previous-period flag and two to five raw
 * parts. On each Execute it expands every part into a list of codes through the external runtime,
 * then asks that runtime for the values of the current or the previous report.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation.Query.Queries
{
    /// <summary>
    /// Адрес ячеек {[раздел][строки][графы][специфика1][специфика2][специфика3]} и запрос их
    /// значений у внешней среды.
    /// </summary>
    public class CellQuery
    {
        /// <summary>
        /// Matches an optional case-insensitive pp prefix, then a bracketed section number of
        /// digits, then two to five bracketed parts without brackets or braces; for example,
        /// {[1][1-3][2]} gives section 1 with parts "1-3" and "2".
        /// </summary>
        public const string Pattern = @"\{(?<pp>(?i:pp))?\[\s*(?<section>\d+)\s*\](\[(?<part>[^\[\]{}]*)\]){2,5}\}";

        private static readonly Regex s_regex = new Regex("^" + Pattern + "$");

        public int Section { get; private set; }
        /// <summary>Значения берутся из отчёта прошлого периода</summary>
        public bool Previous { get; private set; }
        /// <summary>Строки, графы, затем специфики</summary>
        private readonly List<string> _parts = new List<string>();

        public CellQuery(string text)
        {
            var match = s_regex.Match(text);
            Previous = match.Groups["pp"].Success;
            Section = int.Parse(match.Groups["section"].Value);
            foreach (Capture capture in match.Groups["part"].Captures)
                _parts.Add(capture.Value);
        }

        public RawMatrix<double> Execute(IRuntimeData data)
        {
            var runtime = data.ExternalRuntime;
            // The first part is always rows and the second is always columns. Further parts map to
            // Specific1, Specific1 + 1 and so on, so the specific selectors are used in enum
            // order.
            var rows = Expand(runtime, CoordSelector.Rows, _parts[0]);
            var columns = Expand(runtime, CoordSelector.Columns, _parts[1]);
            var specifics = new List<ValueList>();
            for (int i = 2; i < _parts.Count; i++)
                specifics.Add(Expand(runtime, CoordSelector.Specific1 + (i - 2), _parts[i]));

            return Previous
                ? runtime.GetPreviousValues(Section, rows, columns, specifics, data.ConditionalRows)
                : runtime.GetCurrentValues(Section, rows, columns, specifics, data.ConditionalRows, data.IsCrossPeriod);
        }

        /// <summary>
        /// "1,3-5,*" gives 1, the codes from 3 to 5 that the section has, and *; an empty list gives *.
        /// </summary>
        private ValueList Expand(IExternalRuntime runtime, CoordSelector coordSelector, string part)
        {
            var result = new ValueList();
            foreach (var item in part.Split(','))
            {
                var code = item.Trim();
                // A dash at position 0 does not start a range, so "-5" is kept as a literal code.
                var dash = code.IndexOf('-');
                if (dash > 0)
                    result.AddRange(runtime.GetRange(coordSelector, Section, code.Substring(0, dash).Trim(), code.Substring(dash + 1).Trim()));
                else if (code.Length > 0)
                    result.Add(code);
            }
            // Also catches a part made only of commas and spaces, such as " , ", whose items are
            // all empty after trimming.
            if (result.Count == 0)
                result.Add("*");
            return result;
        }
    }
}
