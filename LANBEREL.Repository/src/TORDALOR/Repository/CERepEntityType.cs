using TORDALOR.Repository.Attributes;
using LANBEREL.Repository;
using LANBEREL.Utility.Reflection;

namespace TORDALOR.Repository
{
    /// <summary>
    /// Типы абонентов ЦЭ
    /// </summary>
    public enum CERepEntityType
    {
        /// <summary>
        /// 666 keeps Unknown apart from the real values, which start at 0.
        /// </summary>
        [FriendlyName(typeof(Resources), "CERepEntityType_Unknown")]
        Unknown = 666,
        /// <summary>
        /// ФНС
        /// </summary>
        [FriendlyName(typeof(Resources), "CERepEntityType_ZENDATRA")]
        [WebSiteCERepImgPath("~/Content/Images/zendatra.png")]
        ZENDATRA = 0,
        /// <summary>
        /// ПФР
        /// </summary>
        [FriendlyName(typeof(Resources), "CERepEntityType_PFR")]
        PFR = 0x1,
        /// <summary>
        /// ФСС
        /// </summary>
        [FriendlyName(typeof(Resources), "CERepEntityType_PRIBEVIO")]
        PRIBEVIO = 0x2,
        /// <summary>
        /// ФСГС 
        /// </summary>
        [FriendlyName(typeof(Resources), "CERepEntityType_FSGS")]
        FSGS = 0x3,

        /// <summary>
        /// Banking has no friendly name resource, unlike the members around it.
        /// </summary>
        Banking = 0x4,
        /// <summary>
        /// Индексация юр.л 
        /// </summary>
        [FriendlyName(typeof(Resources), "CERepEntityType_IRUC")]
        [WebSiteCERepImgPath("~/Content/Images/iruc.png")]
        IRUC = 0x5,
        /// <summary>
        /// Электронный документооборот
        /// </summary>
        [FriendlyName(typeof(Resources), "CERepEntityType_EDO")]
        EDO = 0x6,
        /// <summary>
        /// Индексация физ. лиц
        /// </summary>
        [FriendlyName(typeof(Resources), "CERepEntityType_IRUD")]
        [WebSiteCERepImgPath("~/Content/Images/irud.png")]
        IRUD = 0x7,
        /// <summary>
        /// Индексация рассылок в налоговые органы
        /// </summary>
        [FriendlyName(typeof(Resources), "CERepEntityType_Distribution")]
        [WebSiteCERepImgPath("~/Content/Images/zendatra.png")]
        Distribution = 0x8,
        /// <summary>
        /// Заявки на прямое погашение ФМС
        /// </summary>
        [FriendlyName(typeof(Resources), "CERepEntityType_IONRegistration")]
        [WebSiteCERepImgPath("~/Content/Images/ion.png")]
        IONRegistration = 0x9,

        /// <summary>
        /// GovService is 0x65 (101), outside the 0–9 run of the other values, and has no friendly
        /// name resource.
        /// </summary>
        GovService = 0x65,
    }
}
