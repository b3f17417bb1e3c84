using System.Windows;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Присоединенное свойство IsVisibleMode: элемент, у которого оно установлено, скрывается в
    /// режиме просмотра формы.
    /// </summary>
    public static class VisibilityManager
    {
        public static readonly DependencyProperty IsVisibleModeProperty =
            DependencyProperty.RegisterAttached("IsVisibleMode", typeof(bool), typeof(VisibilityManager), new PropertyMetadata(false));

        public static bool GetIsVisibleMode(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsVisibleModeProperty);
        }

        public static void SetIsVisibleMode(DependencyObject obj, bool value)
        {
            obj.SetValue(IsVisibleModeProperty, value);
        }
    }
}
