using System;
using System.Collections.Generic;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Collections;

namespace LANBEREL.WpfFormEngine.Infrastructure.FormRendering
{
    /// <summary>
    /// Фабрика рендереров форм XAML: каждый рендерер получает свой асинхронный контроллер формы
    /// с именователем документа и обработчиком проверки размера формы.
    /// </summary>
    internal sealed class WpfFormRendererFactory : IWpfFormRendererFactory
    {
        private readonly IFormControllerBuilder _controllerBuilder;

        public WpfFormRendererFactory(IFormControllerBuilder controllerBuilder)
        {
            _controllerBuilder = controllerBuilder;
        }

        /// <summary>
        /// Открывает документ xml в заданном режиме.
        /// </summary>
        public IFormRenderer CreateRenderer(IEnumerable<IXsdSchema> xsdSchemas, IFormNameCreator nameCreator, string xamlName,
                                            IParamsCatalog<object> formParams, ViewMode mode, byte[] xml, EventHandler<ValidationCallbackArgs> validationCallback)
        {
            var controller = BuildController(nameCreator, validationCallback);
            return new WpfFormRenderer(controller, controller.CreateForm(xsdSchemas, xamlName, formParams, mode, xml), xml);
        }

        /// <summary>
        /// Создает новую форму без документа.
        /// </summary>
        public IFormRenderer CreateRenderer(IEnumerable<IXsdSchema> xsdSchemas, IFormNameCreator nameCreator, string xamlName,
                                            IParamsCatalog<object> formParams,
                                            EventHandler<ValidationCallbackArgs> validationCallback)
        {
            var controller = BuildController(nameCreator, validationCallback);
            return new WpfFormRenderer(controller, controller.CreateForm(xsdSchemas, xamlName, formParams), null);
        }

        /// <summary>
        /// The builder is one for the whole program and keeps the last registered name creator, so
        /// registering and building are done under a lock: renderers are created on pool threads.
        /// </summary>
        private IAsyncFormController BuildController(IFormNameCreator nameCreator, EventHandler<ValidationCallbackArgs> validationCallback)
        {
            IAsyncFormController controller;
            lock (_controllerBuilder)
            {
                controller = _controllerBuilder.RegistrateNameCreator(nameCreator).BuildAsyncController();
            }

            if (validationCallback != null)
            {
                controller.ValidationEvent += validationCallback;
            }

            return controller;
        }
    }
}
