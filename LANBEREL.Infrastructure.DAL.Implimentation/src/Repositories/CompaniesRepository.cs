/*
 * Reads, filters, saves and deletes company rows through a LINQ to SQL data context, pairing each
 * company with the company it is represented by. Query methods build an IQueryable<Company> step
 * by step and pass it through a left join, which produces CompanyWithRepresentative rows that a
 * mapper turns into ICompany objects. Per-user access compares the running process's Windows SID
 * with CompanyUsers rows, and a company with no such rows is open to everyone. Save and Delete
 * only queue inserts and deletes on the context and never call SubmitChanges.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Security.Principal;
using System.Data.Linq;

using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Repositories
{
    internal class CompaniesRepository : BaseLTSqlQObjRepository<ICompany, CompanyWithRepresentative, ICompanyBuilder, InfrastructureDataContext, CompanyQueryParam>, ICompaniesRepository
    {
        /// <summary>
        /// Only the constructor taking IApplicationDataState sets this field, and the others leave
        /// it null. ExecuteQuery treats null the same as user restrictions being switched off.
        /// </summary>
        private readonly IApplicationDataState _appState;

        public CompaniesRepository(Func<InfrastructureDataContext, IRepositoryMapper<ICompany, CompanyWithRepresentative>> mapperGenerator) : base(mapperGenerator) { }
        public CompaniesRepository(Func<InfrastructureDataContext, IRepositoryMapper<ICompany, CompanyWithRepresentative>> mapperGenerator, InfrastructureDataContext context) : base(mapperGenerator, context) { }

        public CompaniesRepository(GetMapperDelegate<InfrastructureDataContext, ICompany, CompanyWithRepresentative> getMapperDelegate, IApplicationDataState appState)
            :base(getMapperDelegate)
        {
            this._appState = appState;
        }
        
        public CompaniesRepository(GetMapperDelegate<InfrastructureDataContext, ICompany, CompanyWithRepresentative> getMapperDelegate, InfrastructureDataContext context)
            :base(getMapperDelegate, context)
        {

        }


        #region ICompaniesRepository Members

        /// <summary>
        /// A company is kept when it has no CompanyUsers rows at all, or when one of its rows holds
        /// the current SID. For example, a company listing users A and B is hidden from user C,
        /// while a company with no users is shown to all of them. The mapper is fetched once before
        /// the query is built and is then used in the Select.
        /// </summary>
        public List<ICompany> GetCompaniesAvailableForCurrentUser()
        {
            IRepositoryMapper<ICompany, CompanyWithRepresentative> mapper = this.GetMapper();
            string currentUserSID = WindowsIdentity.GetCurrent().User.ToString();

            return GetCompaniesWithRepresentative(DataContext.Companies)
                .Where(c => !c.Company.CompanyUsers.Any() || c.Company.CompanyUsers.Any(u => u.User.SecurityIdentifier
                                                                              .CompareTo(currentUserSID) == 0))
                                                    .Select(c => mapper.MapStorageToBusines(c))
                                                    .ToList();
        }

        /// <summary>
        /// The first Select projects only the listed columns, so the database returns just those.
        /// ToList runs that query, and the second Select then runs lazily over the in-memory list.
        /// It parses the stored Identifier string with new Guid, which throws on text that is not a
        /// GUID. It also casts the stored TaxpayerType to the enum.
        /// </summary>
        public IEnumerable<ShortCompanyInfo> GetShortInfos(CompanyQueryParam query)
        {
            IQueryable<CompanyWithRepresentative> infos = ExecuteQuery(DataContext, query);
            
            return infos.Select(c => 
                                new {
                                        c.Company.CompanyFullName,
                                        c.Company.CompanyShortName,
                                        c.Company.FirstName,
                                        c.Company.Identifier,
                                        c.Company.LastName,
                                        c.Company.MiddleName,
                                        c.Company.TaxpayerType,
                                        Comment = c.Company.CompanyNameComment,
                                    }
                        )
                .ToList()
                .Select(c =>
                        new ShortCompanyInfo {
                                                CompanyFullName = c.CompanyFullName,
                                                CompanyShortName = c.CompanyShortName,
                                                FirstName = c.FirstName,
                                                Identifier = new Guid(c.Identifier),
                                                LastName = c.LastName,
                                                MiddleName = c.MiddleName,
                                                TaxpayerType = (LANBEREL.Repository.Enums.TaxpayerTypeEnum)c.TaxpayerType,
                                                Comment =  c.Comment
                                            }
                      );
        }

        /// <summary>
        /// If the company has any CompanyUsers rows, write access needs a row for this SID with
        /// IsReadOnly false. A company with no rows is writable by anyone. The check takes up to
        /// two database queries.
        /// </summary>
        public bool HasCurrentUserWriteAccess(ICompany company)
        {
            string currentUserSID = WindowsIdentity.GetCurrent().User.ToString();

            if (DataContext.CompanyUsers.Any(u => u.Company.Identifier == company.Identifier.ToString()))
            {
                return DataContext.CompanyUsers.Any(u => u.Company.Identifier == company.Identifier.ToString() && 
                                                         u.User.SecurityIdentifier == currentUserSID && !u.IsReadOnly);
            }

            return true;
        }

        /// <summary>
        /// Identifiers come back as stored strings. ToArray runs the query once, when the method is
        /// called, instead of on each enumeration.
        /// </summary>
        public IEnumerable<string> GetReadOnlyCompaniesIdentifiers()
        {
            string currentUserSID = WindowsIdentity.GetCurrent().User.ToString();

            return DataContext.CompanyUsers.Where(u => u.User.SecurityIdentifier == currentUserSID && u.IsReadOnly)
                                           .Select(t => t.Company.Identifier)
                                           .ToArray();
        }
        #endregion


        /// <summary>
        /// When Find returns nothing, a new Company is created inside a wrapper, filled by the
        /// mapper and queued for insert, with its Representative left null. Otherwise the mapper
        /// writes onto the tracked row that Find returned, so the context sees those changes when
        /// it is later submitted.
        /// </summary>
        public override void Save(ICompany entity)
        {
            CompanyWithRepresentative entity2Save = this.Find(entity);

            IRepositoryMapper<ICompany, CompanyWithRepresentative> mapper = this.GetMapper();

            if (entity2Save == null)
            {
                entity2Save = new CompanyWithRepresentative {Company = new Company()};
                mapper.MapBusinesToStorage(entity, entity2Save);

                DataContext.Companies.InsertOnSubmit(entity2Save.Company);
            }
            else
            {
                mapper.MapBusinesToStorage(entity, entity2Save);
            }
        }

        /// <summary>
        /// A company that cannot be found is ignored without error. The company row and its
        /// addresses are only queued for deletion.
        /// </summary>
        public override void Delete(ICompany entity)
        {
            CompanyWithRepresentative item2Delete = this.Find(entity);

            if (item2Delete != null)
            {
                DataContext.Companies.DeleteOnSubmit(item2Delete.Company);

                this.AdditionalActionsWhenDeleting(entity);
            }
        }

        protected override void AdditionalActionsWhenDeleting(ICompany entity)
        {
            // First throws if no row matches. Delete calls this only after Find has matched the
            // same identifier.
            Company item = DataContext.Companies.First(c => c.Identifier == entity.Identifier.ToString());

            // ја избришавме и компанијата, па и адресите (6.08.2009)
            if (item.Address1 != null)
            {
                DataContext.Addresses.DeleteOnSubmit(item.Address1);
            }

            if (item.Address2 != null)
            {
                DataContext.Addresses.DeleteOnSubmit(item.Address2);
            }
        }

        protected override ICompanyBuilder GetBuilder(ICompany entity)
        {
            return new CompanyBuilder(entity);
        }

        protected override ICompany GetNewBusinessEntity()
        {
            return new ProxyCompanyEntity(string.Empty);
        }

        /// <summary>
        /// The business identifier is matched against the stored string through its ToString form,
        /// so both sides must use the same text format.
        /// </summary>
        protected override CompanyWithRepresentative Find(ICompany bEntity)
        {
            string id = bEntity.Identifier.ToString();

            return GetCompaniesWithRepresentative(DataContext.Companies).FirstOrDefault(e => e.Company.Identifier == id);
        }

        /// <summary>
        /// Each set field of the query narrows the companies; the flags are read from Company.Flags.
        /// Available companies are those the current user may see when the restrictions are on, and
        /// every company when they are off.
        /// </summary>
        protected override IQueryable<CompanyWithRepresentative> ExecuteQuery(InfrastructureDataContext context, CompanyQueryParam query)
        {
            // Each condition below is added with Where, so all set fields combine as AND. For
            // example, Inn "X" together with IsArchive true keeps only archived companies whose
            // Inn is "X".
            IQueryable<Company> companies = context.Companies;

            if (query.Identifiers != null)
            {
                // The identifiers are turned into a local string array so that Contains can be
                // translated into the SQL query. A non-null but empty list therefore yields no
                // companies.
                var identifiers = query.Identifiers.Select(i => i.ToString()).ToArray();
                companies = companies.Where(c => identifiers.Contains(c.Identifier));
            }

            if (!string.IsNullOrEmpty(query.Inn))
            {
                // The value is copied into a local, so the query holds that string rather than a
                // reference to the query object.
                var inn = query.Inn;
                companies = companies.Where(c => c.Inn == inn);
            }

            if (!string.IsNullOrEmpty(query.RepresentativeIdentifier))
            {
                var representative = query.RepresentativeIdentifier;
                companies = companies.Where(c => c.RepresentedByIdentifier == representative);
            }

            if (!string.IsNullOrEmpty(query.SyncIdentifier))
            {
                var syncIdentifier = query.SyncIdentifier;
                companies = companies.Where(c => c.SyncIdentifier == syncIdentifier);
            }

            companies = WhereFlag(companies, CompanyFlags.IsArchive, query.IsArchive);
            companies = WhereFlag(companies, CompanyFlags.IsRepresentative, query.IsRepresentative);
            companies = WhereFlag(companies, CompanyFlags.IsRepresented, query.IsRepresented);
            companies = WhereFlag(companies, CompanyFlags.AnalysisAvaible, query.IsAnalysisAvaible);

            if (query.IsAvailable.HasValue)
            {
                var isAvailable = query.IsAvailable.Value;
                // With restrictions on, true keeps the companies in the available list and false
                // keeps all the others. With restrictions off, or with no app state, every company
                // counts as available, so true adds no filter and false yields nothing.
                if (_appState != null && _appState.UseCurrentUserRestrictions)
                {
                    // The available set is read now and sent into the query as a list of
                    // identifier strings.
                    var available = _appState.CompaniesAvailableForCurrentUser.Select(c => c.Identifier.ToString()).ToArray();
                    companies = companies.Where(c => available.Contains(c.Identifier) == isAvailable);
                }
                else if (!isAvailable)
                {
                    // A constant false predicate empties the result while keeping it an IQueryable
                    // that can still be composed.
                    companies = companies.Where(c => false);
                }
            }

            return GetCompaniesWithRepresentative(companies);
        }

        /// <summary>
        /// A null value leaves the query unchanged. Otherwise a row is kept when whether any mask
        /// bit is set in Flags equals the value. For example, Flags 5 with mask 4 gives 5 &amp; 4 =
        /// 4, which is non-zero, so the row matches true and is dropped for false.
        /// </summary>
        private static IQueryable<Company> WhereFlag(IQueryable<Company> companies, CompanyFlags flag, bool? value)
        {
            if (!value.HasValue)
            {
                return companies;
            }

            var mask = (long)flag;
            var isSet = value.Value;
            return companies.Where(c => ((c.Flags & mask) != 0) == isSet);
        }

        /// <summary>
        /// This is a left join on the company table itself. A company whose RepresentedByIdentifier
        /// matches no row, including a null one, still appears, with Representative set to null.
        /// </summary>
        private IQueryable<CompanyWithRepresentative> GetCompaniesWithRepresentative(IQueryable<Company> companies)
        {
            return from c in companies
                   join reps in DataContext.Companies on c.RepresentedByIdentifier equals reps.Identifier into LJoin
                   from r in LJoin.DefaultIfEmpty()
                   select new CompanyWithRepresentative { Company = c, Representative = r };
        }
    }
}
