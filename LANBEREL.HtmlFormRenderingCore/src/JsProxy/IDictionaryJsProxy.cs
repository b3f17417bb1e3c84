/*
 * Lets scripts fetch named dictionary data, narrowed by key path, condition and keys filter.
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    public interface IDictionaryJsProxy
    {
        string GetDictionaryData(string dictionaryName, string selectedKeyPath, string condition, string keysFilter);
    }
}
