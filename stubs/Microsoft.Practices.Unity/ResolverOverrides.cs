// Replacement for Unity 2 (Microsoft.Practices.Unity), which no registry here serves: values
// that replace what the container would inject during one resolve, handed on to the served
// Unity 5.11.10.
using Inner = global::Unity;

namespace Microsoft.Practices.Unity
{
    public abstract class ResolverOverride
    {
        internal abstract Inner.Resolution.ResolverOverride ToUnity();
    }

    /// <summary>
    /// Passes <c>value</c> to the constructor parameter named <c>parameterName</c>.
    /// </summary>
    public class ParameterOverride : ResolverOverride
    {
        private readonly string _parameterName;
        private readonly object _parameterValue;

        public ParameterOverride(string parameterName, object parameterValue)
        {
            _parameterName = parameterName;
            _parameterValue = parameterValue;
        }

        internal override Inner.Resolution.ResolverOverride ToUnity()
        {
            return new Inner.Resolution.ParameterOverride(_parameterName, _parameterValue);
        }
    }
}
