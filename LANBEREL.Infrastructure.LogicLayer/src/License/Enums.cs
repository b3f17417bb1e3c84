namespace LANBEREL.Infrastructure.LogicLayer.License
{
    using System;

    using LANBEREL.Utility.Reflection;
    using LANBEREL.Utility;

    /// <summary>
    /// Тип лицензии
    /// </summary>
    public enum LicenseType
    {
        /// <summary>Стандардна версия</summary>
        Standard,

        /// <summary>Демо версия</summary>
        Evaluation,

        /// <summary>Расширенная версия</summary>
        Extended,

        /// <summary>Специальная версия(профессиональная)</summary>
        Special,

        /// <summary>Бета версия</summary>
        TypeBeta
    }

    /// <summary>
    /// Состояние лицензии относительно ключа системы
    /// </summary>
    public enum LicenseState
    {
        /// <summary>
        /// Не имеет значение. Режим для проверки всех ключей.
        /// </summary>
        [Obsolete("Не используется", true)]
        NoProduct,

        /// <summary>
        /// Лицензия отсутствует
        /// </summary>
        [StringValue("Лицензия отсутствует")]
        NoLicense,

        /// <summary>
        /// Лицензия не корректна относительно ключа системы
        /// </summary>
        [StringValue("Лицензия некорректна")]
        BadLicense,

        /// <summary>
        /// Лицензия просрочена относительно указанной даты окончания
        /// </summary>
        [StringValue("Лицензия просрочена")]
        ExpiredLicense,

        /// <summary>
        /// Лицензия активна, все в порядке
        /// </summary>
        [StringValue("Лицензия действует")]
        ActiveLicense
    }

    /// <summary>
    /// Продукты
    /// </summary>
    public enum Product
    {
        /// <summary>
        /// СУДИС Клиент 4.0
        /// </summary>
        [MSIProductCode("{40F2B307-06E7-46E4-8828-2E28CBC63A24}", "3.")]
        [FriendlyName(typeof (LANBEREL.Resources.Common.Text), "SPSClient4")]
        SPSClient4 = 5,

        /// <summary>
        /// Отсутствует проверка драйверов
        /// </summary>
        NoProductCheck = 255
    }
}
