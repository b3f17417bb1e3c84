using System;

namespace LANBEREL.Utility.Reflection.Attributes
{
    /// <summary>
    /// Versions from which a feature (an enum member) is available.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class FeatureEnabledFromAttribute : Attribute
    {
        public FeatureEnabledFromAttribute(params string[] versions)
        {
            Versions = versions;
        }

        public string[] Versions { get; private set; }
    }
}
