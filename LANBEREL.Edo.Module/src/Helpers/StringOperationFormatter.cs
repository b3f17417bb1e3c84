using System;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Format provider for composing names from parts: a missing part gives an empty string and
    /// the parts are written trimmed.
    /// </summary>
    public class StringOperationFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null)
                return string.Empty;
            var formattable = arg as IFormattable;
            var text = formattable != null ? formattable.ToString(format, null) : arg.ToString();
            return text.Trim();
        }
    }
}
