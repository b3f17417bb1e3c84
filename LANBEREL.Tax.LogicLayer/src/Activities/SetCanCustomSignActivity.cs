/*
 * Copies the CanCustomSign flag of each representative company onto every connection where that
 * company is the main representative. The non-archived representative companies are read from the
 * infrastructure store in a read-only scope. All updates then run in one tax read-write scope that
 * is committed once at the end, so an exception leaves none of them saved.
 */
using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public class SetCanCustomSignActivity : Activity
    {
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _taxDalFacade;
        private IInfrastructureDalFacade _infDalFacade;
        private IInfrastructureUoWService _uowInfrastructureService;
        
        public SetCanCustomSignActivity(ITaxUoWService uowService, 
            ITaxDalFacade taxDalFacade,
            IInfrastructureDalFacade infDalFacade,
            IInfrastructureUoWService uowInfrastructureService)
        {
            _uowService = uowService;
            _taxDalFacade = taxDalFacade;
            _infDalFacade = infDalFacade;
            _uowInfrastructureService = uowInfrastructureService;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // Declared outside the scope and filled with ToList, so the list can still be
            // enumerated in the write scope after the read scope closes.
            System.Collections.Generic.IEnumerable<ShortCompanyInfo> representativeCompanies;
            using (_uowInfrastructureService.GetReadonlyScope())
            {
                representativeCompanies = _infDalFacade.Repositories.CompaniesRepository.GetShortInfos(
                    new CompanyQueryParam
                    {
                        // не нашел, чтобы использовался для выборки поумолчанию, но решил быть последовательным и не выводиь в списках документы
                        // от архивных пользователей
                        IsArchive = false,  
                        IsRepresentative = true
                    }).ToList();
            }

            using (var scope = _uowService.GetReadWriteScope(false))
            {
                foreach (var compInfo in representativeCompanies)
                {
                    var companyConnections = _taxDalFacade.Repositories.ConnectionRepository.GetConnectionsInfos(
                        new ConnectionQueryParam()
                        {
                            // У каждой компании может быть несколько связок в таблице connections по основному представителю,
                            // поэтому получаем список связок по основному представителю для последующего обновления поля CanCustomSign
                            RepresentativeCompanyIdentifier = compInfo.Identifier.ToString(),
                        });

                    // The value to copy is taken from the first connection whose own company is
                    // this company.
                    var company = _taxDalFacade.Repositories.ConnectionRepository.Query(
                        new ConnectionQueryParam
                        {
                            CompanyIdentifier = compInfo.Identifier,
                        }).FirstOrDefault();

                    // When the company has no connection of its own, its representative
                    // connections are left unchanged.
                    if (company.IsNotNull())
                    {
                        foreach (var connection in companyConnections)
                        {
                            // If the company's own connection has CanCustomSign true and three
                            // connections name it as representative, all three get true.
                            _taxDalFacade.Repositories.ConnectionRepository.SetCanCustomSign(connection.Identifier.ToString(), company.CanCustomSign);
                        }
                    }
                }

                scope.Commit();
            }
        }
    }
}
