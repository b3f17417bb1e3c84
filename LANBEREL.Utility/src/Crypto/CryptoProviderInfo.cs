/*
 * Immutable pair of provider type and version string, created only inside this assembly by
 * CryptInfoFactory; ToString turns it into display text.
 */
using LANBEREL.Utility.Crypto.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Utility.Crypto
{
    /// <summary>
    /// Инфо о криптопровайдере
    /// </summary>
    public class CryptoProviderInfo
    {
        internal CryptoProviderInfo(CryptoProviderType type, string version)
        {
            Type = type;
            Version = version;
        }

        /// <summary>
        /// Тип провайдера
        /// </summary>
        public CryptoProviderType Type { get; }

        /// <summary>
        /// Версия провайдера
        /// </summary>
        public string Version { get; }

        public override string ToString()
        {
            if (Type == CryptoProviderType.Unknown)
                return "-";
  
            // Returns the enum's ToStringValue text followed by the version, or by "-" when the
            // version is null or empty; for a Lissi entry that is its type text plus " -".
            return $"{Type.ToStringValue()} {(!string.IsNullOrEmpty(Version) ? Version : "-")}";
        }
    }
}
