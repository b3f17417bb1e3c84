// Stand-in replacement for System.Windows.Interactivity (the Blend behaviors and triggers library):
// actions, the work a trigger does when it fires.
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    public abstract class TriggerAction : Animatable, IAttachedObject
    {
        private readonly Type associatedType;
        private DependencyObject associatedObject;

        internal TriggerAction(Type associatedType)
        {
            this.associatedType = associatedType;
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
                throw new InvalidOperationException("The action is already attached to another element.");
            }
            if (dependencyObject != null && !associatedType.IsInstanceOfType(dependencyObject))
            {
                throw new InvalidOperationException(string.Format("{0} can only be attached to {1}.", GetType().Name, associatedType.Name));
            }
            WritePreamble();
            associatedObject = dependencyObject;
            WritePostscript();
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            WritePreamble();
            associatedObject = null;
            WritePostscript();
        }

        internal void CallInvoke(object parameter)
        {
            // The library's CallInvoke invokes only while the action's IsEnabled property is true;
            // this stub has no IsEnabled and always invokes.
            Invoke(parameter);
        }

        protected abstract void Invoke(object parameter);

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

    public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
    {
        protected TriggerAction()
            : base(typeof(T))
        {
        }

        protected new T AssociatedObject
        {
            get { return (T)base.AssociatedObject; }
        }
    }

    /// <summary>
    /// An action that works on a target: TargetObject when set, else the element named TargetName
    /// in the attached element's name scope, else the attached element itself.
    /// </summary>
    public abstract class TargetedTriggerAction : TriggerAction
    {
        public static readonly DependencyProperty TargetObjectProperty = DependencyProperty.Register(
            "TargetObject", typeof(object), typeof(TargetedTriggerAction), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty TargetNameProperty = DependencyProperty.Register(
            "TargetName", typeof(string), typeof(TargetedTriggerAction), new FrameworkPropertyMetadata(null));

        private readonly Type targetType;

        internal TargetedTriggerAction(Type targetType)
            : base(typeof(DependencyObject))
        {
            this.targetType = targetType;
        }

        public object TargetObject
        {
            get { return GetValue(TargetObjectProperty); }
            set { SetValue(TargetObjectProperty, value); }
        }

        public string TargetName
        {
            get { return (string)GetValue(TargetNameProperty); }
            set { SetValue(TargetNameProperty, value); }
        }

        protected object Target
        {
            get
            {
                object target = TargetObject;
                if (target == null && !string.IsNullOrEmpty(TargetName))
                {
                    var element = AssociatedObject as FrameworkElement;
                    target = element == null ? null : element.FindName(TargetName);
                    if (target == null)
                    {
                        // A TargetName that matches no element throws here; the library's Target
                        // gives null for an unresolved name instead of throwing.
                        throw new InvalidOperationException(string.Format("No element named '{0}' was found for {1}.", TargetName, GetType().Name));
                    }
                }
                if (target == null)
                {
                    target = AssociatedObject;
                }
                if (target != null && !targetType.IsInstanceOfType(target))
                {
                    throw new InvalidOperationException(string.Format("The target of {0} must be {1}.", GetType().Name, targetType.Name));
                }
                return target;
            }
        }
    }

    public abstract class TargetedTriggerAction<T> : TargetedTriggerAction where T : class
    {
        protected TargetedTriggerAction()
            : base(typeof(T))
        {
        }

        protected new T Target
        {
            get { return (T)base.Target; }
        }
    }
}
