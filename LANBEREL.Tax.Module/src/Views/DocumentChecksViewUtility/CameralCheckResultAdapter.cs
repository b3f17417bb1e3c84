/*
 * Wraps one cameral check result and turns its number and status into display text for the results
 * list; the result description passes through unchanged.
 */
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Enums;

namespace LANBEREL.Tax.Module.Views.DocumentChecksViewUtility
{
    /// <summary>
    /// Text form of one cameral check result.
    /// </summary>
    public class CameralCheckResultAdapter : ICameralCheckResultAdapter
    {
        public CameralCheckResultAdapter(ICameralCheckResult result)
        {
            AdaptedItem = result;
        }

        public string CheckDescription
        {
            // The check number is appended to a fixed prefix.
            get { return "Контрольное соотношение " + AdaptedItem.CheckNumber; }
        }

        public string CheckStatus
        {
            get
            {
                // Each status has its own label, except ParsingError and InterpretationError,
                // which share one; any other value falls to the default label.
                switch (AdaptedItem.CheckStatus)
                {
                    case ControlCheckStatus.Success:
                        return "Выполнено";
                    case ControlCheckStatus.Error:
                        return "Нарушено";
                    case ControlCheckStatus.Warning:
                        return "Предупреждение";
                    case ControlCheckStatus.NotPerformed:
                        return "Не выполнялось";
                    case ControlCheckStatus.ParsingError:
                    case ControlCheckStatus.InterpretationError:
                        return "Ошибка проверки";
                    default:
                        return "Не определено";
                }
            }
        }

        public string CheckResultDescription
        {
            get { return AdaptedItem.ResultDescription; }
        }

        /// <summary>
        /// The raw result; the cameral view model filters and counts on its status.
        /// </summary>
        public ICameralCheckResult AdaptedItem { get; private set; }
    }
}
