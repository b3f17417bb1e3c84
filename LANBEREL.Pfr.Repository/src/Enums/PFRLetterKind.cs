using LANBEREL.Pfr.Repository.Attributes;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.Repository.Enums
{
    /// <summary>
    /// LetterExchangeCategory holds the category text written to the letter; None still maps to a
    /// plain letter.
    /// </summary>
    public enum PFRLetterKind
    {
        /// <summary>
        /// Письмо.
        /// </summary>
        [LetterExchangeCategory("Письмо")]
        None = 0,

        /// <summary>
        /// МакетЭВД.
        /// </summary>
        [MultipleEnumDescription("LayotEDV")]
        [MultipleEnumDescription("RegPension")]
        [LetterExchangeCategory("МакетЭВД")]
        LayotEDV = 1,

        /// <summary>
        /// ЛьготныеПрофессии.
        /// </summary>
        [EnumDescription("ConcessionalProfessions")]
        [LetterExchangeCategory("ЛьготПроф")]
        ConcessionalProfessions = 2,

        /// <summary>
        /// ЗаявлениеНП.
        /// </summary>
        [EnumDescription("PensAssign")]
        [LetterExchangeCategory("ЗаявлениеНП")]
        PensionAssignment = 3,

        /// <summary>
        /// Ретроконверсия.
        /// </summary>
        [EnumDescription("Retroconvertion")]
        [LetterExchangeCategory("Ретроконверсия")]
        RetroConvertion = 4,

        /// <summary>
        /// Рассылка.
        /// </summary>
        [EnumDescription("Mailing")]
        [LetterExchangeCategory("Рассылка")]
        PfrMailing = 5,

        /// <summary>
        /// Запрос по работнику.
        /// </summary>
        [EnumDescription("WorkerStateRequest")]
        [LetterExchangeCategory("Запрос")]
        WorkerStateRequest = 6,

        /// <summary>
        /// Сведения из ИоЗП.
        /// </summary>
        [EnumDescription("SIoZP")]
        [LetterExchangeCategory("СИоЗП")]
        SIoZP = 7,

        /// <summary>
        /// Сведения по выплатам в рамках мер социальной поддержки.
        /// </summary>
        [EnumDescription("SIoVMR")]
        [LetterExchangeCategory("СИоВМР")]
        SIoVMR = 8,

        /// <summary>
        /// Сведения по работникам открывшим услугу нотариального удостоверения.
        /// </summary>
        [EnumDescription("SIoRUN")]
        [LetterExchangeCategory("СИоРУН")]
        SIoRUN = 9,
        EMInformationAccruals = 10,
        EMInformationCollectionOnWages = 11,
        EMInformationIncentivePayments = 12,
        Awards,
        Reporting,
        Started
    }

}
