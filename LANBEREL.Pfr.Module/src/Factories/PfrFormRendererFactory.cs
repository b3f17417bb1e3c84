/*
 * Builds form renderers as tasks, picking an HTML renderer factory or a WPF renderer factory for
 * each form. The two overloads that take IPfrFormInfo choose HTML when the info object is one of
 * the two HTML schema types. Otherwise they first load XSD schemas from the repository using the
 * form's SchemaResource and pass them to the WPF factory. The overload that takes a name string
 * chooses by the name's last four characters and gives the WPF factory no schemas. All work runs
 * inside Task.Factory.StartNew, so schema loading and renderer construction happen inside the
 * returned task, and their exceptions surface as a faulted task.
 */
using System;
using System.Threading.Tasks;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Data;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.HtmlFormRenderingCore.FormRenderer;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Utility.Collections;
using LANBEREL.WpfFormEngine.Infrastructure.FormRendering;

namespace LANBEREL.Pfr.Module.Factories
{
    internal class PfrFormRendererFactory : IPfrFormRendererFactory
    {
        /// <summary>
        /// Injected by the constructor without null checks, so a missing dependency only fails
        /// inside a renderer task.
        /// </summary>
        private readonly IWpfFormRendererFactory _wpfRendererFactory;
        private readonly IXsdRepository _xsdRepository;
        private readonly IHtmlFormRendererFactory _htmlRendererFactory;

        public PfrFormRendererFactory(IWpfFormRendererFactory wpfRendererFactory, IXsdRepository xsdRepository,
            IHtmlFormRendererFactory htmlRendererFactory)
        {
            _wpfRendererFactory = wpfRendererFactory;
            _xsdRepository = xsdRepository;
            _htmlRendererFactory = htmlRendererFactory;
        }

        /// <summary>
        /// Renders a new form with no existing data. The validation callback reaches only the WPF
        /// renderer; the HTML path ignores it.
        /// </summary>
        public Task<IFormRenderer> CreateRenderer(IPfrFormInfo formInfo, IParamsCatalog<object> formParams,
            EventHandler<ValidationCallbackArgs> validationCallback)
        {
            return Task.Factory.StartNew(() =>
                                         {
                                             IFormRenderer renderer;
                                             // The runtime type of formInfo alone picks the HTML
                                             // path, so any other IPfrFormInfo implementation goes
                                             // through XSD loading.
                                             if (formInfo is ConfigurationSchemasHtmlSchema ||
                                                 formInfo is ConfigurationSchemasHtmlSchemaNonCreate)
                                             {
                                                 renderer =
                                                     _htmlRendererFactory.CreateRenderer(formInfo.NameCreator, formParams,
                                                         formInfo.FormResource, null);
                                             }
                                             else
                                             {
                                                 // Schemas are loaded on every call inside the task
                                                 // and are never cached here.
                                                 var xsdSchemas = _xsdRepository.Load(formInfo.SchemaResource);

                                                 renderer =
                                                     _wpfRendererFactory.CreateRenderer(xsdSchemas, formInfo.NameCreator,
                                                         formInfo.FormResource, formParams, validationCallback);
                                             }

                                             return renderer;
                                         });
        }

        /// <summary>
        /// Same choice as the overload above, but it also forwards the view mode and existing XML
        /// bytes so the renderer can show saved data.
        /// </summary>
        public Task<IFormRenderer> CreateRenderer(IPfrFormInfo formInfo, IParamsCatalog<object> formParams, ViewMode mode,
            byte[] xml,
            EventHandler<ValidationCallbackArgs> validationCallback)
        {
            return Task.Factory.StartNew(() =>
                                         {
                                             IFormRenderer renderer;
                                             if (formInfo is ConfigurationSchemasHtmlSchema ||
                                                 formInfo is ConfigurationSchemasHtmlSchemaNonCreate)
                                             {
                                                 renderer =
                                                     _htmlRendererFactory.CreateRenderer(formInfo.NameCreator, formParams,
                                                         formInfo.FormResource, xml, mode, null);
                                             }
                                             else
                                             {
                                                 var xsdSchemas = _xsdRepository.Load(formInfo.SchemaResource);
                                                 renderer = _wpfRendererFactory.CreateRenderer(xsdSchemas,
                                                     formInfo.NameCreator, formInfo.FormResource, formParams, mode, xml,
                                                     validationCallback);
                                             }

                                             return renderer;
                                         });
        }

        /// <summary>
        /// Used when only a form name is known. HTML forms get a null name creator, and WPF forms
        /// get both null schemas and a null name creator.
        /// </summary>
        public Task<IFormRenderer> CreateRenderer(string formName, IParamsCatalog<object> formParams, ViewMode mode,
            byte[] xml,
            EventHandler<ValidationCallbackArgs> validationCallback = null)
        {
            return Task.Factory.StartNew(() =>
            {
                IFormRenderer renderer;
                // Compares the last four characters case-sensitively. For example, "report.html"
                // and "report.xhtml" both give "html", but "report.HTML" goes to WPF. A name
                // shorter than four characters makes Substring throw, and a null name throws as
                // well, so either one faults the task.
                if (formName.Substring(formName.Length - 4) == "html")
                {
                    renderer =
                    _htmlRendererFactory.CreateRenderer(null, formParams,
                        formName, xml, mode, null);
                }
                else
                {
                    renderer = _wpfRendererFactory.CreateRenderer(null, null,
                        formName, formParams, mode, xml, validationCallback);
                }

                return renderer;
            });
        }
    }
}
