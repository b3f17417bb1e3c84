// Stand-in replacement for System.Windows.Interactivity (the Blend behaviors and triggers library):
// the attached Triggers and Behaviors collections of an element.
namespace System.Windows.Interactivity
{
    /// <summary>
    /// Interaction.Triggers and Interaction.Behaviors: read-only attached collections, created on
    /// first read and attached to their element. XAML fills them through GetTriggers and
    /// GetBehaviors; the stores are registered under other names so the XAML reader does not
    /// look for setters.
    /// </summary>
    public static class Interaction
    {
        private static readonly DependencyProperty TriggersStoreProperty = DependencyProperty.RegisterAttached(
            "TriggersStore", typeof(TriggerCollection), typeof(Interaction), new FrameworkPropertyMetadata(null, OnCollectionChanged));

        private static readonly DependencyProperty BehaviorsStoreProperty = DependencyProperty.RegisterAttached(
            "BehaviorsStore", typeof(BehaviorCollection), typeof(Interaction), new FrameworkPropertyMetadata(null, OnCollectionChanged));

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersStoreProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection();
                obj.SetValue(TriggersStoreProperty, triggers);
            }
            return triggers;
        }

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsStoreProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection();
                obj.SetValue(BehaviorsStoreProperty, behaviors);
            }
            return behaviors;
        }

        private static void OnCollectionChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var oldCollection = e.OldValue as IAttachedObject;
            if (oldCollection != null && oldCollection.AssociatedObject != null)
            {
                oldCollection.Detach();
            }
            var newCollection = e.NewValue as IAttachedObject;
            if (newCollection != null)
            {
                newCollection.Attach(obj);
            }
        }
    }
}
