using System;

namespace LANBEREL.CameralCheckModel.Attributes
{
    /// <summary>
    /// Name under which a declaration class or property is read by the control-ratio scripts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class InCameralCheckNameAttribute : Attribute
    {
        public InCameralCheckNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
