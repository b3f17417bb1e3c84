/*
 * Sends one document by pairing it with the signer found for it and handing a one-item list to the
 * express send activity taken from the activity set. When no signer is found, the activity halts
 * and nothing is sent.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.LogicLayer.Activities
{
  internal sealed class SendDocumentActivity : Activity, IDocumentSendActivity
  {
    private IDocument _docToSend;
    private IConnection _connection;
    private ITaxActivitiesSet _taxActivities;
    private IDocumentInfoFactory _documentInfoFactory;
    private Func<string, bool> _showConfirmFunc;

    public SendDocumentActivity(IDocument docToSend, IConnection connection, ITaxActivitiesSet taxActivities, 
      IDocumentInfoFactory documentInfoFactory, Func<string, bool> showConfirmFunc)
    {
      _docToSend = docToSend;
      _connection = connection;
      _taxActivities = taxActivities;
      _documentInfoFactory = documentInfoFactory;
      _showConfirmFunc = showConfirmFunc;
    }

    protected override void InnerRun(LANBEREL.Repository.ProgressReport.IProgressReport progress)
    {
      var signer = _documentInfoFactory.GetSignerFor(_docToSend, _connection);
      if (signer == null)
      {
        Halt();
        return;
      }
      var expressActivity = _taxActivities.GetExpressSendActivity(_connection,
        new List<IDocumentWithSign> { new DocumentWithSign(_docToSend, signer) }, _showConfirmFunc);

      expressActivity.Run(progress);
      // True exactly when the express activity finished without halting; a missing signer leaves
      // it false.
      this.IsDocumentSendCorrect = !expressActivity.IsHalted;
    }

    /// <summary>
    /// Получен ли был ответ о приеме файла!
    /// </summary>
    public bool IsDocumentSendCorrect
    {
      get;
      private set;
    }
  }
}
