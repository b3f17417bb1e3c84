/*
 * Evaluates one control check without keeping per-run results on the object: the check is a rule,
 * a condition and a period clause, each parsed into a Rule. Run creates a fresh
 * ExpressionRunResult and returns it through an out parameter. Construction parses and validates
 * the parts and marks failures by setting Mode to Blocked, which makes Run return true untouched.
 * During Run the period clause gates evaluation, the condition is computed with Fault forced to 0
 * and the rule with the configured Fault. MakeResultDetail turns each failing cell into an entry
 * keyed by section, row and column, and _faultLock serialises both evaluations around Fault.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types;

namespace Draveno.Cyrovel.Velbevo.DalmeVia
{
    public class ExpressionStateless : IArithmeticSetup
    {
        public int Id { get; private set; }
        public string Name { get; private set; }
        public Dictionary<ExpressionPart, Rule> Expr { get; private set; }
        public int Precision { get; private set; }
        public double Fault { get; private set; }
        public Mode Mode { get; private set; }
        public ParserStage Stage { get; private set; }
        /// <summary>
        /// Set once by Init. It stays false when parsing or validation blocks the check, and is
        /// otherwise true only if no part has Errors.
        /// </summary>
        public bool IsValid { get; private set; }

        /// <summary>
        /// Guards Fault, which WithZeroFault changes for the length of a condition evaluation.
        /// </summary>
        private readonly object _faultLock = new object();

        public bool IsCrossPeriod
        {
            // Only the rule and the condition count; the period clause is ignored here.
            get { return Expr[ExpressionPart.Rule].IsCrossPeriod || Expr[ExpressionPart.Condition].IsCrossPeriod; }
        }

        /// <summary>
        /// id and rule must be non-blank and the name attribute must exist, else an exception is
        /// thrown. Malformed precision, fault, mode or id set Mode to Blocked instead of throwing.
        /// </summary>
        public ExpressionStateless(XmlNode controlNode)
        {
            if (controlNode == null)
                throw new ArgumentNullException("controlNode");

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
            // Init overwrites Mode with mode ?? Normal, so a Blocked set by a bad attribute is
            // captured here and put back afterwards.
            var blocked = Mode == Mode.Blocked;
            Init(id, controlNode.Attributes["name"].Value, controlNode.Attributes["rule"].Value,
                 condition, periodClause, precision, fault, mode);
            if (blocked)
                Mode = Mode.Blocked;
        }

        public ExpressionStateless(int id, string name, string rule, string condition, string periodClause,
            int? precision, double? fault, Mode? mode)
        {
            Init(id, name, rule, condition, periodClause, precision, fault, mode);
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

        /// <summary>
        /// Takes the same lock as WithZeroFault, so a rule evaluation never sees the zero Fault of
        /// a condition evaluation running on another thread.
        /// </summary>
        private T WithFaultLock<T>(Func<T> evaluate)
        {
            lock (_faultLock)
                return evaluate();
        }

        /// <summary>
        /// Anything evaluate calls back into reads Fault from this object as 0 until it returns.
        /// </summary>
        private T WithZeroFault<T>(Func<T> evaluate)
        {
            lock (_faultLock)
            {
                var faultSaver = Fault; Fault = 0;
                try { return evaluate(); }
                finally { Fault = faultSaver; }
            }
        }

        /// <summary>
        /// Stage stops at Parsing when a parse tree has errors and at Validate when validation
        /// fails, reaching Ok only after both checks pass. Missing precision defaults to 2, fault
        /// to 0 and mode to Normal.
        /// </summary>
        private void Init(int id, string name, string rule, string condition, string periodClause, int? precision,
            double? fault, Mode? mode)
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
            Mode = mode ?? Mode.Normal;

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

            IsValid = true;
            foreach (var rule_ in Expr.Values)
            {
                if (rule_.Errors.Count > 0)
                {
                    IsValid = false;
                    break;
                }
            }

            Stage = ParserStage.Ok;
        }

        public bool Run(IExternalRuntime externalRuntime, out ExpressionRunResult result)
        {
            result = new ExpressionRunResult();

            // Blocked checks, and period clauses that do not yield True, return true with an empty
            // result.
            if (Mode != Mode.Blocked && Expr[ExpressionPart.PeriodClause].Run(externalRuntime, null, true) == RunResult.True)
            {
                // The condition is evaluated with a zero tolerance, then Fault is put back for the
                // rule, even if the evaluation throws.
                var exprCondResult = WithZeroFault(() => Expr[ExpressionPart.Condition].Execute(externalRuntime, this, true));
                // When the condition's WeakValue is false and it was not built from a specific
                // filter, the check passes without evaluating the rule.
                if (!exprCondResult.WeakValue && !exprCondResult.BySpecificFilter)
                    return true;

                var arg = exprCondResult.Rows;
                // An empty condition text passes an empty row list rather than the condition's
                // rows.
                if (string.IsNullOrEmpty(Expr[ExpressionPart.Condition].Expr))
                    arg = new List<string[]>();

                // A C# lambda cannot capture an out parameter, so the result is copied to a local
                // first.
                var runResult = result;
                // The rule gets runResult as its gather source, so its PutValues calls fill
                // AffectedRows of the returned result.
                var exprRuleResult = WithFaultLock(() => Expr[ExpressionPart.Rule].Execute(externalRuntime, this, false, runResult, arg));

                // Cells are compared when both results have the same shape, or when both come from
                // specific filters and their column counts match or one of them has a single
                // column.
                if (exprCondResult.ColCount == exprRuleResult.ColCount && exprCondResult.RowCount == exprRuleResult.RowCount ||
                    exprRuleResult.BySpecificFilter && exprCondResult.BySpecificFilter // по всем строкам из условий
                        && (exprRuleResult.ColCount == exprCondResult.ColCount || exprRuleResult.ColCount == 1 || exprCondResult.ColCount == 1)
                    )
                {
                    var result_ = true;

                    // With equal shapes the condition cell is read by index; otherwise
                    // FindBySpecific looks it up by the rule row's keys. A false rule cell counts
                    // as a failure only when its condition cell is exactly true.
                    var rowColNumbersEquals = exprCondResult.ColCount == exprRuleResult.ColCount && exprCondResult.RowCount == exprRuleResult.RowCount;
                    for (var row = 0; row < exprRuleResult.RowCount; row++)
                    {
                        for (var col = 0; col < exprRuleResult.ColCount; col++)
                        {
                            if ((rowColNumbersEquals && exprCondResult[row, col] == true) ||
                                (!rowColNumbersEquals && 
                                    exprCondResult.FindBySpecific(exprRuleResult.Rows[row], col, exprCondResult.SpecificFilter) == true))
                            {
                                if (exprRuleResult[row, col] == false)
                                {
                                    result_ = false;

                                    MakeResultDetail(result, exprRuleResult, row, col);
                                }
                            }
                        }
                    }
                    return result_;
                }
                // Shapes are incompatible but the condition's WeakValue is true: every false rule
                // cell is recorded, and the rule's StrongValue is the outcome.
                if (exprCondResult.WeakValue)
                {
                    for (var row = 0; row < exprRuleResult.RowCount; row++)
                    {
                        for (var col = 0; col < exprRuleResult.ColCount; col++)
                        {
                            if (exprRuleResult[row, col] == false)
                            {
                                MakeResultDetail(result, exprRuleResult, row, col);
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
        /// Works out where a failing cell is reported and which values it compared. It then appends
        /// one ResultDetail under section, row key and column in result.ErroneousRows, creating any
        /// missing level on the way.
        /// </summary>
        private static void MakeResultDetail(ExpressionRunResult result, BooleanMatrix<Matrix<double, Grammars.Runtime.CalculationEngine.DoubleCalculator>, double> exprRuleResult, int row, int column)
        {
            var resultSection = exprRuleResult.Section;
            var resultRow = string.Join(",", exprRuleResult.Rows[row]);
            var resultCol = exprRuleResult.Columns[column];

            // The left operand's location wins when it has this row; a left operand with a
            // different column count is read from its column 0.
            if (exprRuleResult.LeftArg != null && exprRuleResult.LeftArg.RowCount > row)
            {
                resultSection = exprRuleResult.LeftArg.Section;
                if (!exprRuleResult.BySpecificFilter)
                {
                    resultRow = string.Join(",", exprRuleResult.LeftArg.Rows[row]);
                }
                else
                {
                    // Under a specific filter the first key comes from the left operand and the
                    // rest from the rule row: left ["7","a"] with rule ["5","x","y"] gives
                    // "7,x,y".
                    resultRow = exprRuleResult.LeftArg.Rows[row][0] + "," + string.Join(",", exprRuleResult.Rows[row], 1, exprRuleResult.Rows[row].Length - 1);
                }

                var resultCol_ = exprRuleResult.ColCount == exprRuleResult.LeftArg.ColCount ? column : 0;
                resultCol = exprRuleResult.LeftArg.Columns[resultCol_];
            }

            int resultSectionAlternate;
            string rowAlternate;
            int columnFromRightArg;
            string resultColAlternate;
            if (exprRuleResult.RightArg != null)
			{
				// The right operand's location replaces one in section 0 or on a "_" row or
				// column. It is used only when the right operand has this row and none of its
				// section, row and column is 0 or "_".
				if (resultSection == 0 || resultRow == "_" || resultCol == "_")
				{
					if (exprRuleResult.RightArg.RowCount > row)
					{
						resultSectionAlternate = exprRuleResult.RightArg.Section;
						rowAlternate = string.Join(",", exprRuleResult.RightArg.Rows[row]);
						
						if (exprRuleResult.BySpecificFilter)
						{
							rowAlternate = exprRuleResult.RightArg.Rows[row][0] + "," + string.Join(",", exprRuleResult.Rows[row], 1, exprRuleResult.Rows[row].Length - 1);
						}

						columnFromRightArg = exprRuleResult.ColCount == exprRuleResult.RightArg.ColCount ? column : 0;
						resultColAlternate = exprRuleResult.RightArg.Columns[columnFromRightArg];
						if (resultSectionAlternate != 0)
							if (rowAlternate != "_")
								if (resultColAlternate != "_")
								{
									resultSection = resultSectionAlternate;
									resultRow = rowAlternate;
									resultCol = resultColAlternate;
								}
					}
				}
			}

            if (!result.ErroneousRows.ContainsKey(resultSection))
                result.ErroneousRows[resultSection] = new Dictionary<string, Dictionary<string, List<ResultDetail>>>();
            
            double? left = null, right = null;
            if (exprRuleResult.LeftArg != null)
            {
                // Holds the column to read: the same column when the counts match, else 0.
                var rowFromLeftArg = exprRuleResult.ColCount == exprRuleResult.LeftArg.ColCount ? column : 0; 

                // When the rule and every present operand use specific filters, the value is found
                // by the rule row's keys. Otherwise it is read by index, falling back to row 0 or
                // column 0 where the operand's count differs.
                if (exprRuleResult.BySpecificFilter && exprRuleResult.LeftArg.BySpecificFilter && (exprRuleResult.RightArg == null || exprRuleResult.RightArg.BySpecificFilter))
                {
                    left = exprRuleResult.LeftArg.FindBySpecific(exprRuleResult.Rows[row], rowFromLeftArg, exprRuleResult.SpecificFilter);
                }
                else
                {
                    var rowFromLeftArg_ = exprRuleResult.RowCount == exprRuleResult.LeftArg.RowCount ? row : 0;
                    left = exprRuleResult.LeftArg[rowFromLeftArg_, rowFromLeftArg];
                }
            }
            if (exprRuleResult.RightArg != null)
            {
                var rowFromRightArg = exprRuleResult.ColCount == exprRuleResult.RightArg.ColCount ? column : 0;
                if (exprRuleResult.BySpecificFilter && exprRuleResult.RightArg.BySpecificFilter && (exprRuleResult.LeftArg == null || exprRuleResult.LeftArg.BySpecificFilter))
                {
                    right = exprRuleResult.RightArg.FindBySpecific(exprRuleResult.Rows[row], rowFromRightArg, exprRuleResult.SpecificFilter);
                }
                else
                {
                    var rowFromRightArg_ = exprRuleResult.RowCount == exprRuleResult.RightArg.RowCount ? row : 0;
                    right = exprRuleResult.RightArg[rowFromRightArg_, rowFromRightArg];
                }
            }
            if (!result.ErroneousRows[resultSection].ContainsKey(resultRow))
                result.ErroneousRows[resultSection].Add(resultRow, new Dictionary<string, List<ResultDetail>>());
            if (!result.ErroneousRows[resultSection][resultRow].ContainsKey(resultCol))
                result.ErroneousRows[resultSection][resultRow].Add(resultCol, new List<ResultDetail>());
            var details = result.ErroneousRows[resultSection][resultRow][resultCol];

            // Delta is left minus right with a missing side taken as 0, and null only when both
            // are missing: 105 and 100 give 5, while null and 7 give -7.
            var resultDetail = new ResultDetail
            {
                Left = left,
                Right = right,
                Delta = left == null && right == null ? (double?)null : (left ?? 0) - (right ?? 0)
            };
            details.Add(resultDetail);
        }
    }
}
