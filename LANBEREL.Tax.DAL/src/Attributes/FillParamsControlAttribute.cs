using System;

namespace LANBEREL.Tax.DAL.Attributes
{
    /// <summary>
    /// Names (by full type name) the control in which the user fills the parameters of an
    /// attachment of this type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class FillParamsControlAttribute : Attribute
    {
        public FillParamsControlAttribute(string controlTypeName)
        {
            ControlTypeName = controlTypeName;
        }

        public string ControlTypeName { get; private set; }
    }
}
