/*
 * Creates HTML form renderers that share one view factory, proxy factory, name-params factory and
 * resource service. It also makes sure CEF is set up before the first renderer is built. Setting
 * up CEF registers the "resources" scheme with the injected handler factory, so pages can load
 * embedded resources through resource URLs. The two CreateRenderer overloads differ only in the
 * document content and mode they pass on.
 */
using System;
using System.Collections.Generic;
using CefSharp;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.HtmlFormRenderingCore.Views;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Services;

namespace LANBEREL.HtmlFormRenderingCore.FormRenderer
{
    internal sealed class HtmlFormRendererFactory : IHtmlFormRendererFactory
    {
        private readonly IViewFactory _viewFactory;
        private readonly ISchemeHandlerFactory _cefSchemeHandlerFactory;
        private readonly IJsProxyFactory _jsProxyFactory;
        private readonly IFormNameParamsFactory _formNameParamsFactory;
        private readonly IResourceService _resourceService;

        /// <summary>
        /// Becomes true only after CEF initializes and the scheme is registered. The flag belongs
        /// to this factory instance.
        /// </summary>
        private bool _isCefInited = false;

        public HtmlFormRendererFactory(IViewFactory viewFactory,
            ISchemeHandlerFactory cefSchemeHandlerFactory,
            IJsProxyFactory jsProxyFactory,
            IFormNameParamsFactory formNameParamsFactory,
            IResourceService resourceService
            )
        {
            _viewFactory = viewFactory;
            _cefSchemeHandlerFactory = cefSchemeHandlerFactory;
            _jsProxyFactory = jsProxyFactory;
            _formNameParamsFactory = formNameParamsFactory;
            _resourceService = resourceService;
        }

        /// <summary>
        /// Creates a form with no opened document in CreateNew mode.
        /// </summary>
        public IFormRenderer CreateRenderer(
            IFormNameCreator formNameCreator,
            IParamsCatalog<object> formParams,
            string htmlFileName,
            IEnumerable<IExternalAction> externalActions = null
            )
        {
            // Must come before the renderer is constructed, because the renderer's constructor
            // creates the browser view and loads the page.
            InitCefIfNeed();
            
            return new HtmlFormRenderer(
                _viewFactory,
                formNameCreator,
                formParams,
                _jsProxyFactory,
                _formNameParamsFactory,
                htmlFileName,
                null,
                ViewMode.CreateNew,
                externalActions,
                _resourceService);
        }

        public IFormRenderer CreateRenderer(
            IFormNameCreator formNameCreator,
            IParamsCatalog<object> formParams,
            string htmlFileName,
            byte[] openedXmlContent,
            ViewMode viewMode,
            IEnumerable<IExternalAction> externalActions = null)
        {
            // openedXmlContent and viewMode pass through unchanged. A null or empty array yields a
            // renderer whose IsNotEmpty is false.
            InitCefIfNeed();
            
            return new HtmlFormRenderer(
                _viewFactory,
                formNameCreator,
                formParams,
                _jsProxyFactory,
                _formNameParamsFactory,
                htmlFileName,
                openedXmlContent,
                viewMode,
                externalActions,
                _resourceService);
        }

        /// <summary>
        /// On the first successful call, initializes CEF with default Settings and registers the
        /// scheme. If Initialize returns false, an exception is thrown and the flag stays false, so
        /// the next call tries again.
        /// </summary>
        private void InitCefIfNeed()
        {
            if (!_isCefInited)
            {
                if (CEF.Initialize(new Settings()))
                {
                    CEF.RegisterScheme("resources", _cefSchemeHandlerFactory);
                    _isCefInited = true;
                }
                else
                {
                    throw new Exception("CEF не прошла инициализацию");
                }
            }
        }
    }
}
