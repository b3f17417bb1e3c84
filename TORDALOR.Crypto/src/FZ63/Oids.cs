using Org.BouncyCastle.Asn1;

namespace TORDALOR.Crypto.FZ63
{
    /// <summary>
    /// OID атрибутов имени владельца квалифицированного сертификата (63-ФЗ, требования к форме
    /// квалифицированного сертификата).
    /// </summary>
    public static class Oids
    {
        /// <summary>ОГРН.</summary>
        public static readonly DerObjectIdentifier OGRN = new DerObjectIdentifier("1.2.643.100.1");

        /// <summary>СНИЛС.</summary>
        public static readonly DerObjectIdentifier SNILS = new DerObjectIdentifier("1.2.643.100.3");

        /// <summary>ИНН юридического лица.</summary>
        public static readonly DerObjectIdentifier INNLE = new DerObjectIdentifier("1.2.643.100.4");

        /// <summary>ОГРНИП.</summary>
        public static readonly DerObjectIdentifier OGRNIP = new DerObjectIdentifier("1.2.643.100.5");

        /// <summary>ИНН.</summary>
        public static readonly DerObjectIdentifier INN = new DerObjectIdentifier("1.2.643.3.131.1.1");
    }
}
