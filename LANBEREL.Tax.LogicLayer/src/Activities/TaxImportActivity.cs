/*
 * Runs an import in two steps: a check activity decides whether the import may go ahead and
 * supplies the activity that does it, then that import activity runs. The run halts when the check
 * halts or refuses, otherwise takes on the import's halted state, and turns any exception into a
 * progress error plus a halt.
 */
using System;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.IO;
using LANBEREL.Repository;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public class TaxImportActivity : Activity
  {
    private ICanDocImportActivity<string> _canImportActivity;

        public TaxImportActivity(ICanDocImportActivity<string> canImportActivity)
        {
            _canImportActivity = canImportActivity;
        }

    protected override void InnerRun(IProgressReport progress)
    {
      try
      {
        _canImportActivity.Run(progress);
        if (_canImportActivity.IsHalted || !_canImportActivity.CanImport)
        {
          IsHalted = true;
          return;
        }

        var importActivity = _canImportActivity.ImportActivity;
        importActivity.Run(progress);

        IsHalted = importActivity.IsHalted;
      }
      catch (Exception exc)
      {
        progress.ReportError(exc);
        IsHalted = true;
      }
    }
  }
}
