/*
 * Checks whether a single document or a group of documents can be imported into the analysis by
 * delegating to registered activities and turning their outcome into import-info objects. The
 * single-document check reuses the one activity stored by RegCanImportActivity. The group check
 * creates a fresh activity through the accessor stored by RegCanImportGroupActivity. Each
 * registration method must be called before its matching Get method, because both fields start
 * null and are used without a check.
 */
#region using

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources;
using LANBEREL.Utility.Extensions.EnumExtensions;

#endregion

namespace FinancialAnalysis.LogicLayer.Shared
{
 public class TaxAnalyzeImporter : ITaxAnalyzeImporter
 {
  /// <summary>
  /// One instance is reused for every single-document check and is reconfigured by SetImporInfo on
  /// each call.
  /// </summary>
  private ICanDocImportActivity<string> _canImportActivity;
  private Func<IProgressReport, ICanDocsGroupImportActivity<string>> _canImportGroupActivitiesAccessor;

  public TaxAnalyzeImporter()
  {

  }

  /// <summary>
  /// For example, "data/report.xml" gives "report"; this name is used when the activity supplies no
  /// document name, and for every failed result.
  /// </summary>
  protected string GetImportedDocName(string importedDocInfo)
  {
   return Path.GetFileNameWithoutExtension(importedDocInfo);
  }

  #region ITaxAnalyzeImporter Members

  /// <summary>
  /// Получить информацию по предварительному импорту документа
  /// </summary>
  /// <param name="importedDocInfo">Информация по импортируемому документу</param>
  /// <returns>Информация по предварительному импорту документы</returns>
  public LANBEREL.Infrastructure.Interface.DocumentImport.IDocumentImportInfo GetImportInfo(string importedDocInfo)
  {
   // A new builder on each call keeps error text from earlier calls out of this result.
   var strBuilder = new StringBuilder();

   return BuildImportInfos(importedDocInfo, new ProgressReportBackground(), strBuilder);
  }

  /// <summary>
  /// Регистрация активности, проверяющей возможность импорта в анализ
  /// </summary>
  /// <param name="activity">активность, проверяющая возможность импорта в анализ</param>
  public void RegCanImportActivity(ICanDocImportActivity<string> activity)
  {
   _canImportActivity = activity;
  }

  /// <summary>
  /// Получить информацию по предварительному импорту группового документа
  /// </summary>
  /// <param name="importedDocsInfo">Информация по импортируемым документам</param>
  /// <returns>Информация по предварительному импорту группового документа</returns>
  public LANBEREL.Infrastructure.Interface.DocumentImport.IDocumentsGroupImportInfo GetImportGroupInfo(IEnumerable<string> importedDocsInfo)
  {
   // Two separate ProgressReportBackground objects are created here: one goes to the accessor, and
   // the other goes to Run.
   var canImportActivity = _canImportGroupActivitiesAccessor(new ProgressReportBackground());

   canImportActivity.SetImporInfo(importedDocsInfo);

   canImportActivity.Run(new ProgressReportBackground());

   if (canImportActivity.CanImport)
   {
    return new LANBEREL.Infrastructure.Interface.DocumentImport.DocumentsGroupImportInfo
     {
      ImportActivities = canImportActivity.ImportActivities,
      IsImportSuccess = true,
      ImportedFiles = canImportActivity.FilesToGroupImport
     };
   }
   else
   {
    // On failure ImportedFiles keeps its default value and no error text is gathered, unlike the
    // single-document path.
    return new LANBEREL.Infrastructure.Interface.DocumentImport.DocumentsGroupImportInfo
     {
      ImportActivities = null,
      IsImportSuccess = false,
     };
   }
  }

  /// <summary>
  /// Регистрация активности, проверяющей возможность группового импорта в анализ
  /// </summary>
  /// <param name="activityAccessor">активность, проверяющая возможность группового импорта в анализ</param>
  public void RegCanImportGroupActivity(Func<IProgressReport, ICanDocsGroupImportActivity<string>> activityAccessor)
  {
   _canImportGroupActivitiesAccessor = activityAccessor;
  }

  #endregion

  private LANBEREL.Infrastructure.Interface.DocumentImport.IDocumentImportInfo BuildImportInfos(string importedDocInfo, IProgressReport progressReport, StringBuilder importErrors)
  {
   // The order matters: the document is set before Run, and CanImport, the names and
   // ImportActivity are read only after Run.
   _canImportActivity.SetImporInfo(importedDocInfo);
   _canImportActivity.Run(progressReport);
   if (_canImportActivity.CanImport)
   {
    return new LANBEREL.Infrastructure.Interface.DocumentImport.DocumentImportInfo
    {
     IsImportSuccess = true,
     CompanyName = _canImportActivity.CompanyName,
     Module = _canImportActivity.ModuleType,
     ImportedDocName = (_canImportActivity.DocumentName ?? GetImportedDocName(importedDocInfo)),
     ImportActivity = _canImportActivity.ImportActivity,
     ImportDescription = LANBEREL.Resources.Common.Text.DocumentImportSuccess
    };
   }
   else
   {
    // The failure text is the module's string value, a colon and the activity's description,
    // ending in a line break from AppendLine; because GetImportInfo creates a new builder each
    // time, the builder holds only this one line.
    importErrors.AppendLine(_canImportActivity.ModuleType.ToStringValue() + ": " + _canImportActivity.ImportDescription);
    return new LANBEREL.Infrastructure.Interface.DocumentImport.DocumentImportInfo
    {
     IsImportSuccess = false,
     CompanyName = String.Empty,
     Module = null,
     ImportedDocName = GetImportedDocName(importedDocInfo),
     ImportActivity = null,
     ImportDescription = importErrors.ToString()
    };
   }
  }
 }
}
