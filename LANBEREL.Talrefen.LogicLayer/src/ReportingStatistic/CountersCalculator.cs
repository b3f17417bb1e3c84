/*
 * Keeps one counter per CounterType value, all starting at zero, and recomputes them from the data
 * layer. CalculateAll reads the available, non-archived connections in a read-uncommitted scope
 * with the transaction suppressed, then hands them to DoCalc. CalculateForConnections skips that
 * read and passes a caller-supplied set to DoCalc instead. DoCalc counts the dirty documents
 * linked to the connections and stores the count under CounterType.Dirty. Only Dirty is ever
 * computed; every other counter stays at zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Talrefen.LogicLayer.Enums;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Talrefen.LogicLayer.ReportingStatistic
{
  public class CountersCalculator : ICountersCalculator
  {
    /// <summary>
    /// Replaced as a whole by InitCounters, so after construction it holds an entry for every
    /// defined CounterType value.
    /// </summary>
    protected IDictionary<CounterType, long> _counters;
    protected ITalrefenDalFacade _dalFacade;
    protected ITalrefenUoWService _uowService;

    public CountersCalculator(ITalrefenDalFacade dalFacade, ITalrefenUoWService uowService)
    {
      _dalFacade = dalFacade;
      _uowService = uowService;
      // Filling the table here lets GetCounterValue return zero for every counter before any
      // calculation has run.
      InitCounters();
    }

    public void CalculateAll()
    {
      List<IConnection> connections = new List<IConnection>();
      //Чтение всех доступных связей
      using (_uowService.GetScope(System.Data.IsolationLevel.ReadUncommitted, UnitOfWorkScopeTransactionOptions.Suppress))
      {
        var queryParams = new TalrefenConnectionQueryParam()
                          {
                            IsAvailable = true,
                            IsArchive = false
                          };
        connections = _dalFacade.Repositories.ConnectionRepository.Query(queryParams).ToList();
      }
      //Расчитываем количество грязных документов по связям
      DoCalc(connections);
    }

    public void CalculateForConnections(IEnumerable<IConnection> connections)
    {
      //Расчитываем количество грязных документов по связям
      DoCalc(connections.ToList());
    }

    public long GetCounterValue(CounterType counter)
    {
      // Every defined enum value already has an entry, so the fallback to 0 only matters for
      // integer values cast to CounterType that the enum does not define.
      if (_counters.ContainsKey(counter))
      {
        return _counters[counter];
      }

      return 0;
    }

    #region PrivateMethods

    protected void DoCalc(List<IConnection> connections)
    {
      // An empty list skips the count query entirely.
      if (connections.Count != 0)
      {
        //Расчитываем количество грязных документов по связям
        using (
          _uowService.GetScope(System.Data.IsolationLevel.ReadUncommitted,
                               UnitOfWorkScopeTransactionOptions.Suppress))
        {
          var queryParami = new TalrefenDocumentQueryParam()
                            {
                              RelatedConnectionsIdentifiers =
                                connections.Select(c => c.Identifier.ToString()).ToList(),
                              IsDirty = true
                            };
          // Overwrites any earlier Dirty value; the count covers documents linked to any of the
          // given connection identifiers.
          _counters[CounterType.Dirty] = _dalFacade.Repositories.DocumentRepository.QueryCount(queryParami);
        }
      }
      else
      {
        //Если нет выделенных связей - нули всем
        InitCounters();
      }
    }


    protected void InitCounters()
    {
      _counters = new Dictionary<CounterType, long>();
      foreach (CounterType item in Enum.GetValues(typeof (CounterType)))
      {
        _counters.Add(item, 0);
      }
    }

    #endregion
  }
}
