// Replacement for Unity 2 (Microsoft.Practices.Unity), which no registry here serves: injection
// members and parameter values, handed on to those of the served Unity 5.11.10.
using System.Linq;
using Inner = global::Unity;

namespace Microsoft.Practices.Unity
{
    public abstract class InjectionMember
    {
        internal abstract Inner.Injection.InjectionMember ToUnity();
    }

    /// <summary>
    /// Picks the constructor whose parameters fit the given values: a <see cref="System.Type"/>
    /// or a <see cref="ResolvedParameter{TParameter}"/> is resolved from the container, any other
    /// value is passed as it is; no values picks the parameterless constructor.
    /// </summary>
    public class InjectionConstructor : InjectionMember
    {
        private readonly object[] _parameterValues;

        public InjectionConstructor(params object[] parameterValues)
        {
            _parameterValues = parameterValues ?? new object[0];
        }

        internal override Inner.Injection.InjectionMember ToUnity()
        {
            var values = _parameterValues
                .Select(v => v is InjectionParameterValue ? ((InjectionParameterValue)v).ToUnity() : v)
                .ToArray();
            return new Inner.Injection.InjectionConstructor(values);
        }
    }

    public abstract class InjectionParameterValue
    {
        internal abstract object ToUnity();
    }

    /// <summary>
    /// A parameter resolved from the container by its type.
    /// </summary>
    public class ResolvedParameter<TParameter> : InjectionParameterValue
    {
        internal override object ToUnity()
        {
            return new Inner.Injection.ResolvedParameter<TParameter>();
        }
    }
}
