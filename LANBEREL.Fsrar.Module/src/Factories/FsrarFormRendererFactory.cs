/*
 * Builds FSRAR form renderers asynchronously: an HtmlSchema form goes to the HTML renderer
 * factory, and any other form has its external XSD schemas loaded and goes to the WPF renderer
 * factory. One overload creates a blank form. The other passes a view mode and filled-in XML so
 * existing data is shown. The three collaborating factories and the repository come in through the
 * constructor and are only read afterwards.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Utility.Collections;
using System.Threading.Tasks;
using LANBEREL.FormInfrastructure.Data;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.FormInfrastructure;
using LANBEREL.HtmlFormRenderingCore.FormRenderer;
using LANBEREL.WpfFormEngine.Infrastructure.FormRendering;

namespace LANBEREL.Fsrar.Module.Factories
{
    internal class FsrarFormRendererFactory : IFormRendererFactory<IFsrarFormInfo>
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса FsrarFormRendererFactory.
        /// </summary>
        public FsrarFormRendererFactory(
            IWpfFormRendererFactory wpfRendererFactory,
            IXsdRepository xsdRepository,
            IHtmlFormRendererFactory htmlRendererFactory)
        {
            _wpfRendererFactory = wpfRendererFactory;
            _xsdRepository = xsdRepository;
            _htmlRendererFactory = htmlRendererFactory;
        }

        /// <summary>
        /// Создает устройство вывода формы на основе полученной информации 
        /// о форме.
        /// </summary>
        /// <param name="formInfo">Данные об ФСРАР-форме.</param>
        /// <param name="formParams">Параметры формы.</param>
        /// <returns>Устройство вывода, соответствующее заданным значениям параметров.</returns>
        public Task<IFormRenderer> CreateRenderer(IFsrarFormInfo formInfo, IParamsCatalog<object> formParams, EventHandler<ValidationCallbackArgs> validationCallback)
        {
            // Task.Factory.StartNew runs the branch selection and construction on the current task
            // scheduler, which is the thread pool when not inside another task. This keeps XSD
            // loading and renderer construction off the caller's thread. Exceptions from either
            // factory surface when the task is awaited or its Result is read.
            return Task.Factory.StartNew(
             () =>
             {
                 IFormRenderer renderer;
                 // The choice rests on a runtime type test against HtmlSchema, so every other
                 // IFsrarFormInfo implementation falls to the WPF branch. validationCallback is
                 // not forwarded here; the HTML factory receives null in that position.
                 if (formInfo is HtmlSchema)
                 {
                     renderer = _htmlRendererFactory.CreateRenderer(formInfo.NameCreator, formParams,
                         formInfo.FormResource, null);
                 }
                 else
                 {
                     // Schemas are loaded on every call and only for the WPF path, which needs
                     // them to build the form.
                     IEnumerable<IXsdSchema> externalXsdSchemes = _xsdRepository.Load(formInfo.SchemaResource);
                     renderer = _wpfRendererFactory.CreateRenderer(
                         externalXsdSchemes,
                         formInfo.NameCreator,
                         formInfo.FormResource,
                         formParams,
                         validationCallback);
                 }

                 return renderer;
             });
        }

        /// <summary>
        /// Создает устройство вывода формы на основе полученной информации 
        /// о форме с заполненными полями.
        /// </summary>
        /// <param name="formInfo">Данные об ФСРАР-форме.</param>
        /// <param name="formParams">Параметры формы.</param>
        /// <param name="mode">Режим работы с формой.</param>
        /// <param name="xml">Xml-файл, содержащий заполненные данные формы.</param>
        /// <returns>Устройство вывода, соответствующее заданным значениям параметров.</returns>
        public Task<IFormRenderer> CreateRenderer(IFsrarFormInfo formInfo, IParamsCatalog<object> formParams, ViewMode mode, byte[] xml, EventHandler<ValidationCallbackArgs> validationCallback)
        {
            return Task.Factory.StartNew(
                () =>
                {
                    IFormRenderer renderer;
                    // The same type test as in the blank-form overload applies here, but both
                    // branches also receive the xml data and the mode.
                    if (formInfo is HtmlSchema)
                    {
                        renderer = _htmlRendererFactory.CreateRenderer(formInfo.NameCreator, formParams,
                            formInfo.FormResource, xml, mode, null);
                    }
                    else
                    {
                        // The XSD schemas are loaded from SchemaResource again for each renderer
                        // created.
                        IEnumerable<IXsdSchema> externalXsdSchemes = _xsdRepository.Load(formInfo.SchemaResource);
                        renderer = _wpfRendererFactory.CreateRenderer(externalXsdSchemes,
                            formInfo.NameCreator,
                            formInfo.FormResource,
                            formParams,
                            mode,
                            xml,
                            validationCallback);
                    }
                    return renderer;
                });
        }

        #region Поля

        /// <summary>
        /// Assigned once in the constructor and shared by both CreateRenderer overloads.
        /// </summary>
        private readonly IWpfFormRendererFactory _wpfRendererFactory;
        private readonly IXsdRepository _xsdRepository;
        private readonly IHtmlFormRendererFactory _htmlRendererFactory;

        #endregion
    }


}
