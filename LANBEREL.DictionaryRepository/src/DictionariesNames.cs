/*
 * Holds dictionary file names as constants for repository lookups, which match the name without
 * its extension against the catalog's Name attribute. Files are found by a case-insensitive
 * substring that must hit exactly one file. IdentyDocCode.xml does not match
 * IdentyDocCodePRIBEVIO.xml, because ".xml" follows "Code" only in the first name.
 */
namespace LANBEREL.DictionaryRepository
{
    // ReSharper disable InconsistentNaming
    public abstract class DictionariesNames
    {
        public const string RegionCode = "RegionCode.xml";
        public const string RegionFsgsCode = "RegionFsgsCode.xml";
        public const string OKVED = "OKVED_2.xml";
        public const string OKTMO = "OKTMO.xml";
        public const string OKATO = "OKATO.xml";
        public const string OrgTypes = "OrgTypes.xml";
        public const string OKUD = "OKUD.xml";
        public const string CodeOPFR = "CodeOPFR.xml";
        public const string BusinessType = "BusinessType.xml";
        public const string IdentyDocCode = "IdentyDocCode.xml";
        public const string IdentyDocCodePRIBEVIO = "IdentyDocCodePRIBEVIO.xml";
        public const string OKCM = "OKCM.xml";
        public const string SONO = "SONO.xml";
        public const string OED = "OED.xml";
        public const string REQUESTCODE = "RequestCode.xml";
    }
    // ReSharper restore InconsistentNaming
}
