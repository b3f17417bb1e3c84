/*
 * Base for declaration checks written in code. A subclass's Execute checks the document, possibly
 * against related documents. It reports each check number through the helpers here, and each
 * helper appends one result with the matching status to the collection the caller passes in.
 */
using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.ControlChecks;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks
{
    /// <summary>
    /// Базовый класс проверок контрольных соотношений, написанных в коде
    /// </summary>
    public abstract class BaseDeclarationCheck : IDeclarationCheck
    {
        public abstract IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments);

        /// <summary>
        /// The helpers only add and never replace, so calling two of them for one check number
        /// leaves two results.
        /// </summary>
        protected static void AddSuccessResult(ICollection<ICameralCheckResult> results, string checkNumber, string description)
        {
            results.Add(new CameralCheckResult(checkNumber, ControlCheckStatus.Success, description));
        }

        protected static void AddErrorResult(ICollection<ICameralCheckResult> results, string checkNumber, string description)
        {
            results.Add(new CameralCheckResult(checkNumber, ControlCheckStatus.Error, description));
        }

        protected static void AddWarningResult(ICollection<ICameralCheckResult> results, string checkNumber, string description)
        {
            results.Add(new CameralCheckResult(checkNumber, ControlCheckStatus.Warning, description));
        }

        protected static void AddNotExecuteResult(ICollection<ICameralCheckResult> results, string checkNumber)
        {
            // A check that was not performed gets an empty description rather than null.
            results.Add(new CameralCheckResult(checkNumber, ControlCheckStatus.NotPerformed, string.Empty));
        }
    }
}
