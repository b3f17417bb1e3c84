/*
 * Holds one control check read from an XML node or from parameters: a rule, a condition and a
 * period clause, each parsed into a Rule, plus precision, fault and mode. Construction parses and
 * validates the parts and sets Mode to Blocked on any failure, which makes Run return true without
 * evaluating. Run clears its row sets and evaluates the period clause, then the condition, then
 * the rule, passing itself as gather source so PutValues collects affected rows while Run itself
 * collects failing ones. Both sets are read afterwards as sorted copies. The class is marked
 * obsolete in favour of ExpressionStateless.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime;

namespace Draveno.Cyrovel.Velbevo.DalmeVia
{
    [Obsolete("Use ExpressionStateless instead")]
    public class Expression : IArithmeticSetup, IGatherSource
    {
        public int Id { get; private set; }
        public string Name { get; private set; }
        public Dictionary<ExpressionPart, Rule> Expr { get; private set; }
        public int Precision { get; private set; }
        public double Fault { get; private set; }
        public Mode Mode { get; private set; }
        public ParserStage Stage { get; private set; }

        /// <summary>
        /// Recomputed on each read from the Errors of all three parts, including the period clause.
        /// </summary>
        public bool IsValid
        {
            get
            {
                foreach (var rule in Expr)
                {
                    if (rule.Value.Errors.Count > 0)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Only the rule and the condition count; the period clause is ignored here.
        /// </summary>
        public bool IsCrossPeriod
        {
            get { return Expr[ExpressionPart.Rule].IsCrossPeriod || Expr[ExpressionPart.Condition].IsCrossPeriod; }
        }

        /// <summary>
        /// Per section, the comma-joined row keys where the rule failed; filled by Run and cleared
        /// at its start.
        /// </summary>
        private readonly Dictionary<int, HashSet<string>> _resultRows = new Dictionary<int, HashSet<string>>();
        /// <summary>
        /// Per section, the comma-joined row keys reported through PutValues during a run; written
        /// under _valuesLock.
        /// </summary>
        private readonly Dictionary<int, HashSet<string>> _affectedRows = new Dictionary<int, HashSet<string>>();
        private readonly object _valuesLock = new object();

        /// <summary>
        /// id and rule must be non-blank and the name attribute must exist, else an exception is
        /// thrown. Bad numbers in precision, fault, mode or id do not throw but set Mode to
        /// Blocked, with id left at 0.
        /// </summary>
        public Expression(XmlNode controlNode)
        {
            Stage = ParserStage.Attributes;
            if (!CheckAttributeValue(controlNode, "id"))
                throw new Exception("Отсутствует идентификатор контроля");
            if (controlNode.Attributes["name"] == null)
                throw new Exception("Отсутствует описание контроля");
            if (!CheckAttributeValue(controlNode, "rule"))
                throw new Exception("Не задано правило контроля");

            var condition = controlNode.Attributes["condition"] != null ? controlNode.Attributes["condition"].Value : "";
            var periodClause = controlNode.Attributes["periodClause"] != null ? controlNode.Attributes["periodClause"].Value : "";
            int? precision = null;
            if (CheckAttributeValue(controlNode, "precision"))
            {
                try
                {
                    precision = XmlConvert.ToInt32(controlNode.Attributes["precision"].Value);
                }
                catch { Mode = Mode.Blocked; }
            }
            double? fault = null;
            if (CheckAttributeValue(controlNode, "fault"))
            {
                try
                {
                    fault = XmlConvert.ToDouble(controlNode.Attributes["fault"].Value);
                }
                catch { Mode = Mode.Blocked; }
            }
            Mode? mode = null;
            if (CheckAttributeValue(controlNode, "mode"))
            {
                try
                {
                    mode = (Mode)XmlConvert.ToInt32(controlNode.Attributes["mode"].Value);
                }
                catch { Mode = Mode.Blocked; }
            }

            var id = 0;
            try
            {
                id = XmlConvert.ToInt32(controlNode.Attributes["id"].Value);
            }
            catch { Mode = Mode.Blocked; }
            Init(id, controlNode.Attributes["name"].Value, controlNode.Attributes["rule"].Value,
                 condition, periodClause, precision, fault, mode);
        }

        /// <summary>
        /// True only when the attribute exists and its value has a non-whitespace character.
        /// </summary>
        private static bool CheckAttributeValue(XmlNode controlNode, string attrName)
        {
            return controlNode.Attributes[attrName] != null &&
                !string.IsNullOrEmpty(controlNode.Attributes[attrName].Value)
                && controlNode.Attributes[attrName].Value.Trim() != string.Empty;
        }


        public Expression(int id, string name, string rule, string condition, string periodClause, int? precision, double? fault, Mode? mode)
        {
            Init(id, name, rule, condition, periodClause, precision, fault, mode);
        }



        /// <summary>
        /// Stage records how far setup got: it stays Parsing when a part's parse tree has errors
        /// and Validate when validation fails, and becomes Ok only after both checks pass. Missing
        /// precision defaults to 2 and missing fault to 0.
        /// </summary>
        private void Init(int id, string name, string rule, string condition, string periodClause, int? precision, double? fault, Mode? mode)
        {
            Stage = ParserStage.Parsing;

            Expr = new Dictionary<ExpressionPart, Rule>();

            Id = id;
            Name = name;

            Expr[ExpressionPart.Rule] = new Rule(rule, GrammarType.Control);
            Expr[ExpressionPart.Condition] = new Rule(condition, GrammarType.Control);
            Expr[ExpressionPart.PeriodClause] = new Rule(periodClause, GrammarType.PeriodClause);
            Precision = precision ?? 2;
            Fault = fault ?? 0d;
            // Without an explicit mode, a Blocked set by the XML constructor survives; a given
            // mode value takes its place.
            Mode = mode ?? (Mode == Mode.Blocked ? Mode.Blocked : Mode.Normal);

            foreach (var rule_ in Expr)
            {
                if (rule_.Value.ParseTree != null && rule_.Value.ParseTree.HasErrors())
                {
                    Mode = Mode.Blocked;
                    return;
                }
            }

            Stage = ParserStage.Validate;
            // The condition is validated before the rule; the period clause is not validated here.
            if (!Expr[ExpressionPart.Condition].Validate()) { Mode = Mode.Blocked; return; }
            if (!Expr[ExpressionPart.Rule].Validate()) { Mode = Mode.Blocked; return; }


            Stage = ParserStage.Ok;
        }

        /// <summary>
        /// Builds new lists on each read, so callers cannot change the internal sets; each list is
        /// sorted with AlphanumComparator, putting "2,1" before "10,1".
        /// </summary>
        public Dictionary<int, List<string>> ResultRows
        {
            get
            {
                Dictionary<int, List<string>> result = new Dictionary<int, List<string>>();
                foreach (var section in _resultRows)
                {
                    result[section.Key] = new List<string>();
                    foreach (var row in section.Value)
                    {
                        result[section.Key].Add(row);
                    }
                    result[section.Key].Sort(new AlphanumComparator());
                }
                return result;
            }
        }

        public bool Run(IExternalRuntime externalRuntime)
        {
            // Both sets are cleared so that they describe only this run.
            _affectedRows.Clear();
            _resultRows.Clear();

            // A blocked check, or a period clause that does not yield True, skips evaluation, and
            // the method returns true.
            if (Mode != Mode.Blocked && Expr[ExpressionPart.PeriodClause].Run(externalRuntime, null, true) == RunResult.True)
            {
                var exprCondResult = Expr[ExpressionPart.Condition].Execute(externalRuntime, this, true);

                // When the condition came from a specific filter, its rows restrict the rule;
                // otherwise null is passed.
                var exprRuleResult = Expr[ExpressionPart.Rule].Execute(externalRuntime, this, false, this,
                    exprCondResult.BySpecificFilter ? exprCondResult.Rows : null);

                // With equal shapes each cell is checked pairwise: a cell fails when the condition
                // is not false and the rule is false. The failing row's keys, e.g. ["12","3"], go
                // to _resultRows as "12,3".
                if (exprCondResult.ColCount == exprRuleResult.ColCount && exprCondResult.RowCount == exprRuleResult.RowCount) //decart
                {
                    var result = true;
                    for (var row = 0; row < exprCondResult.RowCount; row++)
                    {
                        for (var col = 0; col < exprCondResult.ColCount; col++)
                        {
                            if (exprCondResult[row, col] != false && exprRuleResult[row, col] == false)
                            {
                                result = false;
                                // Rows are not recorded for section 0 or when the first row's
                                // first key is "_". The break only leaves the column loop, so the
                                // scan goes on with the next row while result stays false.
                                if (exprRuleResult.Section == 0 || !(exprRuleResult.Rows[0][0] != "_"))
                                    break;
                                if (!_resultRows.ContainsKey(exprRuleResult.Section))
                                    _resultRows[exprRuleResult.Section] = new HashSet<string>();
                                if (exprRuleResult.Rows[row][0] != "_")
                                    _resultRows[exprRuleResult.Section].Add(string.Join(",", exprRuleResult.Rows[row]));
                            }
                        }
                    }
                    return result;
                }
                // Shapes differ but the condition's WeakValue is true: every false rule cell is
                // recorded, and the rule's StrongValue decides the outcome.
                if (exprCondResult.WeakValue)
                {
                    if (exprRuleResult.Section != 0 && exprRuleResult.Rows[0][0] != "_")
                    {
                        for (var row = 0; row < exprRuleResult.RowCount; row++)
                        {
                            for (var col = 0; col < exprRuleResult.ColCount; col++)
                            {
                                if (exprRuleResult[row, col] == false)
                                {
                                    if (!_resultRows.ContainsKey(exprRuleResult.Section))
                                        _resultRows[exprRuleResult.Section] = new HashSet<string>();
                                    if (exprRuleResult.Rows[row][0] != "_")
                                        _resultRows[exprRuleResult.Section].Add(string.Join(",", exprRuleResult.Rows[row]));
                                }
                            }
                        }
                    }
                    return exprRuleResult.StrongValue;
                }
            }
            // Also reached when shapes differ and the condition's WeakValue is false.
            return true;
        }


        /// <summary>
        /// Same copying and sorting as ResultRows, over the rows gathered through PutValues.
        /// </summary>
        public Dictionary<int, List<string>> AffectedRows
        {
            get
            {
                Dictionary<int, List<string>> result = new Dictionary<int, List<string>>();
                foreach (var section in _affectedRows)
                {
                    result[section.Key] = new List<string>();
                    foreach (var row in section.Value)
                    {
                        result[section.Key].Add(row);
                    }
                    result[section.Key].Sort(new AlphanumComparator());
                }
                return result;
            }
        }


        /// <summary>
        /// Called back during evaluation; only calls with current set to true are recorded, and the
        /// HashSet drops repeated rows.
        /// </summary>
        public void PutValues(int section, Grammars.Runtime.Types.RawMatrix<double> matrix, bool current)
        {
            if (current)
            {
                lock (_valuesLock)
                {
                    if (!_affectedRows.ContainsKey(section))
                        _affectedRows[section] = new HashSet<string>();
                    foreach (var row in matrix.Rows)
                    {
                        _affectedRows[section].Add(string.Join(",", row));
                    }
                }
            }
        }



    }
}
