/*
 * Describes one failed check found while validating a report: which rule failed, whether it was
 * mandatory, and the rule's clauses. It also records where in the report the failure occurred and
 * which values were compared. The rule details have protected setters and are fixed by a
 * constructor. Location and numeric fields are set afterwards by the code that builds the error.
 * ReportValidationResult collects these errors and writes each one as an XML element.
 */
namespace Draveno.Cyrovel.Velbevo.Reports.Validation.Reports
{
    using System;
    using System.Text;

    [Serializable]
    public class ReportValidationError
    {
        public ReportValidationError()
        {
            
        }

        public ReportValidationError(string sourceName, bool isMandatory, string errorMessage, string ruleClause, string conditionClause, string periodClause, bool isFormat)
        {
            this.SourceName = sourceName;
            this.IsMandatory = isMandatory;
            this.ErrorMessage = errorMessage;
            this.RuleClause = ruleClause;
            this.ConditionClause = conditionClause;
            this.PeriodClause = periodClause;
            this.FormatError = isFormat;
        }

        /// <summary>
        /// Leaves ConditionClause and PeriodClause null.
        /// </summary>
        public ReportValidationError(string sourceName, bool isMandatory, string errorMessage, string ruleClause, bool isFormat)
        {
            this.SourceName = sourceName;
            this.IsMandatory = isMandatory;
            this.ErrorMessage = errorMessage;
            this.RuleClause = ruleClause;
            this.FormatError = isFormat;
        }

        public string SourceName { get; protected set; }

        public bool IsMandatory { get; protected set; }

        public string ErrorMessage { get; protected set; }

        public string RuleClause { get;  protected set; }

        public string ConditionClause { get; protected set; }

        public string PeriodClause { get; protected set; }

        public bool FormatError { get; protected set; }

        /// <summary>
        /// Set after construction; GetFullAddress always includes it, while Row and Column are
        /// added only when present.
        /// </summary>
        public int Section { get; set; }

        public int? Row { get; set; }

        public SpecificData[] Specifics { get; set;}

        public string Column { get; set; }

        public double? Left { get; set; }

        public double? Right { get; set; }

        public double? Delta { get; set; }

        /// <summary>
        /// Builds a readable address. Section 3, Row 5 and Column "4" give "Раздел 3, Строка 5,
        /// Графа 4"; with no row and an empty column, only "Раздел 3" remains.
        /// </summary>
        public string GetFullAddress()
        {
            var result = new StringBuilder();
            result.AppendFormat("Раздел {0}", this.Section);
            if (this.Row.HasValue)
            {
                result.AppendFormat(", Строка {0}", this.Row.Value);
            }

            if (!string.IsNullOrEmpty(this.Column))
            {
                result.AppendFormat(", Графа {0}", Column);
            }

            return result.ToString();
        }
    }
}
