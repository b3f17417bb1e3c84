/*
 * Gives the company includes for bank requisites and certificate history; each property read
 * builds a new include object, so none are shared.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Includes
{
    class CompanyIncludesSet : ICompanyIncludesSet
    {
        public IInclude<ICompany> LoadBankRequisites
        {
            get { return new CompanytLoadBankRequisites(); }
        }

        public IInclude<ICompany> LoadCertificatesHistory
        {
            get { return new CompanyLoadCertificatesHistory(); }
        }
    }
}
