/*
 * Registers the HTML form rendering services in the Unity container passed to the base class.
 * CanRunModule puts no condition on the module, so InnerInitialize always performs the
 * registrations. Five services are registered with no lifetime manager, so Unity builds a new
 * instance on every resolve. The form renderer factory is registered with
 * ContainerControlledLifetimeManager, so every resolve from this container shares one instance for
 * the container's lifetime.
 */
using CefSharp;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using LANBEREL.HtmlFormRenderingCore.Cef;
using LANBEREL.HtmlFormRenderingCore.FormRenderer;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.HtmlFormRenderingCore.ResourceResolve;
using LANBEREL.HtmlFormRenderingCore.Views;
using LANBEREL.Infrastructure.Interface.Modules;

namespace LANBEREL.HtmlFormRenderingCore
{
    public class HtmlFormRenderingCoreModule : BusinessModule
    {
        public const string CAPTION = "Формы HTML";

        private readonly IEventAggregator _eventAggregator;
        private readonly ILoggerFacade _logger;

        public HtmlFormRenderingCoreModule(IUnityContainer container, IEventAggregator eventAggregator, ILoggerFacade logger) : base(container)
        {
            _eventAggregator = eventAggregator;
            _logger = logger;
        }

        /// <summary>
        /// Returning a constant true means no environment or licence state can stop the module from
        /// loading.
        /// </summary>
        protected override bool CanRunModule()
        {
            return true;
        }

        /// <summary>
        /// Инициализирует модуль
        /// </summary>
        protected override void InnerInitialize()
        {
            // Обработчик контекстного меню
            _container.RegisterType<IMenuHandler, WebBrowserMenuHandler>();
            // Фабрика обработчиков запросов к встроенным ресурсам
            _container.RegisterType<ISchemeHandlerFactory, CefSchemeHandlerFactory>();
            // Фабрика вьюшек предпросмотра форм
            _container.RegisterType<IViewFactory, ViewFactory>();
            // Фабрика разрешателей ресурсов
            _container.RegisterType<IResourceResolverFactory, ResourceResolverFactory>();
            // Фабрика прокси для работы с js
            _container.RegisterType<IJsProxyFactory, JsProxyFactory>();
            // Фабрика рендерера форм
            _container.RegisterType<IHtmlFormRendererFactory, HtmlFormRendererFactory>(new ContainerControlledLifetimeManager());
        }
    }
}
