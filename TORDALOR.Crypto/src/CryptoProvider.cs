namespace TORDALOR.Crypto
{
    /// <summary>
    /// Криптопровайдеры (СКЗИ). Значения - отдельные биты: набор установленных провайдеров
    /// передается маской. Имена, различающиеся написанием, обозначают один провайдер.
    /// </summary>
    public enum CryptoProvider
    {
        /// <summary>Провайдер операционной системы.</summary>
        OSCsp = 0x1,

        CryptoPro = 0x2,
        CRYPTOPRO = CryptoPro,

        VipNet = 0x4,
        ViPNet = VipNet,
        VIPNET = VipNet,

        Lissi = 0x8,
        LISSI = Lissi,

        RCSP = 0x10,

        /// <summary>КриптоПро CSP классов КС1/КС2.</summary>
        CRYPTOPRO_KC = 0x20,

        TumarCspGost12_256 = 0x40,
        TumarCspGost12_512 = 0x80,
        CryptoPro_2012_GOST_R_3410_2012_256 = 0x100,
        CryptoPro_2012_GOST_R_3410_2012_512 = 0x200,
        JaCartaGost = 0x400,
        RutokenEcp = 0x800,
    }
}
