using System;
using LANBEREL.Utility.IO.Converters;

namespace LANBEREL.WpfFormEngine.VOC.Templates
{
    /// <summary>
    /// Converts the text names of dictionary template values to enum members and back.
    /// </summary>
    public interface IStringToEnumConverter<T> : IConverter<string, T>
        where T : struct, IComparable, IConvertible, IFormattable
    {
    }
}
