/*
 * Unknown is 0, so an unset value means unknown; the rest take 1 to 4 in declaration order, each
 * with a display text.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Utility.Crypto.Enums
{
    /// <summary>
    /// Тип криптопровайдера, которым сделан ключ сертификата
    /// </summary>
    public enum CryptoProviderType
    {
        [StringValue("Неизвестный")]
        Unknown = 0,

        [StringValue("КриптоПро CSP")]
        CryptoPro,

        [StringValue("RCSP")]
        RCSP,

        [StringValue("ViPNet CSP")]
        VipNet,

        [StringValue("LISSI-CSP")]
        Lissi
    }
}
