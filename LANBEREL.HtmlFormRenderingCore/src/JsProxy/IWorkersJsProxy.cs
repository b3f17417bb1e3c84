/*
 * Lets scripts fetch workers for a given INN, or the workers already selected for the form, as
 * strings.
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    public interface IWorkersJsProxy
    {
        string GetAllWorkers(string inn);

        string GetSelectedWorkers();
    }
}
