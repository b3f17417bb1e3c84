using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public interface IXsdInfoFabric
    {
        /// <summary>
        /// Для установки xs атрибутов
        /// </summary>
        /// <param name="xaml">XElement, из которого нужно получить Xsd атрибуты</param>
        IRegXsdInfo RegXsdInfo(XElement xaml);
        /// <summary>
        /// Для получения xs атрибутов
        /// </summary>
        /// <param name="xaml">XElement, из которого нужно получить Xsd атрибуты</param>
        IGetXsdInfo GetXsdInfo(XElement xaml);
        /// <summary>
        /// Для получения xs атрибутов
        /// </summary>
        /// <param name="textInfo"> атрибуты</param>
        IGetXsdInfo GetXsdInfo(string textInfo);
    }
}
