namespace LANBEREL.Edo.DAL.Enums
{
    /// <summary>
    /// Уникальные параметры контрагента
    /// </summary>
    public enum UniqueParameters
    {
        /// <summary>
        /// ИНН
        /// </summary>
        INN,

        /// <summary>
        /// КПП
        /// </summary>
        KPP,

        /// <summary>
        /// ОГРН ИП
        /// </summary>
        OGRN_IP
    }
}
