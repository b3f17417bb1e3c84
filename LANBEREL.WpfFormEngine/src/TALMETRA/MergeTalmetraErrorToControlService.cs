/*
 * Sets and clears the TALMETRA error attached properties on WPF controls. Clearing resets the text
 * to empty and the flag to false on each listed control. Setting copies the description from the
 * node's error and sets the flag to true.
 */
using System.Collections.Generic;
using System.Windows;
using LANBEREL.WPF.AttachedProperties;

namespace LANBEREL.WpfFormEngine.TALMETRA
{
    class MergeTalmetraErrorToControlService : IMergeTalmetraErrorToControlService
    {
        public void ClearTalmetraError(IList<FrameworkElement> controlList)
        {
            foreach (var control in controlList)
            {
                control.SetValue(TalmetraErrorProperties.TextTalmetraErrorProperty, string.Empty);
                control.SetValue(TalmetraErrorProperties.HasTalmetraErrorProperty, false);
            }
        }

        public void SetTalmetraError(TalmetraTagNode node, FrameworkElement targetElem)
        {
            // The node must have a non-null Error.
            string description = node.Error.Description;
            targetElem.SetValue(TalmetraErrorProperties.TextTalmetraErrorProperty, description);
            targetElem.SetValue(TalmetraErrorProperties.HasTalmetraErrorProperty, true);
        }
    }
}
