/*
 * Immutable outcome of one control check: the number, status and description given to the
 * constructor are the only values it ever holds.
 */
using LANBEREL.CameralCheckModel.Enums;

namespace LANBEREL.CameralCheckModel.Entities
{
    public class CameralCheckResult : ICameralCheckResult
    {
        /// <summary>
        /// No argument is validated, so null strings are kept as given.
        /// </summary>
        public CameralCheckResult(string checkNumber, ControlCheckStatus checkStatus, string resultDescription)
        {
            CheckNumber = checkNumber;
            CheckStatus = checkStatus;
            ResultDescription = resultDescription;
        }

        public string CheckNumber { get; private set; }

        public ControlCheckStatus CheckStatus { get; private set; }

        public string ResultDescription { get; private set; }
    }
}
