/*
 * Root set of includes; every read of CompanyIncludesSet returns a new instance.
 */
using LANBEREL.UnitOfWork;

namespace LANBEREL.Infrastructure.DAL.Includes 
{
    public class IncludesSets : IIncludesSets 
    {
        public ICompanyIncludesSet CompanyIncludesSet
        {
            get { return new CompanyIncludesSet(); }
        }
    }
}
