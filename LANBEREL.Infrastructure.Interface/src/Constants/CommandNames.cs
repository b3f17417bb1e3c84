/*
 * Command name strings, all prefixed "inf:", for confirming reporting or letter creation and for
 * sending a verification request.
 */
namespace LANBEREL.Infrastructure.Interface.Constants
{
    /// <summary>
    /// Имена команд
    /// </summary>
    public abstract class CommandNames
    {
        public const string ConfirmReportingCreationCommand = "inf:ConfirmReportingCreationCommand";
        public const string ConfirmLetterCreationCommand = "inf:ConfirmLetterCreationCommand";

        public const string SendVerificationRequestCommand = "inf:SendVerificationRequestCommand";
    }
}
