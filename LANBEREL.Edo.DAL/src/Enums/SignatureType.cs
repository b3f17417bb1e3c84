using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.DAL.Enums
{
    /// <summary>
    /// Тип подписи
    /// </summary>
    public enum SignatureType : byte
    {
        /// <summary>
        /// Собственная ЭЦП абонента
        /// </summary>
        [EnumDescription("Абонент")] Abonent = 0,

        /// <summary>
        /// Номер лицензии спецоператора
        /// </summary>
        [EnumDescription("Спецоператор")] Specop = 1,

    ClientSign = 2,

    Default = 3,

    EmployeSign = 4,

    Seller = 5,

    Контрагента = 6,
        Ruc = 7,
        Rup = 8,
        Coordinator = 9,
        AuthorBoss = 10,
        ZENDATRA = 11,
        PRIBEVIO = 12
    }
}
