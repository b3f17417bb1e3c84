/*
 * Certificate check policies: dates only, chain, or chain plus online revocation.
 */
namespace LANBEREL.Infrastructure.Interface.Enums
{
    public enum CertificateCheckPolicy
    {
        DateTimeOnly, Chain, ChainWithRevocationOnline
    }
}
