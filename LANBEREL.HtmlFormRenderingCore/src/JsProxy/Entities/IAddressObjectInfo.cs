/*
 * Common display contract for address entries; each entry type decides what text Caption returns.
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy.Entities
{
    public interface IAddressObjectInfo
    {
        string Caption { get; }
    }
}
