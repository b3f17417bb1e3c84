/*
 * Defines the text keys under which program settings are stored, each written as "prefix:Name".
 * The class derives from SettingsNames, so one type gives access to these keys and to the
 * inherited ones. Most keys use the "fsgs:" prefix. The server host and port come as a main pair
 * and an alternative pair.
 */
using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Fsgs.LogicLayer.Constants
{
    /// <summary>
    /// Константы с именами настроек
    /// </summary>
    public class FsgsSettingsNames : SettingsNames
    {
		public const string AskConfirmationOnSigning = "fsgs:AskConfirmationOnSigning";
		public const string CheckConnectionOnCreateOrSendPackage = "fsgs:CheckConnectionOnCreateOrSendPackage";
		public const string MetaFormTemplatesPath = "fsgs:MetaFormTemplatesPath";
        public const string FSGSDicElementsPerPage = "fsgs:FSGSDicElementsPerPage";
        public const string FsgsServerHost = "fsgs:FsgsServerHost";
        public const string FsgsServerPort = "fsgs:FsgsServerPort";

	    public const string FsgsServerAlternativeHost = "fsgs:FsgsServerAlternativeHost";
	    public const string FsgsServerAlternativePort = "fsgs:FsgsServerAlternativePort";

		public const string FsgsServerEMail = "fsgs:FsgsServerEMail";
        /// <summary>
        /// The constant name and the key text differ here: the key ends in FsgsCertificate, with no
        /// Thumbprint, so search by the key text when tracing where the setting is read.
        /// </summary>
        public const string FsgsCertificateThumbprint = "fsgs:FsgsCertificate";
        public const string FsgsServerName = "fsgs:FsgsServerName";
        public const string PostServerName = "fsgs:PostServerName";
        public const string UseConnectionLocks = "fsgs:UseConnectionLocks";
        public const string ReportingPeriodMode = "fsgs:ReportingPeriodMode";
        public const string TreeGroupMode = "fsgs:TreeGroupMode";

	    /// <summary>
	    /// Unlike the other keys, this one uses the "inf:" prefix, and its text lacks the IsShow
	    /// that starts the constant name.
	    /// </summary>
	    public const string IsShowDeferredReporting06042020Notify = "inf:DeferredReporting06042020Notify";
    }
}
