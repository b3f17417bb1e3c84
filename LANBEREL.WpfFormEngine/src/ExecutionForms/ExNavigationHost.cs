/*
 * Hosts navigation links in a templated grid and turns any hyperlink click inside it into one
 * bubbling ClickReference event raised from this control. Callers add link rows through
 * AddGroupLinks once the template has been applied.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using LANBEREL.Utility.WPF;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    public class ExNavigationHost : Control
    {
        /// <summary>
        /// Assigned only in OnApplyTemplate, so it stays null until the template is applied, or if
        /// the template has no Grid named PART_Host.
        /// </summary>
        Grid _LinkArea;
        private Button PART_CloseButton;

        #region Event
        public static readonly RoutedEvent ClickReferenceEvent =
        EventManager.RegisterRoutedEvent("ClickReference", RoutingStrategy.Bubble,
                            typeof(RoutedEventHandler), typeof(ExNavigationHost));

        public event RoutedEventHandler ClickReference
        {
            add { AddHandler(ClickReferenceEvent, value); }
            remove { RemoveHandler(ClickReferenceEvent, value); }
        }

        #endregion
  
        static ExNavigationHost()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ExNavigationHost), new FrameworkPropertyMetadata(typeof(ExNavigationHost)));
       
        }

        public ExNavigationHost()
        {
            ResourceManagerDesigner.SetTheme(this);
            // Handling at the control level catches Hyperlink clicks that bubble up from any
            // descendant. The original event is not marked handled, so it keeps bubbling as well.
            this.AddHandler(Hyperlink.ClickEvent, new RoutedEventHandler(ExNavigationHost_RaseClick));
        }

        private void ExNavigationHost_RaseClick(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs routeEvent = new RoutedEventArgs(ClickReferenceEvent, this);
            RaiseEvent(routeEvent);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _LinkArea = this.GetTemplateChild("PART_Host") as Grid;
        }

        public void AddGroupLinks(UIElement child)
        {
            ControlHelper.AddRowToGrid(this._LinkArea, child);
        }

    }
}
