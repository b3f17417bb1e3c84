/*
 * A multi-level group that also returns its content as a reference type T.
 */
using System.Windows;

namespace LANBEREL.WpfFormEngine.VOC.Templates
{
    public interface IMultiLevelWithContent<T> : IMultiLevelDictionary where T : class
    {
        T GetContent();
    }
}
