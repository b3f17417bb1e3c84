/*
 * Holds the outcome of one control check as three settable values (description, status, result
 * text); InCodeCheckProxy builds one with status Error when a check type cannot be resolved.
 */
namespace LANBEREL.Pfr.LogicLayer.ControlChecks.CheckResult
{
    /// <summary>
    /// Результат выполнения одной проверки
    /// </summary>
    internal class ControlCheckResult : IControlCheckResult
    {
        #region IControlCheckResult Members

        public string CheckDescription
        {
            get;
            set;
        }

        public ControlCheckStatus CheckStatus
        {
            get;
            set;
        }

        public string CheckResultDescription
        {
            get;
            set;
        }

        #endregion
    }
}
