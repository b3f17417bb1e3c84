/*
 * ContentControl that carries a Boolean IsLoad flag, false by default, for showing a loading
 * state. The static constructor points it to a default style keyed on its own type, and each
 * instance applies the theme through ResourceManagerDesigner.SetTheme when constructed.
 */
using System.Windows;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// Добавление индикатора загрузки ContentControl
    /// </summary>
    /// <remarks>IsLoad = "{Binding Controller.Loading}"</remarks>
    public class LoadableContentControl : System.Windows.Controls.ContentControl
    {
        public bool IsLoad
        {
            get { return (bool)GetValue(IsLoadProperty); }
            set { SetValue(IsLoadProperty, value); }
        }

        public static readonly DependencyProperty IsLoadProperty =
           DependencyProperty.Register(
                                      "IsLoad",
                                      typeof(bool),
                                      typeof(LoadableContentControl),
                                      new FrameworkPropertyMetadata(false)
                                      );

        static LoadableContentControl()
        {
            // Without this override WPF would look up the ContentControl default style instead of
            // a style keyed on LoadableContentControl.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
            typeof(LoadableContentControl),
            new FrameworkPropertyMetadata(typeof(LoadableContentControl))
            );
        }

        public LoadableContentControl()
        {
            LANBEREL.Utility.WPF.ResourceManagerDesigner.SetTheme(this);
        }
    }
}
