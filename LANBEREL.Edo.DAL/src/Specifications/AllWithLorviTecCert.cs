using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    /// <summary>
    /// Connections whose company's CEO certificate has a given issuer name component equal to the
    /// LorviTecOgrn constant.
    /// </summary>
    public class AllWithLorviTecCert : CompositeSpecification<IConnection>
    {
        // ReSharper disable InconsistentNaming
        private const string LorviTecOgrn = "1086731015172";
        // ReSharper restore InconsistentNaming

        public override bool IsSatisfiedBy(IConnection candidate)
        {
            // A missing certificate or issuer name gives false instead of failing during the
            // lookup below.
            if (candidate.Company.CeoCertificate.With(c => c.IssuerName).IsNull())
            {
                return false;
            }

            return Helper.GetNameComponent(candidate.Company.CeoCertificate.IssuerName, "1.2.643.100.1") == LorviTecOgrn;
        }
    }
}
