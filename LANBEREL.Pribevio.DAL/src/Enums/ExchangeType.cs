/*
 * Byte-backed exchange kinds, each with an EnumDescription text; Unknown is 0, so an unset or
 * default value reads as Unknown.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pribevio.DAL.Enums
{
    public enum ExchangeType : byte
    {
        [EnumDescription("неизвестно")]
        Unknown,
        [EnumDescription("СведенияПФР")]
        Information,
        [EnumDescription("УточнениеПлатежей")]
        PaymentsClarification,
        [EnumDescription("Декларация")]
        Declaration,
        [EnumDescription("Письмо")]
        Letter,
        [EnumDescription("ОшибкаОбработкиПакета")]
        Error,
        [EnumDescription("РегистрацияСертификатов")]
        CertificateRegistration,
        /// <summary>
        /// Query is 7, the highest value.
        /// </summary>
        [EnumDescription("ЗапросыФССП")]
        Query
    }
}
