/*
 * Entry point of the demo data layer. It keeps the INN, OGRN and OKPO factories it is given and
 * passes them to a new repository set on every read of Repositories, while Includes builds a new
 * includes set each time, so no repository or includes object is cached between reads.
 */
using LANBEREL.Services.DAL.Repositories;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Services.DAL.Includes;
using LANBEREL.Contractors.DAL.ImplementationDemo.Repositories;

namespace LANBEREL.Services.DAL.ImplementationDemo
{
    /// <summary>
    /// Фасад
    /// </summary>
    public class DalFacadeDemo : IServicesDalFacade
    {
        protected IInnFactory _innFactory;
        protected IOgrnFactory _ogrnFactory;
        protected IOkpoFactory _okpoFactory;

        /// <summary>
        /// Конструктор фасада
        /// </summary>
        /// <param name="innFactory"></param>
        /// <param name="ogrnFactory"></param>
        /// <param name="okpoFactory"></param>
        public DalFacadeDemo(IInnFactory innFactory, IOgrnFactory ogrnFactory, IOkpoFactory okpoFactory)
        {
            _innFactory = innFactory;
            _ogrnFactory = ogrnFactory;
            _okpoFactory = okpoFactory;
        }


        public IServicesRepositorySet Repositories
        {
            get { return new RepositorySetDemo(_innFactory, _ogrnFactory, _okpoFactory); }
        }
        public IIncludesSet Includes
        {
            get { return new IncludesSet(); }
        }
    }
}
