using LANBEREL.Utility.Reflection;
using System.Xml.Serialization;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Периодичность.
    /// </summary>
    public enum PeriodicityType
    {
        /// <summary>
        /// Не определено 
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Период
        /// </summary>
        Period = 1,

        /// <summary>
        /// Год
        /// </summary>
        Year = 2
    }

    /// <summary>
    /// Функции выборок.
    /// </summary>
    public enum SelectionFunctionsEnum
    {
        /// <summary>
        /// Не определено.
        /// </summary>
        [XmlEnum("Unknown")]
        [PeriodicityType(PeriodicityType.Unknown)]
        Unknown = 0,

        /// <summary>
        /// Данного периода.
        /// </summary>
        [XmlEnum("SamePeriod")]
        [PeriodicityType(PeriodicityType.Period)]
        SamePeriod = 1,

        /// <summary>
        /// Данного периода прошлого месяца.
        /// </summary>
        [XmlEnum("MounthEarlier")]
        [PeriodicityType(PeriodicityType.Period)]
        MounthEarlier = 2,

        /// <summary>
        /// Данного периода прошлого квартала.
        /// </summary>
        [XmlEnum("QuarterEarlier")]
        [PeriodicityType(PeriodicityType.Period)]
        QuarterEarlier = 3,

        /// <summary>
        /// Данного года.
        /// </summary>
        [XmlEnum("SameYear")]
        [PeriodicityType(PeriodicityType.Year)]
        SameYear = 4,

        /// <summary>
        /// Данного периода прошлого года.
        /// </summary>
        [XmlEnum("YearEarlier")]
        [PeriodicityType(PeriodicityType.Year)]
        YearEarlier = 5,

        /// <summary>
        /// Данного периода позапрошлого года.
        /// </summary>
        [XmlEnum("TwoYearEarlier")]
        [PeriodicityType(PeriodicityType.Year)]
        TwoYearEarlier = 6
    }
          
}
