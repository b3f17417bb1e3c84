/*
 * Company include whose Configurate hands the CertificatesHistory property to the With method of
 * the wrapped _include.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Includes
{
    internal class CompanyLoadCertificatesHistory : DecoratorInclude<ICompany>
    {
        protected override void Configurate()
        {
            _include.With<IEnumerable<ICompanyCertificatesHistoryRecord>>(o => o.CertificatesHistory);
        }
    }
}
