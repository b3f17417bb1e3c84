/*
 * Command names for the contractor card, kept as constants so that every user of a command
 * compares against one string. Each value spells its own constant name, so a name and its value
 * can be traced to each other. As compile-time constants, the values are copied into the code that
 * uses them when that code is compiled.
 */
namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Names of the commands of the contractor card.
    /// </summary>
    internal static class ContractorViewCommandNames
    {
        public const string AddGroup = "AddGroup";
        public const string AddRepresentative = "AddRepresentative";
        public const string Cancel = "Cancel";
        public const string EditAddresses = "EditAddresses";
        public const string EditPhones = "EditPhones";
        public const string EditRepresentative = "EditRepresentative";
        public const string EditRequisites = "EditRequisites";
        public const string OpenEmailAddress = "OpenEmailAddress";
        public const string OpenJuridicalAddress = "OpenJuridicalAddress";
        public const string OpenLicenses = "OpenLicenses";
        public const string OpenRealAddress = "OpenRealAddress";
        public const string OpenSite = "OpenSite";
        public const string RemoveEmailAddress = "RemoveEmailAddress";
        public const string RemoveJuridicalAddress = "RemoveJuridicalAddress";
        public const string RemovePhone = "RemovePhone";
        public const string RemoveRealAddress = "RemoveRealAddress";
        public const string RemoveRepresentative = "RemoveRepresentative";
        public const string RemoveRequisites = "RemoveRequisites";
        public const string RemoveSite = "RemoveSite";
        public const string Save = "Save";
        public const string SaveAndClose = "SaveAndClose";
        /// <summary>
        /// This is the only name with a Command suffix, and the suffix is part of its value too.
        /// </summary>
        public const string SearchCommand = "SearchCommand";
    }
}
