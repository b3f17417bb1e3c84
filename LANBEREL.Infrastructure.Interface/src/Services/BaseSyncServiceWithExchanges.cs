/*
 * Adds the application state, event aggregator and sync-lock repository for derived services. It
 * also checks that transactions can be grouped so that all transactions of one exchange id fall
 * inside one group. The size limit is _maxTransactionInGroup, 50 unless overridden.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public abstract class BaseSyncServiceWithExchanges : BaseSyncService
    {
        #region Protected Readonly Fields
        protected readonly ISyncLockRepository _syncLockRepository;
        protected readonly IApplicationState _appState;
        protected readonly IEventAggregator _eventAggregator;
        #endregion

        public BaseSyncServiceWithExchanges(IApplicationState appState, IApplicationSettingsService settings,
            IEventAggregator eventAggregator, ISyncLockRepository syncLockRepository) : base(settings)
        {
            _appState = appState;
            _eventAggregator = eventAggregator;
            _syncLockRepository = syncLockRepository;
        }

        #region Protected properties

        protected virtual int _maxTransactionInGroup
        {
            get { return 50; }
        }

        #endregion
        
/// <summary>
        /// Рекурсивно проверяет транзакции с одинаковым идентификатором обмена, чтобы не превышать установленый лимит
        /// </summary>
        protected virtual bool CheckTransactionGroups<TransactionDTO>(IDictionary<TransactionDTO, string> transactions, List<string> handledExchanges,
            int startIndex, ref int endIndex, int startGroupIndex)
        {
            // endIndex grows to the last position holding startIndex's exchange id. Every earlier
            // position not yet handled is then checked recursively, and because endIndex is passed
            // by ref, a widening inside the recursion extends the caller's loop. Example with ids
            // A,B,A,C,B starting at 0: A widens the end to 2, B at 1 widens it to 4, and C at 3
            // adds nothing, so the result is true with endIndex 4.
            var maxPosition = GetMaxPosition(startIndex, transactions);
            if (maxPosition > endIndex)
                endIndex = maxPosition;
            // The position distance from startGroupIndex is compared with the limit; once it is
            // exceeded, false propagates through every recursive level.
            if (endIndex - startGroupIndex <= _maxTransactionInGroup)
            {
                handledExchanges.Add(transactions.ElementAt(startIndex).Value);
                for (var i = startIndex + 1; i < endIndex; i++)
                {
                    var transaction = transactions.ElementAt(i);
                    if (handledExchanges.Contains(transaction.Value)) continue;
                    if (!CheckTransactionGroups(transactions, handledExchanges, i, ref endIndex, startGroupIndex))
                        return false;
                }
                return true;
            }
            return false;
        }

        private int GetMaxPosition<TransactionDTO>(int i, IDictionary<TransactionDTO, string> transactions)
        {
            // Returns the last position after i with the same exchange id, or i itself if the id
            // does not recur; positions follow the dictionary's enumeration order.
            var res = i;
            var transaction = transactions.ElementAt(i);
            for (var k = i + 1; k < transactions.Count; k++)
            {
                if (transactions.ElementAt(k).Value == transaction.Value)
                    res = k;
            }
            return res;
        }
    }
}
