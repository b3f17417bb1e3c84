using System.Windows;

namespace LANBEREL.WPF.AttachedProperties
{
    /// <summary>
    /// The check error shown on a form control: its text and whether there is one, set by the
    /// form engine on each control the check result points at, and read by the control templates.
    /// </summary>
    public static class TalmetraErrorProperties
    {
        public static readonly DependencyProperty TextTalmetraErrorProperty =
            DependencyProperty.RegisterAttached("TextTalmetraError", typeof(string), typeof(TalmetraErrorProperties), new FrameworkPropertyMetadata(string.Empty));

        public static readonly DependencyProperty HasTalmetraErrorProperty =
            DependencyProperty.RegisterAttached("HasTalmetraError", typeof(bool), typeof(TalmetraErrorProperties), new FrameworkPropertyMetadata(false));
    }
}
