/*
 * Deletes old letters and mailings from three exchange stores, each through its own repository
 * facade and unit-of-work service. DatabaseCleanUp checks six flags in a fixed order, letters
 * before mailings, FNS then PFR then FSGS, and runs one cleaning pass per set flag. Each pass
 * finds the matching items, deletes them all and commits in its own scope inside Clean, which
 * reports a header, then either the count or the error. A failure rolls back only that one kind,
 * and the later kinds still run. The caller's dateFilter decides age: an item is deleted when the
 * filter returns true for its date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.UnitOfWork;
using FsgsDocumentType = LANBEREL.Fsgs.Repository.Enums.DocumentType;
using PfrTransactionType = LANBEREL.Pfr.DAL.Enums.TransactionType;

namespace LANBEREL.Admin.LogicLayer.Services
{
    /// <summary>
    /// Очистка базы данных: удаляет письма и рассылки ФНС (документы), ПФР (документообороты с
    /// транзакцией письма или рассылки) и ФСГС (документообороты с транзакцией, несущей документ
    /// письма или рассылки), дата создания которых проходит фильтр; каждый вид в своей единице работы.
    /// </summary>
    public class CleanerService : ICleanerService
    {
        /// <summary>
        /// FNS content types counted as mailings; letters use only DocumentContentType.Letter, so
        /// the two FNS passes never touch the same documents.
        /// </summary>
        private static readonly DocumentContentType[] TaxDistributionTypes =
            { DocumentContentType.Distribution, DocumentContentType.GroupDistribution, DocumentContentType.SosDistribution };

        private readonly ITaxUoWService _taxUoWService;
        private readonly ITaxDalFacade _taxDalFacade;
        private readonly IPfrUoWService _pfrUoWService;
        private readonly IPfrDalFacade _pfrDalFacade;
        private readonly IFsgsUoWService _fsgsUoWService;
        private readonly IFsgsDalFacade _fsgsDalFacade;

        public CleanerService(ITaxUoWService taxUoWService, ITaxDalFacade taxDalFacade, IPfrUoWService pfrUoWService,
            IPfrDalFacade pfrDalFacade, IFsgsUoWService fsgsUoWService, IFsgsDalFacade fsgsDalFacade)
        {
            _taxUoWService = taxUoWService;
            _taxDalFacade = taxDalFacade;
            _pfrUoWService = pfrUoWService;
            _pfrDalFacade = pfrDalFacade;
            _fsgsUoWService = fsgsUoWService;
            _fsgsDalFacade = fsgsDalFacade;
        }

        /// <summary>
        /// Each true flag runs one pass, and the flags are independent. For example, with
        /// isNotLetterPfr true, dateFilter d =&gt; d &lt; cutoff, and every other flag false, only
        /// PFR exchanges that hold a letter transaction created before cutoff are deleted.
        /// </summary>
        public void DatabaseCleanUp(bool isNotDistributionZendatra, bool isNotDistributionPfr, bool isNotDistributionFsgs,
            bool isNotLetterZendatra, bool isNotLetterPfr, bool isNotLetterFsgs,
            IProgressReport progress, Func<DateTime, bool> dateFilter)
        {
            if (isNotLetterZendatra)
                CleanTax("Письма ФНС", new[] { DocumentContentType.Letter }, progress, dateFilter);
            if (isNotDistributionZendatra)
                CleanTax("Рассылки ФНС", TaxDistributionTypes, progress, dateFilter);
            if (isNotLetterPfr)
                CleanPfr("Письма ПФР", PfrTransactionType.Letter, progress, dateFilter);
            if (isNotDistributionPfr)
                CleanPfr("Рассылки ПФР", PfrTransactionType.Mailing, progress, dateFilter);
            if (isNotLetterFsgs)
                CleanFsgs("Письма ФСГС", FsgsDocumentType.Letter, progress, dateFilter);
            if (isNotDistributionFsgs)
                CleanFsgs("Рассылки ФСГС", FsgsDocumentType.Mailing, progress, dateFilter);
        }

        private void CleanTax(string title, DocumentContentType[] types, IProgressReport progress, Func<DateTime, bool> dateFilter)
        {
            // The lambda runs inside Clean's scope, so its deletes commit together with that
            // scope.
            Clean(title, _taxUoWService, progress, () =>
            {
                var repository = _taxDalFacade.Repositories.DocumentRepository;
                // The Where repeats the type test, so a document outside types is never deleted
                // even if the query returns it; only the creation date is passed to dateFilter.
                var found = repository.Query(new TaxDocumentQueryParam { DocumentContentTypes = types })
                    .Where(d => types.Contains(d.ContentType) && dateFilter(d.CreationDate)).ToList();
                // found is fully built by ToList before any deletion, so deleting never changes
                // the sequence being enumerated; the list's Count becomes the reported number.
                found.ForEach(repository.Delete);
                return found.Count;
            });
        }

        private void CleanPfr(string title, PfrTransactionType type, IProgressReport progress, Func<DateTime, bool> dateFilter)
        {
            Clean(title, _pfrUoWService, progress, () =>
            {
                var repository = _pfrDalFacade.Repositories.ExchangeRepository;
                // A whole exchange is deleted once any single transaction of the given type passes
                // the filter, including its other transactions. For example, an exchange holding
                // an old letter and a newer reply goes entirely when the letter's date passes.
                var found = repository.Query(new PfrExchangeQueryParam())
                    .Where(e => e.Transactions.Any(t => t.Type == type && dateFilter(t.CreateDate))).ToList();
                found.ForEach(repository.Delete);
                return found.Count;
            });
        }

        private void CleanFsgs(string title, FsgsDocumentType type, IProgressReport progress, Func<DateTime, bool> dateFilter)
        {
            Clean(title, _fsgsUoWService, progress, () =>
            {
                var repository = _fsgsDalFacade.Repositories.ExchangeRepository;
                // The date tested is the transaction's CreateDate, not the document's; the
                // transaction needs both a passing date and at least one document of the type, and
                // the whole exchange is then deleted.
                var found = repository.Query(new FsgsExchangeQueryParam())
                    .Where(e => e.Transactions.Any(t => dateFilter(t.CreateDate) && t.Documents.Any(d => d.Type == type))).ToList();
                found.ForEach(repository.Delete);
                return found.Count;
            });
        }

        /// <summary>
        /// Удаляет найденное в одной единице работы; ошибка отменяет удаление этого вида и
        /// сообщается, остальные виды очищаются дальше.
        /// </summary>
        private static void Clean(string title, IUnitOfWorkService uowService, IProgressReport progress, Func<int> deleteFound)
        {
            // The header is written before the try block, so it is reported even when the pass
            // then fails.
            progress.ReportHeader(title);
            try
            {
                // The scope comes from the unit-of-work service for this kind's store; it commits
                // only through the explicit Commit call below.
                using (var scope = uowService.GetScope())
                {
                    // deleteFound runs the query and the deletes; if it throws, Commit is skipped
                    // and the scope is disposed uncommitted.
                    var count = deleteFound();
                    scope.Commit();
                    // The count is reported only after Commit succeeds; an exception from this
                    // call is still caught and reported as an error, even though the deletion has
                    // already been committed.
                    progress.ReportProgress(string.Format("{0}: удалено {1}", title, count));
                }
            }
            catch (Exception ex)
            {
                // The error is reported and swallowed, so DatabaseCleanUp goes on to the next
                // flagged kind.
                progress.ReportError(ex);
            }
        }
    }
}
