namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Тип ключевого носителя
    /// </summary>
    public enum KeyCarrierType
    {
        /// <summary>
        /// Неопределенный тип.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Тип ключевого носителя: eToken
        /// </summary>
        eToken = 1,

        /// <summary>
        /// Тип ключевого носителя: гибкий диск
        /// </summary>
        FloppyDisk = 2,

        /// <summary>
        /// Тип ключевого носителя: flash диск
        /// </summary>
        Flash = 3,

        /// <summary>
        /// Тип ключевого носителя: иной диск
        /// </summary>
        Other = 4,

        /// <summary>
        /// Тип ключевого носителя: реестр компьютера
        /// </summary>
        Registry = 5,

        /// <summary>
        /// Тип ключевого носителя: Ja-Cart-SE-Gost
        /// </summary>
        JaCartaSEGost = 6,

        /// <summary>
        /// Тип ключевого носителя: RUToken Ecp
        /// </summary>
        RuTokenEcp = 7,
        /// <summary>
        /// Values 11 and 67 are kept exactly as stored; they break the 0 to 7 sequence, so do not
        /// renumber them when adding members.
        /// </summary>
        TwoKeys = 11,
        /// <summary>
        /// A single value that stands for either of the two carriers, not a bit combination of
        /// JaCartaSEGost (6) and RuTokenEcp (7).
        /// </summary>
        JaCartaOrRutoken = 67
    }
}
