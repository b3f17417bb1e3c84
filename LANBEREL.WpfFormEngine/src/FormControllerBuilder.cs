/*
 * Resolves controllers from a Unity container and hands each one the name creator registered
 * beforehand. RegistrateNameCreator returns the builder for chaining and must be called before
 * Build, BuildNameController or BuildAsyncController, because the creator is passed at build time.
 * A controller built before registration receives null, so its GetDocumentId returns null.
 */
using Microsoft.Practices.Unity;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.WpfFormEngine
{
    // Объект, создающий нужный контроллер формы WpfFormEngine
    internal class FormControllerBuilder : IFormControllerBuilder
    {
        private FormInfrastructure.Interfaces.IFormNameCreator _nameCreator;
        private IUnityContainer _container;

        public FormControllerBuilder(IUnityContainer container)
        {
            _container = container;
        }

        public IFormController Build()
        {
            var controller = _container.Resolve<IFormControllerInternal>();
            controller.SetNameCreator(_nameCreator);
            return controller;
        }

        public INameController BuildNameController()
        {
            var controller = _container.Resolve<INameControllerInternal>();
            controller.SetNameCreator(_nameCreator);
            return controller;
        }

        public IAsyncFormController BuildAsyncController()
        {
            var controller = _container.Resolve<IAsyncFormControllerInternal>();
            controller.SetNameCreator(_nameCreator);
            return controller;
            
        }

        public IFormControllerBuilder RegistrateNameCreator(FormInfrastructure.Interfaces.IFormNameCreator nameCreator)
        {
            _nameCreator = nameCreator;
            return this;
        }
    }
}
