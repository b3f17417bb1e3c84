/*
 * A strategy over a BaseTabControl: it clears Talmetra errors from the form, and it links a list
 * of errors, returning them paired with NavigateToTalmetraErrorDelegate values.
 */
using System.Collections.Generic;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCheck;

namespace LANBEREL.WpfFormEngine.TALMETRA
{
    internal interface ITalmetraRepresentationStrategy
    {
        void CleanTalmetraErrorsOnForm(BaseTabControl baseTabControl);
        IEnumerable<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>> LinkTalmetraErrorsOnForm(IList<ITalmetraError> talmetraErrors, BaseTabControl baseTabControl);
    }
}
