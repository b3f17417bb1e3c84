/*
 * Maps contracting parties between business entities and Edo_ContractingParty rows of
 * EdoDataContext by supplying the overrides of the generic base repository. Rows are matched to
 * entities through the entity's Guid identifier, which the table stores as text. Before a party is
 * deleted, its documents (with their signatures and messages), its document exchanges and its
 * representatives are queued for deletion in the same context. ExecuteQuery turns a query
 * parameter object into a filtered, ordered and paged IQueryable of party rows.
 */
namespace LANBEREL.Edo.DAL.Implementation.Repositories
{
    using System;
    using System.Linq;
    using LANBEREL.Edo.DAL.Builders;
    using LANBEREL.Edo.DAL.Entities;
    using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
    using LANBEREL.Edo.DAL.QueryObjects;
    using LANBEREL.Edo.DAL.Repositories;
    using LANBEREL.Repository.DAL.Repositories;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Edo.DAL.Enums;
    
    internal class ContractingPartyRepository : BaseLTSqlQObjRepository<IContractingParty, Edo_ContractingParty, IContractingPartyBuilder, EdoDataContext, EdoContractorQueryParam>, IContractingPartyRepository 
    {
        #region .ctor
        public ContractingPartyRepository(Func<EdoDataContext, UnitOfWork.IRepositoryMapper<IContractingParty, Edo_ContractingParty>> mapperGenerator)
            : base(mapperGenerator) 
        {
        }
        public ContractingPartyRepository(Func<EdoDataContext, UnitOfWork.IRepositoryMapper<IContractingParty, Edo_ContractingParty>> mapperGenerator, EdoDataContext context)
            : base(mapperGenerator, context) 
        {
        }
        #endregion

        /// <summary>
        /// Runs before the party row itself is removed. First throws when no row carries the
        /// entity's identifier. Every removal here goes through DeleteOnSubmit on the shared
        /// DataContext, so nothing leaves the database until that context submits its changes.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IContractingParty entity)
        {
            // метод, вызывемый перед удалением
            // временное решение для удаления файлов документов обмена контрагентом
            Edo_ContractingParty sContractor = this.DataContext.Edo_ContractingParties.First(c => c.Identifier == entity.Identifier.ToString());

            // удаление документов
            foreach (Document doc in this.DataContext.Documents.Where(e => e.ContractingPartyID == sContractor.ID).ToArray()) {
                // ToArray above runs the document query once and fixes the set before anything is
                // queued; each document's signatures are queued ahead of the document.
                this.DataContext.Signatures.DeleteAllOnSubmit(doc.Signatures.ToList());

                // удаление сообщения и всех дочерних сообщений
                if (doc.Message != null) {
                    // The message's related messages are queued together with the message itself,
                    // and only when the document has a message.
                    this.DataContext.Messages.DeleteAllOnSubmit(doc.Message.RelatedMessages.ToArray());
                    this.DataContext.Messages.DeleteOnSubmit(doc.Message);
                }
                this.DataContext.Documents.DeleteOnSubmit(doc);
            }

            // удаление документов обмена
            DocumentExchange[] dEchanges = this.DataContext.DocumentExchanges.Where(e => e.ContractingPartyID == sContractor.ID).ToArray();
            // Exchanges are selected by the same ContractingPartyID as the documents rather than
            // through an association on the party row.
            this.DataContext.DocumentExchanges.DeleteAllOnSubmit(dEchanges);

            // удаление представителей
            Edo_Contractors_Representative[] representatives = sContractor.Edo_Contractors_Representatives.ToArray();
            // Representatives, unlike documents and exchanges, are read through the party row's
            // association.
            DataContext.Edo_Contractors_Representatives.DeleteAllOnSubmit(representatives);
        }

        protected override IContractingPartyBuilder GetBuilder(IContractingParty entity)
        {
            return new ContractingPartyBuilder(entity);
        }

        protected override LANBEREL.Edo.DAL.Entities.IContractingParty GetNewBusinessEntity()
        {
            // The delegate passed to a new entity yields an empty IContractorLicense sequence and
            // does not touch the database.
            return new LANBEREL.Edo.DAL.Entities.ContractingPartyEntity(() =>
                {
                    return Enumerable.Empty<LANBEREL.Edo.DAL.Entities.IContractorLicense>();
                });
        }

        protected override Edo_ContractingParty Find(IContractingParty bEntity)
        {
            // Identifier is turned to text because rows store it as a string; FirstOrDefault
            // returns null when no row matches.
            string identifier = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == identifier);
        }

        /// <summary>
        /// True when at least one Document row references the partner. Only documents are counted,
        /// not DocumentExchanges. If no row has the identifier, returns false.
        /// </summary>
        public bool HasExchanges(IContractingParty contractingParty)
        {
            Guid identifier = contractingParty.Identifier;

            // Returns before counting when the party row is missing, so the count never runs
            // against a null row.
            Edo_ContractingParty lContractingParty = DataContext.Edo_ContractingParties.FirstOrDefault(e => e.Identifier == identifier.ToString());
            if (lContractingParty == null)
            {
                return false;
            }

            int count = DataContext.Documents.Where(d => d.ContractingPartyID == lContractingParty.ID).Count();
            if (count <= 0)
            {
                return false;
            }
            return true;
        }

