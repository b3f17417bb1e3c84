using System;
using System.Reflection;

namespace LANBEREL.Utility.Weak
{
    /// <summary>
    /// Holds a delegate without keeping its target object alive. Target gives the delegate while
    /// the target object lives, and null after it has been collected.
    /// </summary>
    public class WeakDelegateReference
    {
        private readonly Delegate _staticDelegate;
        private readonly WeakReference _target;
        private readonly MethodInfo _method;
        private readonly Type _delegateType;

        public WeakDelegateReference(Delegate @delegate)
        {
            if (@delegate == null)
                throw new ArgumentNullException("delegate");
            if (@delegate.Target == null)
            {
                _staticDelegate = @delegate;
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
                if (_staticDelegate != null)
                    return _staticDelegate;
                var target = _target.Target;
                return target == null ? null : Delegate.CreateDelegate(_delegateType, target, _method);
            }
        }
    }
}
