// Replacement for Prism 4 (Microsoft.Practices.Prism.Events), which no registry here serves: a
// delegate held strongly, or weakly so that a subscription does not keep its subscriber alive.
using System;
using System.Reflection;

namespace Microsoft.Practices.Prism.Events
{
    public interface IDelegateReference
    {
        /// <summary>
        /// The delegate, or null once the target of a weakly held one is collected.
        /// </summary>
        Delegate Target { get; }
    }

    public class DelegateReference : IDelegateReference
    {
        private readonly Delegate _delegate;
        private readonly WeakReference _target;
        private readonly MethodInfo _method;
        private readonly Type _delegateType;

        public DelegateReference(Delegate @delegate, bool keepReferenceAlive)
        {
            // A static method has no target to hold weakly.
            if (keepReferenceAlive || @delegate.Target == null)
            {
                _delegate = @delegate;
            }
            else
            {
                _target = new WeakReference(@delegate.Target);
                _method = @delegate.Method;
                _delegateType = @delegate.GetType();
            }
        }

        public Delegate Target
        {
            get
            {
                if (_delegate != null)
                {
                    return _delegate;
                }

                var target = _target.Target;
                return target == null ? null : Delegate.CreateDelegate(_delegateType, target, _method);
            }
        }
    }
}
