using System;

namespace LANBEREL.Utility.Reflection
{
    /// <summary>
    /// Uri of an image shown for an enum member in a control of the given type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class UriKeyAttribute : Attribute
    {
        public UriKeyAttribute(string uri, Type controlType)
        {
            Uri = uri;
            ControlType = controlType;
        }

        public string Uri { get; private set; }

        public Type ControlType { get; private set; }
    }
}
