/*
 * Sends a batch of signed documents in one run, then follows up with mail and synchronization. An
 * archived company is refused before anything else happens. Otherwise a send builder pipeline runs
 * inside a read unit of work: it drops forms that are not to be sent, empty attachments, and
 * unchanged or invalid documents, adds required attachments, sets the answer, signs, encrypts and
 * updates statistics. The scope is committed only when that pipeline reports success. Afterwards,
 * when the document list is not empty, the mail activity runs and, if it does not halt, the sync
 * activity runs. ReadyToSendChangedEvent is published at the end of each run, whichever path it
 * took.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Activities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using System;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send;
using LANBEREL.Repository;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository;

namespace LANBEREL.Tax.LogicLayer.Activities
{
  public class ExpressExchangeActivity : Activity, IDocumentSendActivity
  {
    private readonly ITaxUoWService _uowService;
    private readonly IEventAggregator _eventAggregator;
    private readonly ISendDocumentsBuilderFactory _sendDocumentsBuilderFactory;
    private readonly Func<IEnumerable<IDocumentWithSign>, IActivity> _getSignActivityFunc;
    private readonly IActivity _cryptActivity;
    private readonly IList<IDocumentWithSign> _documentsWithSign;
    private readonly IConnection _connection;
    private readonly IActivity _syncActivity;
    private readonly Func<string, bool> _showConfirmFunc;
    private readonly IActivity _updateServerParamsActivity;
    private readonly IActivity _checkExistPaidPackagesActivity;
    private readonly IActivity _mailActivity;

    public ExpressExchangeActivity(
      ITaxUoWService uowService,
      Func<IEnumerable<IDocumentWithSign>, IActivity> getSignActivityFunc,
      IActivity cryptActivity,
      IActivity mailActivity,
      IList<IDocumentWithSign> documentsWithSign,
      IEventAggregator eventAggregator,
      IConnection connection,
      Func<Func<bool>, IActivity> getSyncActivity, 
      Func<string, bool> showConfirmFunc,
      IActivity updateServerParamsActivity, 
      IActivity checkExistPaidPackagesActivity,
      ISendDocumentsBuilderFactory sendDocumentsBuilderFactory
      )
    {
      _mailActivity = mailActivity;
      _uowService = uowService;
      _getSignActivityFunc = getSignActivityFunc;
      _cryptActivity = cryptActivity;
      _documentsWithSign = documentsWithSign;
      _eventAggregator = eventAggregator;
      _connection = connection;
      _sendDocumentsBuilderFactory = sendDocumentsBuilderFactory;
      // The sync activity gets a delegate that reads this activity's IsHalted each time it is
      // called, not once here, so it sees the halted state at the moment it asks.
      _syncActivity = getSyncActivity(() => base.IsHalted);
      _showConfirmFunc = showConfirmFunc;
      _updateServerParamsActivity = updateServerParamsActivity;
      _checkExistPaidPackagesActivity = checkExistPaidPackagesActivity;
    }

    /// <summary>
    /// Stays false unless the mail step finished without halting; it is set before synchronization,
    /// so a halted or failing sync does not clear it.
    /// </summary>
    public bool IsDocumentSendCorrect
    {
      get;
      private set;
    }

    protected override void InnerRun(IProgressReport progress)
    {
      try
      {
        if (_connection.Company.IsArchive)
        {
          // Leaves before any unit of work is opened; the finally block below still publishes the
          // event.
          progress.ReportError(Resources.Common.Text.ErrSendArchiveCompany);
          return;
        }

        using (IUnitOfWorkScope uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForRead))
        {
          var result = _sendDocumentsBuilderFactory
                .Create()
                .RemoveFormsAreNotSent()
                .RemoveEmptyAttachments(_showConfirmFunc)
                .RemoveNotDirty()
                .RemoveNotValid(_showConfirmFunc, _connection)
                .AddRequiredAttachments(_showConfirmFunc)
                .SetAnswer()
                .SignAndCrypt(_getSignActivityFunc, _updateServerParamsActivity, _checkExistPaidPackagesActivity, _cryptActivity, _connection)
                .UpdateStatistic(_connection)
                .Execute(progress, _documentsWithSign);
          // On failure the scope is disposed without Commit and the activity halts, so neither
          // mail nor sync runs.
          if (!result.IsSuccess)
          {
            IsHalted = true;
            return;
          }
          uowScope.Commit();
        }

        // With an empty list nothing is mailed, IsDocumentSendCorrect stays false and the activity
        // does not halt.
        if (_documentsWithSign.Any())
        {
          _mailActivity.Run(progress); //Отправка почты
          if (_mailActivity.IsHalted)
          {
            IsHalted = true;
            return;
          }
          IsDocumentSendCorrect = true;
          _syncActivity.Run(progress);
        }
      }
      finally
      {
        // Runs after success, halt, early return and exception alike, so listeners hear that the
        // ready-to-send state may have changed.
        _eventAggregator.GetEvent<ReadyToSendChangedEvent>().Publish(null);
      }
    }
  }
}
