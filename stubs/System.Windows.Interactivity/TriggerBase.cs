// Stand-in replacement for System.Windows.Interactivity (the Blend behaviors and triggers library):
// triggers, which invoke their actions when something happens on the element they are attached to.
using System.Reflection;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// A trigger attaches to one element and passes it on to its actions, then runs every action
    /// when invoked unless a PreviewInvoke handler cancels. The event-based triggers pick their
    /// source when attached, or again when SourceObject, SourceName or EventName changes, dropping
    /// the old handler first. They bind their handler to the named event by reflection, and wait
    /// for the element's Loaded event when a SourceName can't be found yet.
    /// </summary>
    [ContentProperty("Actions")]
    public abstract class TriggerBase : Animatable, IAttachedObject
    {
        private static readonly DependencyPropertyKey ActionsPropertyKey = DependencyProperty.RegisterReadOnly(
            "Actions", typeof(TriggerActionCollection), typeof(TriggerBase), new FrameworkPropertyMetadata());

        public static readonly DependencyProperty ActionsProperty = ActionsPropertyKey.DependencyProperty;

        private DependencyObject associatedObject;

        internal TriggerBase()
        {
            // Held as a property value so the actions share the trigger's inheritance context
            // (bindings in actions resolve against the element's DataContext).
            SetValue(ActionsPropertyKey, new TriggerActionCollection());
        }

        public event EventHandler<PreviewInvokeEventArgs> PreviewInvoke;

        public TriggerActionCollection Actions
        {
            get { return (TriggerActionCollection)GetValue(ActionsProperty); }
        }

        protected DependencyObject AssociatedObject
        {
            get
            {
                ReadPreamble();
                return associatedObject;
            }
        }

        DependencyObject IAttachedObject.AssociatedObject
        {
            get { return AssociatedObject; }
        }

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == AssociatedObject)
            {
                return;
            }
            if (AssociatedObject != null)
            {
                throw new InvalidOperationException("The trigger is already attached to another element.");
            }
            WritePreamble();
            associatedObject = dependencyObject;
            WritePostscript();
            Actions.Attach(dependencyObject);
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            WritePreamble();
            associatedObject = null;
            WritePostscript();
            Actions.Detach();
        }

        /// <summary>
        /// Invokes every action with the parameter, unless a PreviewInvoke handler cancels.
        /// </summary>
        protected void InvokeActions(object parameter)
        {
            var handler = PreviewInvoke;
            if (handler != null)
            {
                var args = new PreviewInvokeEventArgs();
                handler(this, args);
                if (args.Cancelling)
                {
                    return;
                }
            }
            foreach (TriggerAction action in Actions)
            {
                action.CallInvoke(parameter);
            }
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }

    /// <summary>
    /// Fires on an event of its source: SourceObject when set, else the element named SourceName
    /// in the attached element's name scope (looked up once that element has loaded), else the
    /// attached element. The event name comes from GetEventName.
    /// </summary>
    public abstract class EventTriggerBase : TriggerBase
    {
        public static readonly DependencyProperty SourceObjectProperty = DependencyProperty.Register(
            "SourceObject", typeof(object), typeof(EventTriggerBase), new FrameworkPropertyMetadata(null, OnSourceChanged));

        public static readonly DependencyProperty SourceNameProperty = DependencyProperty.Register(
            "SourceName", typeof(string), typeof(EventTriggerBase), new FrameworkPropertyMetadata(null, OnSourceChanged));

        private static readonly MethodInfo OnEventImplMethod = typeof(EventTriggerBase).GetMethod(
            "OnEventImpl", BindingFlags.Instance | BindingFlags.NonPublic);

        private object source;
        private EventInfo sourceEvent;
        private Delegate sourceHandler;
        private FrameworkElement waitingForLoad;

        protected EventTriggerBase()
        {
        }

        public object SourceObject
        {
            get { return GetValue(SourceObjectProperty); }
            set { SetValue(SourceObjectProperty, value); }
        }

        public string SourceName
        {
            get { return (string)GetValue(SourceNameProperty); }
            set { SetValue(SourceNameProperty, value); }
        }

        /// <summary>
        /// The object whose event is listened to, or null while there is none.
        /// </summary>
        public object Source
        {
            get { return source; }
        }

        protected abstract string GetEventName();

        protected virtual void OnEvent(EventArgs eventArgs)
        {
            InvokeActions(eventArgs);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            Subscribe();
        }

        protected override void OnDetaching()
        {
            Unsubscribe();
            base.OnDetaching();
        }

        internal void Resubscribe()
        {
            Unsubscribe();
            Subscribe();
        }

        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((EventTriggerBase)d).Resubscribe();
        }

        private void Subscribe()
        {
            if (AssociatedObject == null)
            {
                return;
            }
            object newSource = SourceObject;
            if (newSource == null && !string.IsNullOrEmpty(SourceName))
            {
                var element = AssociatedObject as FrameworkElement;
                newSource = element == null ? null : element.FindName(SourceName);
                if (newSource == null)
                {
                    if (element != null && !element.IsLoaded)
                    {
                        waitingForLoad = element;
                        element.Loaded += OnAssociatedObjectLoaded;
                    }
                    return;
                }
            }
            if (newSource == null)
            {
                newSource = AssociatedObject;
            }

            string eventName = GetEventName();
            if (string.IsNullOrEmpty(eventName))
            {
                return;
            }
            EventInfo eventInfo = newSource.GetType().GetEvent(eventName);
            if (eventInfo == null)
            {
                throw new ArgumentException(string.Format("{0} has no event named '{1}'.", newSource.GetType().Name, eventName));
            }
            Delegate handler;
            try
            {
                handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, OnEventImplMethod);
            }
            catch (ArgumentException)
            {
                throw new ArgumentException(string.Format("The event '{0}' does not have an (object, EventArgs) handler signature.", eventName));
            }
            eventInfo.AddEventHandler(newSource, handler);
            source = newSource;
            sourceEvent = eventInfo;
            sourceHandler = handler;
        }

        private void Unsubscribe()
        {
            if (waitingForLoad != null)
            {
                waitingForLoad.Loaded -= OnAssociatedObjectLoaded;
                waitingForLoad = null;
            }
            if (source != null)
            {
                sourceEvent.RemoveEventHandler(source, sourceHandler);
                source = null;
                sourceEvent = null;
                sourceHandler = null;
            }
        }

        private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            Resubscribe();
        }

        private void OnEventImpl(object sender, EventArgs eventArgs)
        {
            OnEvent(eventArgs);
        }
    }

    /// <summary>
    /// Fires on the event named by EventName ("Loaded" when not set).
    /// </summary>
    public class EventTrigger : EventTriggerBase
    {
        public static readonly DependencyProperty EventNameProperty = DependencyProperty.Register(
            "EventName", typeof(string), typeof(EventTrigger), new FrameworkPropertyMetadata("Loaded", OnEventNameChanged));

        public EventTrigger()
        {
        }

        public EventTrigger(string eventName)
        {
            EventName = eventName;
        }

        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        protected override string GetEventName()
        {
            return EventName;
        }

        private static void OnEventNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((EventTrigger)d).Resubscribe();
        }
    }
}
