using System.Collections.Generic;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.Utility.Collections;

namespace LANBEREL.HtmlFormRenderingCore.FormRenderer
{
    /// <summary>
    /// Builds renderers for HTML forms that come from embedded resources.
    /// </summary>
    public interface IHtmlFormRendererFactory
    {
        IFormRenderer CreateRenderer(
            IFormNameCreator formNameCreator,
            IParamsCatalog<object> formParams,
            string htmlFileName,
            IEnumerable<IExternalAction> externalActions = null
            );

        /// <summary>
        /// Use this overload to open a document in a chosen mode. The other overload always uses
        /// CreateNew with no document.
        /// </summary>
        IFormRenderer CreateRenderer(
            IFormNameCreator formNameCreator,
            IParamsCatalog<object> formParams,
            string htmlFileName,
            byte[] xml,
            ViewMode mode, 
            IEnumerable<IExternalAction> externalActions = null);
    }
}
