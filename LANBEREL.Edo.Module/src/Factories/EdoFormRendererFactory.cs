using System.Collections.Generic;
using System.Threading.Tasks;
using LANBEREL.Edo.FormInfrastructure.Entities;
using LANBEREL.Edo.FormInfrastructure.Forms.Configuration;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Data;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.HtmlFormRenderingCore.FormRenderer;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.Utility.Collections;
using LANBEREL.WpfFormEngine.Infrastructure.FormRendering;
using System;

namespace LANBEREL.Edo.Module.Factories
{
    internal class EdoFormRendererFactory : IEdoFormRendererFactory
    {
        private readonly IWpfFormRendererFactory _wpfRendererFactory;
        private readonly IXsdRepository _xsdRepository;
        private readonly IHtmlFormRendererFactory _htmlRendererFactory;

        public EdoFormRendererFactory(IWpfFormRendererFactory wpfRendererFactory, IXsdRepository xsdRepository, IHtmlFormRendererFactory htmlRendererFactory)
        {
            _wpfRendererFactory = wpfRendererFactory;
            _xsdRepository = xsdRepository;
            _htmlRendererFactory = htmlRendererFactory;
        }

        /// <summary>
        /// Создает параметры рендеринга на основе информации о форме.
        /// </summary>
        /// <param name="formInfo"> Информация о форме. </param>
        /// <param name="formParams"> <see cref="IParamsCatalog{object}">Каталог</see> редаметров рендеринга. </param>
        /// <param name="validationCallback"/>
        /// <returns> Инициализированные параметры рендеринга. </returns>
        public Task<IFormRenderer> CreateRenderer(IFormInfo formInfo, IParamsCatalog<object> formParams, EventHandler<ValidationCallbackArgs> validationCallback)
        {
            // Work runs on a thread-pool task, so schema loading and renderer construction happen
            // off the calling thread and errors surface only when the task is awaited.
            return Task.Factory.StartNew(() =>
            {
                IFormRenderer result;
                // The HTML branch needs only the form resource; any other form type loads its XSD
                // schemas first and goes to the WPF renderer, which also takes the validation
                // callback.
                if(formInfo is SchemasHtmlSchema)
                    result = _htmlRendererFactory.CreateRenderer(formInfo.NameCreator, formParams, formInfo.FormResource);
                else
                {
                    IEnumerable<LANBEREL.FormInfrastructure.IXsdSchema> xsd = _xsdRepository.Load(formInfo.SchemaResource);
                    result = _wpfRendererFactory.CreateRenderer(xsd, formInfo.NameCreator, formInfo.FormResource, formParams, validationCallback);

                }
                return result;
            });
        }

        /// <summary>
        /// Создает параметры рендеринга на основе информации о форме.
        /// </summary>
        /// <param name="formInfo"> Информация о форме. </param>
        /// <param name="formParams"> <see cref="IParamsCatalog{object}">Каталог</see> редаметров рендеринга. </param>
        /// <param name="mode"/>
        /// <param name="xml">XML-документ</param>
        /// <param name="validationCallback"/>
        /// <returns> Инициализированные параметры рендеринга. </returns>
        public Task<IFormRenderer> CreateRenderer(IFormInfo formInfo, IParamsCatalog<object> formParams,
            ViewMode mode, byte[] xml, EventHandler<ValidationCallbackArgs> validationCallback)
        {
            return Task.Factory.StartNew(() =>
            {
                IFormRenderer result;
                // The HTML renderer gets the document bytes and view mode but not the validation
                // callback, so validation events are raised only for schema-based forms.
                if(formInfo is SchemasHtmlSchema)
                    result = _htmlRendererFactory.CreateRenderer(formInfo.NameCreator, formParams, formInfo.FormResource, xml, mode);
                else
                {
                    IEnumerable<LANBEREL.FormInfrastructure.IXsdSchema> xsd = _xsdRepository.Load(formInfo.SchemaResource);
                    result = _wpfRendererFactory.CreateRenderer(xsd, formInfo.NameCreator, formInfo.FormResource, formParams, mode, xml, validationCallback);
                }
                return result;
            });
        }

        /// <summary>
        /// Создает параметры рендеринга на основе информации о форме.
        /// </summary>
        /// <param name="formName">Имя файла формы</param>
        /// <param name="formParams"> <see cref="IParamsCatalog{object}">Каталог</see> редаметров рендеринга. </param>
        /// <param name="mode"/>
        /// <param name="xml">XML-документ</param>
        /// <param name="validationCallback"/>
        /// <returns> Инициализированные параметры рендеринга. </returns>
        public Task<IFormRenderer> CreateRenderer(string formName, IParamsCatalog<object> formParams,
            ViewMode mode, byte[] xml, EventHandler<ValidationCallbackArgs> validationCallback = null)
        {
            // Always builds an HTML renderer with no name creator and ignores validationCallback,
            // even when a caller passes one.
            return Task.Factory.StartNew(() => _htmlRendererFactory.CreateRenderer(null, formParams, formName, xml, mode, null));
        }
    }
}
