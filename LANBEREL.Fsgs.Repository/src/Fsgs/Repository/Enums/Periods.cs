using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.Repository.Enums
{
    /// <summary>
    /// Определяет знаечения для периодов.
    /// </summary>
    public enum Periods : ushort
    {
        /// <summary>
        /// Январь.
        /// </summary>
        [EnumDescription("Январь")]
        [FsgsIDP(IDP.Months)]
        [StringValue("1201")]
        january = 1201,

        /// <summary>
        /// Февраль.
        /// </summary>
        [EnumDescription("Февраль")]
        [FsgsIDP(IDP.Months)]
        [StringValue("1202")]
        february = 1202,

        /// <summary>
        /// Март.
        /// </summary>
        [EnumDescription("Март")]
        [FsgsIDP(IDP.Months)]
        [StringValue("1203")]
        march = 1203,

        /// <summary>
        /// Апрель.
        /// </summary>
        [EnumDescription("Апрель")]
        [FsgsIDP(IDP.Months)]
        [StringValue("1204")]
        april = 1204,

        /// <summary>
        /// Май.
        /// </summary>
        [EnumDescription("Май")]
        [FsgsIDP(IDP.Months)]
        [StringValue("1205")]
        may = 1205,

        /// <summary>
        /// Июнь.
        /// </summary>
        [EnumDescription("Июнь")]
        [FsgsIDP(IDP.Months)]
        [StringValue("1206")]
        june = 1206,

        /// <summary>
        /// Июль.
        /// </summary>
        [EnumDescription("Июль")]
        [FsgsIDP(IDP.Months)]
        [StringValue("1207")]
        july = 1207,

        /// <summary>
        /// Август.
        /// </summary>
        [EnumDescription("Август")]
        [FsgsIDP(IDP.Months)]
        [StringValue("1208")]
        august = 1208,

        /// <summary>
        /// Сентябрь.
        /// </summary>
        [EnumDescription("Сентябрь")]
        [FsgsIDP(IDP.Months)]
        [StringValue("1209")]
        september = 1209,

        /// <summary>
        /// Октябрь.
        /// </summary>
        [EnumDescription("Октябрь")]
        [FsgsIDP(IDP.Months)]
        [StringValue("1210")]
        october = 1210,

        /// <summary>
        /// Ноябрь.
        /// </summary>
        [EnumDescription("Ноябрь")]
        [FsgsIDP(IDP.Months)]
        [StringValue("1211")]
        november = 1211,

        /// <summary>
        /// Декабрь.
        /// </summary>
        [EnumDescription("Декабрь")]
        [FsgsIDP(IDP.Months)]
        [StringValue("1212")]
        december = 1212,

        /// <summary>
        /// Год.
        /// </summary>
        [EnumDescription("Год")]
        [FsgsIDP(IDP.Year)]
        [StringValue("0101")]
        year = 101,

        /// <summary>
        /// Первое полугодие.
        /// </summary>
        [EnumDescription("Первое полугодие")]
        [FsgsIDP(IDP.halfYear)]
        [StringValue("0201")]
        halfYear = 201,

        /// <summary>
        /// Второе полугодие.
        /// </summary>
        [EnumDescription("Второе полугодие")]
        [FsgsIDP(IDP.halfYear)]
        [StringValue("0202")]
        halfYear2 = 202,
        /// <summary>
        /// Первый квартал.
        /// </summary>
        [EnumDescription("I квартал")]
        [FsgsIDP(IDP.Quart)]
        [StringValue("0401")]
        firstQuart = 401,

        /// <summary>
        /// Второй квартал.
        /// </summary>
        [EnumDescription("II квартал")]
        [FsgsIDP(IDP.Quart)]
        [StringValue("0402")]
        secondQuart = 402,

        /// <summary>
        /// Третий квартал.
        /// </summary>
        [EnumDescription("III квартал")]
        [FsgsIDP(IDP.Quart)]
        [StringValue("0403")]
        thirdQuart = 403,

        /// <summary>
        /// Четвертый квартал.
        /// </summary>
        [EnumDescription("IV квартал")]
        [FsgsIDP(IDP.Quart)]
        [StringValue("0404")]
        fourthQuart = 404,
        /// <summary>
        /// Первая Декада.
        /// </summary>
        [EnumDescription("Первая декада")]
        [StringValue("3601")]
        firstDecade = 3601,

        /// <summary>
        /// Последняя Декада.
        /// </summary>
        [EnumDescription("Последняя декада")]
        [StringValue("3636")]
        lastDecade = 3636,

        /// <summary>
        /// Первая неделя .
        /// </summary>
        [EnumDescription("Первая неделя")]
        [StringValue("5601")]
        firstWeek = 5601,

        /// <summary>
        /// 53 неделя.
        /// </summary>
        [EnumDescription("53 неделя")]
        [StringValue("5653")]
        lastWeek = 5653,
    }
}
