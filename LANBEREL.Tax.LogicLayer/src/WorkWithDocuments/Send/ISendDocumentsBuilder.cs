/*
 * Fluent contract for preparing documents for sending. Each removal, attachment, answer and sign
 * step returns ISendDocumentsBuilder for chaining. UpdateStatistic instead returns an
 * ISendDocumentsAction, so it ends the chain.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Repository.Activities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send
{
    public interface ISendDocumentsBuilder
    {
        ISendDocumentsBuilder RemoveFormsAreNotSent();

        /// <summary>
        /// Several steps take a Func&lt;string, bool&gt; confirmation callback that receives a
        /// message string and returns a yes or no answer.
        /// </summary>
        ISendDocumentsBuilder RemoveEmptyAttachments(Func<string, bool> showConfirmFunc);

        ISendDocumentsBuilder RemoveNotDirty();

        ISendDocumentsBuilder RemoveNotValid(
            Func<string, bool> showConfirmFunc, IConnection connection);

        ISendDocumentsBuilder AddRequiredAttachments(Func<string, bool> showConfirmFunc);

        ISendDocumentsBuilder SetAnswer();
         
        /// <summary>
        /// The sign activity is built per call from the document set through a function, while the
        /// other three activities are passed in ready-made.
        /// </summary>
        ISendDocumentsBuilder SignAndCrypt(Func<IEnumerable<IDocumentWithSign>, IActivity> getSignActivityFunc, IActivity updateServerParamsActivity,
            IActivity checkExistPaidPackagesActivity, IActivity cryptActivity, IConnection connection);

        ISendDocumentsAction UpdateStatistic(IConnection connection);
    }
}
