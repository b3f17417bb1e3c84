/*
 * Checks new mail for every PFR connection that the query returns as available, not belonging to
 * an archive company and allowed to exchange mail, then adds up the results. InnerRun loads that
 * connection list in a short unit-of-work scope of its own. It then runs a per-connection check
 * activity from the activities set, each in a fresh scope. Along the way it sums the counts,
 * raises a tray notification for connections with new messages and records every connection in one
 * event argument. After the loop it sets both properties and publishes that argument once.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.Prism.Events;

using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Extensions;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Resources;

#endregion

namespace LANBEREL.Pfr.LogicLayer.Activities
{

  /// <summary>
  /// Активность проверки почты для всех Подключений
  /// </summary>
  internal class CheckAllMailActivity : Activity, ICheckNewMailActivity
  {
    #region Members

    /// <summary>
    /// Set at the end of InnerRun to whether the summed count is positive; the public setter lets
    /// outside code change it as well.
    /// </summary>
    public bool HaveNewMessages { get; set; }

    /// <summary>
    /// Total of new messages across the connections checked in the last run; a connection whose
    /// check threw adds nothing.
    /// </summary>
    public int NewMessagesCount { get; private set; }

    #endregion

    #region Protected Members

    /// <summary>
    /// Сервис Unit of Work для ПФР.
    /// </summary>
    private IPfrUoWService _uowService;

    /// <summary>
    /// Фабрика для ПФР.
    /// </summary>
    private IPfrDalFacade _dalFacade;

    /// <summary>
    /// Фабрика для активностей ПФР
    /// </summary>
    private IPfrActivitiesSet _pfrActivities;

    /// <summary>
    /// Билдер оповещательных сообщений
    /// </summary>
    private INotifyIconBuilderFactory _notifierFactory;

    /// <summary>
    /// Агрегатор событий
    /// </summary>
    private IEventAggregator _eventAggregator;

    #endregion

    #region Class Lifecycle

    #region Конструкторы

    /// <summary>
    /// Новый объект активности <see cref="CheckAllMailActivity"/>.
    /// </summary>
    public CheckAllMailActivity(IPfrDalFacade dalFacade, IPfrUoWService uowService, IPfrActivitiesSet pfrActivities, IEventAggregator eventAggregator, INotifyIconBuilderFactory notifierFactory)
    {
      _dalFacade = dalFacade;
      _uowService = uowService;
      _pfrActivities = pfrActivities;
      _eventAggregator = eventAggregator;
      _notifierFactory = notifierFactory;
    }

    #endregion

    #endregion

    #region Protected methods

    protected override void InnerRun(IProgressReport progress)
    {
      var newMailCount = 0;
      // Для всех возможных подключений выполнить проверку
      List<IConnection> avaliablePfrConns = new List<IConnection>();
      // The list is materialized with ToList before this scope closes, so the loop below can open
      // a separate scope per connection.
      using (_uowService.GetScope())
      {
        avaliablePfrConns = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam
        {
          ForArchiveCompany = false,
          IsAvailable = true,
          CanExchangeMail = true
        }).ToList();
      }


      // One argument gathers info for all connections and is published once after the loop, even
      // when the list is empty.
      var arg = new NewMailCountChangedArg(ModuleType.Pfr);

      // Проверка почты для всех доступных подключений
      foreach (IConnection connection in avaliablePfrConns)
      {
        // The try is per connection: if the second of three connections throws, the error is
        // reported and the counts of the first and third are still summed and published.
        try
        {
          using (IUnitOfWorkScope scope = _uowService.GetScope())
          {
            // When GetCheckActivity returns null, nothing is run, counted, added to the argument
            // or committed, and the scope is disposed without commit.
            _pfrActivities.GetCheckActivity(connection, CheckMailMode.CheckCount, true).IfNotNullExecute(a =>
            {
              a.Run(progress);
              // newMailCount is captured by the lambda, so the total accumulates across loop
              // iterations.
              newMailCount += a.NewMessagesCount;
              if (a.NewMessagesCount > 0)
              {
                _notifierFactory.CreateNotifyBuilder().Status(NotifyIconStatus.HaveNewMessages).Company(connection.Company).Module(ModuleType.Pfr).Message(Text.MsgPFR_HasNewMessages).Notify();
              }
              // Every checked connection is recorded, even with zero messages, while the
              // notification above fires only for positive counts.
              arg.AddInfo(connection.Company, Text.MsgPFR_HasNewMessages, a.NewMessagesCount); ;

              scope.Commit();
            });
            
          }
        }
        catch (Exception ex)
        {
          progress.ReportError(ex);
        }
      }
      NewMessagesCount = newMailCount;
      HaveNewMessages = newMailCount > 0;
      _eventAggregator.GetEvent<NewMailCountChangedEvent>().Publish(arg);
    }


    #endregion
  }
}
