namespace LANBEREL.Utility.Misc
{
    /// <summary>
    /// Вид налогоплательщика по ИНН
    /// </summary>
    public enum OrganizationType
    {
        Unknown = 0,

        /// <summary>
        /// Юридическое лицо (ИНН из 10 цифр)
        /// </summary>
        LegalEntity = 1,
        LegalPartyType = LegalEntity,

        /// <summary>
        /// Физическое лицо или ИП (ИНН из 12 цифр)
        /// </summary>
        Individual = 2
    }

    public static class OrganizationHelper
    {
        /// <summary>
        /// Вид налогоплательщика по длине ИНН: 10 цифр - юридическое лицо, 12 - физическое; иначе Unknown.
        /// </summary>
        public static OrganizationType GetOrgType(this string inn)
        {
            if (string.IsNullOrEmpty(inn))
                return OrganizationType.Unknown;
            inn = inn.Trim();
            foreach (var c in inn)
            {
                if (c < '0' || c > '9')
                    return OrganizationType.Unknown;
            }
            switch (inn.Length)
            {
                case 10:
                    return OrganizationType.LegalEntity;
                case 12:
                    return OrganizationType.Individual;
                default:
                    return OrganizationType.Unknown;
            }
        }
    }
}
