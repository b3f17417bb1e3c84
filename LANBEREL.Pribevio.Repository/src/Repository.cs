/*
 * Shared string constants for transaction names, file names and regex patterns, plus a helper that
 * maps three-digit state codes to DisabiltySheetState. TAG_REGULAR and VersionPattern are built
 * with string.Format when the type initializes, so they are static fields rather than const.
 */
using System;
using LANBEREL.Pribevio.Repository.Enums;

namespace LANBEREL.Pribevio.Repository
{
    public static class Constants
    {
        public const string TranSendCalcToPribevio = "отправка расчета в ФСС";
        public const string TranProtocolAndTicket = "протокол и квитанция ФСС";
        public const string TranProtocol = "протокол ФСС";
        public const string TranConfirm = "подтверждение сервера";

        public const string FileNameProtocol = "error.txt";
        public const string ErrorMessage = "errorMessage.txt";
        public const string ConfirmMessage = "serverConfirm.txt"; 

        public const string TaxCode = "Pribevio";
        public const string ATR_NODE = "Node";
        public const string ATR_ANNOTATION = "Annotation";
        public const string TAG_GROUP = "TAG";
        /// <summary>
        /// Gives the pattern "(?&lt;TAG&gt;\w+)" wrapped in double quotes. For the text "Amount"
        /// with its quotes, group TAG captures Amount.
        /// </summary>
        public static string TAG_REGULAR = string.Format("\"(?<{0}>\\w+)\"", TAG_GROUP);

        public const string EnctyptError = "Расшифровка показателя: {0} ( ошибка {1} )";
        public const string CurrentPribevioFormVersion = "0.5";

        public const string VersionGroupName = "version";
        /// <summary>
        /// Captures a digit, a dot and a digit right after &lt;?F4FORM version=", for example "0.5"
        /// from &lt;?F4FORM version="0.5". A version such as "10.1" does not match.
        /// </summary>
        public static string VersionPattern = string.Format(@"(?<{0}>(?<=\<\?F4FORM version=" + '"' + @")+\d\.\d)", VersionGroupName);        
        
    }
}

namespace LANBEREL.Pribevio.Repository.Utility
{
    public class DisabiltySheetHelper
    {
        public static DisabiltySheetState GetDisabiltySheetState(string state)
        {

            // This is an exact string match, so "10" or " 010" goes to default. A null state also
            // reaches default.
            switch (state)
            {
                case "010":
                    return DisabiltySheetState.Open;

                case "020":
                    return DisabiltySheetState.Extended;
                case "030":
                    return DisabiltySheetState.Closed;

                case "040":
                    return DisabiltySheetState.ReferralMSE;

                case "050":
                    return DisabiltySheetState.UpdatedMSE;

                case "060":
                    return DisabiltySheetState.Filled;

                case "070":
                    return DisabiltySheetState.FilledReestr;

                case "080":
                    return DisabiltySheetState.BenefitPaid;

                case "090":
                    return DisabiltySheetState.ActionsTerminated;
                default:
                    // Any code outside 010 to 090 throws a plain Exception that names the code, so
                    // only these nine states are ever returned.
                    throw new Exception(String.Format("Ошибка разбора ЛН: неизвестный статус ЛН {0}", state));
            }

        }
    }
}
