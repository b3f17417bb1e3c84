/*
 * Sets a Talmetra error from a tag node onto one FrameworkElement, and clears such errors across a
 * list of elements.
 */
using System.Collections.Generic;
using System.Windows;

namespace LANBEREL.WpfFormEngine.TALMETRA
{
    internal interface IMergeTalmetraErrorToControlService
    {
        void SetTalmetraError(TalmetraTagNode node, FrameworkElement targetElem);
        void ClearTalmetraError(IList<FrameworkElement> controlList);
    }
}
