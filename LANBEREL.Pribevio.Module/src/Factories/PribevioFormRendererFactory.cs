using LANBEREL.Pribevio.Module.Factories.FormRendering;
using LANBEREL.FormInfrastructure;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using System;
using System.Threading.Tasks;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Utility.Collections;
using LANBEREL.WpfFormEngine.Infrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Data;
using LANBEREL.HtmlFormRenderingCore.FormRenderer;
using LANBEREL.FormInfrastructure.Interfaces;

namespace LANBEREL.Pribevio.Module.Factories
{
    /// <summary>
    /// Обеспечивает функциональность по созданию обработчиков форм для ФСС.
    /// </summary>
    internal class PribevioFormRendererFactory : IPribevioFormRendererFactory
    {
        /// <summary>
        /// Ссылка на служебный объект для создания обработчиков форм для WPF.
        /// </summary>
        private readonly IWpfFormRendererFactory _wpfRendererFactory;
        /// <summary>
        /// Ссылка на объект для загрузки схемы расширения данных формы.
        /// </summary>
        private readonly IXsdRepository _xsdRepository;
        /// <summary>
        /// Металогический интерфейс для создания обработчиков форм для HTML.
        /// </summary>
        private readonly IHtmlFormRendererFactory _htmlRendererFactory;
        /// <summary>
        /// Создает экземпляр объекта которые обеспечивает функциональность по созданию обработчиков форм для Фсс.
        /// </summary>
        /// <param name="wpfRendererFactory">Служебный объект для создания обработчиков форм для WPF.</param>
        /// <param name="xsdRepository">Служебный объект для загрузки схемы расширения данных формы.</param>
        /// <param name="htmlRendererFactory">Металогический интерфейс для создания обработчиков форм для HTML.</param>
        public PribevioFormRendererFactory(IWpfFormRendererFactory wpfRendererFactory, IXsdRepository xsdRepository, IHtmlFormRendererFactory htmlRendererFactory)
        {
            _wpfRendererFactory = wpfRendererFactory;
            _xsdRepository = xsdRepository;
            _htmlRendererFactory = htmlRendererFactory;
        }
        /// <summary>
        /// Создает обработчик формы для заданных параметров.
        /// </summary>
        /// <param name="formInfo">Информация о форме.</param>
        /// <param name="formParams">Параметры для формы.</param>
        /// <returns>Обработчик формы.</returns>
        public Task<IFormRenderer> CreateRenderer(IPribevioFormInfo formInfo, IParamsCatalog<object> formParams, EventHandler<ValidationCallbackArgs> validationCallback)
        {
            // Renderer creation, including schema loading, runs on a thread-pool task. Any
            // exception surfaces through the returned task, not from this call.
            return Task<IFormRenderer>.Factory.StartNew(
                () =>
                {
                    IFormRenderer renderer;
                    // Both HTML schema kinds are built by the HTML factory from the form resource
                    // alone. Every other form info needs its XSD schemas loaded first, and only
                    // that path receives validationCallback.
                    if (formInfo is HtmlSchema || formInfo is HtmlSchemaNonCreate)
                        renderer = _htmlRendererFactory.CreateRenderer(formInfo.NameCreator, formParams, formInfo.FormResource);
                    else
                    {
                        // Schemas are loaded inside the task on every call, so each renderer gets
                        // its own load of the form's data extension schema.
                        var schemas = _xsdRepository.Load(formInfo.SchemaResource);
                        renderer = _wpfRendererFactory.CreateRenderer(schemas, formInfo.NameCreator,
                            formInfo.FormResource, formParams, validationCallback);
                    }
                    return renderer;
                });
        }
        /// <summary>
        /// Создает обработчик формы для заданных параметров.
        /// </summary>
        /// <param name="formInfo">Информация о форме.</param>
        /// <param name="formParams">Параметры для формы.</param>
        /// <param name="mode">Режим работы формы.</param>
        /// <param name="xml">Данные формы для отображения.</param>
        /// <returns>Обработчик формы.</returns>
        public Task<IFormRenderer> CreateRenderer(IPribevioFormInfo formInfo, IParamsCatalog<object> formParams,
            ViewMode mode, byte[] xml, EventHandler<ValidationCallbackArgs> validationCallback)
        {
            return Task<IFormRenderer>.Factory.StartNew(
                () =>
                {
                    IFormRenderer renderer;
                    // Same split as the parameterless overload, but the existing form data and
                    // view mode are passed to both renderer kinds. The HTML path ignores
                    // validationCallback.
                    if (formInfo is HtmlSchema || formInfo is HtmlSchemaNonCreate)
                        renderer = _htmlRendererFactory.CreateRenderer(formInfo.NameCreator, formParams, formInfo.FormResource, xml, mode);
                    else
                    {
                        var schemas = _xsdRepository.Load(formInfo.SchemaResource);
                        renderer = _wpfRendererFactory.CreateRenderer(schemas, formInfo.NameCreator,
                            formInfo.FormResource, formParams, mode, xml, validationCallback);
                    }
                    return renderer;
                });
        }

        /// <summary>
        /// Always builds an HTML renderer from the form name used as the form resource, with no
        /// name creator. validationCallback is never used on this path, so its null default is
        /// harmless.
        /// </summary>
        public Task<IFormRenderer> CreateRenderer(string formName, IParamsCatalog<object> formParams, ViewMode mode, byte[] xml, EventHandler<ValidationCallbackArgs> validationCallback = null)
        {
            return Task.Factory.StartNew<IFormRenderer>(() =>
            {
                return _htmlRendererFactory.CreateRenderer(null, formParams, formName, xml, mode);
            });
        }
    }

}
