/*
 * Creates browser views; each HtmlFormRenderer calls it once in its constructor and then owns the
 * view.
 */
namespace LANBEREL.HtmlFormRenderingCore.Views
{
    public interface IViewFactory
    {
        IWebBrowserView CreateWebBrowserView();
    }
}
