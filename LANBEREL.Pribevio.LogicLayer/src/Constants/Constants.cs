/*
 * Collects shared string constants for this logic layer: transaction names, result file names,
 * element and attribute names, setting keys and package extensions. It also provides a mapper from
 * a transaction name to a message type, and two regular expressions, one for sheet file names and
 * one for double-quoted tags.
 */
using System;
using System.Text.RegularExpressions;

using LANBEREL.Pribevio.DAL.Enums;

namespace LANBEREL.Pribevio.LogicLayer.Constants
{
    public static class Constants
    {
        #region consts

        /// <summary>
        /// These names are compared in GetMsgType. Only TranProtocol and TranConfirm are recognized
        /// there, so the other two fall through to ErrorMessage.
        /// </summary>
        public const string TranSendCalcToPribevio = "отправка расчета в ФСС";
        public const string TranProtocolAndTicket = "протокол и квитанция ФСС";
        public const string TranProtocol = "протокол ФСС";
        public const string TranConfirm = "подтверждение сервера";

        #region имена файлов
        
        public const string PovedResult = "povedResultMessage.txt";

        public const string IncentivePaymentsResult = "IncentivePaymentsResultMessage.txt";

        public const string FileNameProtocol = "error.txt";
        public const string ErrorMessage = "errorMessage.txt";
        public const string ConfirmMessage = "serverConfirm.txt";

        #endregion

        public const string TaxCode = "Pribevio";
        public const string ROW_ELEMENT_NAME = "ROW";
        public const string BATCH_NO_ELEMENT_NAME = "BATCH_NO";
        public const string ROWSET_ELEMENT_NAME = "ROWSET";
        public const string VERSION_ATTRIBUTE_NAME = "version";

        public const string ATR_NODE = "Node";

        public const string ATR_ANNOTATION = "Annotation";

        public const string TAG_GROUP = "TAG";

        /// <summary>
        /// Composite format string whose {0} and {1} must both be supplied by the caller, e.g.
        /// String.Format(EnctyptError, text, code); with fewer arguments String.Format throws
        /// FormatException.
        /// </summary>
        public const string EnctyptError = "{0} ( ошибка {1} )";

        public const string CurrentPribevioFormVersion = "0.5";
        public const FileExtension InPackageExtension = FileExtension.Tar; // входящий пакет
        public const FileExtension OutPackageExtension = FileExtension.Zip; // исходящий пакет

        #endregion

        /// <summary>
        /// The comparison is ordinal and case-sensitive. A null or unknown name, including
        /// TranProtocolAndTicket or a differently cased TranConfirm, returns ErrorMessage.
        /// </summary>
        public static PribevioCommonMessageType GetMsgType(string tranName)
        {
            if (string.Equals(TranProtocol, tranName))
            {
                return PribevioCommonMessageType.Protocol;
            }

            if (string.Equals(TranConfirm, tranName))
            {
                return PribevioCommonMessageType.ServerConfirm;
            }

            return PribevioCommonMessageType.ErrorMessage;
        }

        /// <summary>
        /// Matches GETLNINS_ followed by underscore-separated runs of 10, 4, 2, 2 and 5 digits,
        /// captured as RegNumber, Year, Month, Day and Number. Case is ignored and the pattern has
        /// no anchors, so it also matches inside a longer string such as a name with an extension.
        /// Only the digit counts are checked, not whether the date is real.
        /// </summary>
        public static Regex DisabiltySheetNamePattern =
            new Regex(@"GETLNINS_(?<RegNumber>\d{10})_(?<Year>\d{4})_(?<Month>\d{2})_(?<Day>\d{2})_(?<Number>\d{5})",
                RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// Built at type initialization from TAG_GROUP, giving the pattern "(?&lt;TAG&gt;\w+)": one
        /// run of word characters enclosed in double quotes, captured in the TAG group.
        /// </summary>
        public static string TAG_REGULAR = String.Format(@"""(?<{0}>\w+)""", Constants.TAG_GROUP);
    }

    public class PribevioPendingActionParams
    {
        public const string PribevioUpdateYearPeriodCorrection = "PribevioUpdateCorrection";
    }

    /// <summary>
    /// Setting keys carry the "pribevio:" prefix; some key values differ from their constant names, so
    /// change values carefully since stored settings are looked up by them.
    /// </summary>
    public class PribevioSettingsNames : LANBEREL.Infrastructure.DAL.SettingsNames
    {
        public const string AskConfirmationOnSigning = "pribevio:AskConfirmationOnSigning";
        public const string CheckPribevioDepartmentCertOnSigning = "pribevio:CheckPribevioDepartmentCertOnSigning";
        public const string PribevioDepartamentCertificateThumbprint = "pribevio:PribevioDepartamentCertificate";
        public const string PribevioServerHost = "pribevio:PribevioServerHost";
        public const string PribevioServerPort = "pribevio:PribevioServerPort";
        public const string PribevioServerAlternativeHost = "pribevio:PribevioServerAlternativeHost";
        public const string PribevioServerAlternativePort = "pribevio:PribevioServerAlternativePort";
        public const string PribevioServerEMail = "pribevio:PribevioServerEMail";
        public const string PribevioCertificateThumbprint = "pribevio:PribevioCertificate";
        public const string PribevioElnServiceCertificateThumbprint = "pribevio:PribevioElnServiceCertificateThumbprint";
        public const string DisableRegistriesRename = "pribevio:DisableRegistriesRename";
    }
}