        protected override IQueryable<Edo_ContractingParty> ExecuteQuery(EdoDataContext context, EdoContractorQueryParam query)
        {   
            // Each filter below applies only when its parameter is set, and the filters combine
            // with AND. Example: Inn "123" with IsArchived false keeps only unarchived parties
            // whose legal info has INN "123".
            IQueryable<Edo_ContractingParty> resultQuery = context.Edo_ContractingParties.AsQueryable(); 
            if (!String.IsNullOrEmpty(query.AbonentIdentifier))
            {
                resultQuery = resultQuery.Where(c => c.AbonentIdentifire == query.AbonentIdentifier);
            }

            if (!String.IsNullOrEmpty(query.Inn))
            {
                resultQuery = resultQuery.Where(c => c.Edo_LegalInfo.Inn == query.Inn);
            }

            if(!String.IsNullOrEmpty(query.Name))
            {
                // Both sides are lowercased and matched as substrings across four name fields.
                // Example: "abc" matches an organization named "ABC Trading" or a person whose
                // last name contains "Abc".
                var lowerName = query.Name.ToLower();
                resultQuery = resultQuery.Where(c => c.Edo_LegalInfo.OrganizationName.ToLower().Contains(lowerName)
                                                || c.Edo_LegalInfo.FirstName.ToLower().Contains(lowerName) 
                                                || c.Edo_LegalInfo.LastName.ToLower().Contains(lowerName) 
                                                || c.Edo_LegalInfo.MiddleName.ToLower().Contains(lowerName)
                                            );
            }

            if (query.IsArchived.HasValue) 
            {
                resultQuery = resultQuery.Where(c => c.Archived == query.IsArchived.Value);
            }

            if (query.WithRouteToConnectionIdentifier.HasValue) 
            {
                string connectionIdentifier = query.WithRouteToConnectionIdentifier.Value.ToString();
                // Keeps parties that have at least one route whose connection carries the given
                // identifier.
                resultQuery = resultQuery.Where(c => c.ContractingPartyRoutes.Any(r => r.Connection.Identifier == connectionIdentifier));
            }

            if (!string.IsNullOrEmpty(query.Email)) 
            {
                resultQuery = resultQuery.Where(c => c.Email == query.Email);
            }

            // Если указана группа для которой искать 
            if (query.ForGroup.IsNotNull()) 
            {
                // Matches parties whose group identifier text equals the given group's identifier.
                resultQuery = resultQuery.Where(c => c.Edo_Contractors_Group.Identifier == query.ForGroup.Identifier.ToString() );
            }

            // фильтрация контрагентов с идентификаторами исключения, переданными в поисковый запрос.
            if(!query.WithoutIdentifier.IsNullEmptyOrWhiteSpace())
            {
                    // Drops the single party whose identifier equals WithoutIdentifier;
                    // whitespace-only values skip this filter.
                    resultQuery = resultQuery.Where(c => c.Identifier != query.WithoutIdentifier);
            }

            // Паардметры по которым уникальные контрагенты
            if (query.ConsistParameters.IsNotNull() && query.ConsistParameters.Count > 0 ) 
            {
                // Unlike the other filters, these three are joined with OR, so a party matches
                // when any one of its INN, KPP or OGRN equals the requested value. Because
                // TryGetValue assigns its out argument, the empty-string starting values are
                // always replaced.
                string INN = "", KPP = "", OGRN = "";
                query.ConsistParameters.TryGetValue(UniqueParameters.INN, out INN);
                query.ConsistParameters.TryGetValue(UniqueParameters.KPP, out KPP);
                query.ConsistParameters.TryGetValue(UniqueParameters.OGRN_IP, out OGRN);
                resultQuery = resultQuery.Where(c => c.Edo_LegalInfo.Inn == INN ||
                                                     c.Edo_LegalInfo.Kpp == KPP ||
                                                     c.Edo_LegalInfo.Ogrn == OGRN);
            }
            if (query.IsImporter.HasValue)
            {
                resultQuery = resultQuery.Where(c => c.IsImporter == query.IsImporter.Value);
            }
            if (query.IsProvider.HasValue)
            {
                resultQuery = resultQuery.Where(c => c.IsProvider == query.IsProvider.Value);
            }

            if (query.Identifier.HasValue)
            {
                // Exact match on one party's identifier text, which narrows the result to at most
                // the rows with that identifier.
                resultQuery = resultQuery.Where(c => c.Identifier == query.Identifier.ToString());
            }

            // Ordering by Identifier gives paging a fixed order when no name sort is requested;
            // OrderByName sorts by organization name ascending or descending.
            var ordedQuery = resultQuery.OrderBy(x => x.Identifier);
            if (query.OrderByName.HasValue)
            {
                ordedQuery = query.OrderByName.Value == OrderBy.Asc
                            ? ordedQuery.OrderBy(x => x.Edo_LegalInfo.OrganizationName)
                            : ordedQuery.OrderByDescending(x => x.Edo_LegalInfo.OrganizationName);
            }  
            // Skip applies only for positive values. Example: SkipCount 20 with TakeCount 10
            // yields the 21st to 30th rows of the ordered result.
            var resultquery =
                (query.SkipCount.HasValue && query.SkipCount.Value > 0 
                        ? ordedQuery.Skip(query.SkipCount.Value) 
                        : ordedQuery);

            // указать Take после всех параметров запроса.
            if (query.TakeCount.HasValue && query.TakeCount.Value >= 0)
            {
                // TakeCount 0 returns an empty in-memory query, while a missing or negative
                // TakeCount leaves the result unlimited.
                resultquery = query.TakeCount.Value == 0
                             ? Enumerable.Empty<Edo_ContractingParty>().AsQueryable()
                             : resultquery.Take(query.TakeCount.Value);
            }
            
            return resultquery;
        }
    }
}
