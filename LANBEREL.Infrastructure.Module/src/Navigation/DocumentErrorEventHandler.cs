/*
 * Shows an error screen for a document error, filled from the argument's exception, optional short
 * description and optional close action. The view comes from the Unity container. It is placed in
 * a host from the host factory, which is decorated as an application window. The host's region is
 * populated and navigated to only while HasBlock is clear. A property change on that host removes
 * the decorator and clears HasBlock again.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Infrastructure.Module.Navigation
{
    public class DocumentErrorEventHandler : IPracticesEventHandler<DocumentErrorEventArgs>
    {
        protected IRegionManager _regionManager;

        protected IUnityContainer _container;

        private IHostContentFactory _hostFactory;

        //Если приложение заблочено из-за ошибки. 
        private bool HasBlock;

        public DocumentErrorEventHandler(
            IRegionManager regionManager,
            IUnityContainer container,
            IHostContentFactory hostFactory)
        {
            _regionManager = regionManager;
            _container = container;
            _hostFactory = hostFactory;
        }

        public void Handle(DocumentErrorEventArgs arg)
        {
            var ex = arg.Exception;
            var shortDescription = arg.ShortErrorInfo;
            var closeAction = arg.CloseAction;
            ErrorView view = _container.Resolve<ErrorView>();
            IErrorViewModel viewModel = view.ViewModel;

            // A null close action or an empty description leaves the view model's own value in
            // place.
            if (closeAction.IsNotNull())
            {
                viewModel.CloseAction = closeAction;
            }
            if (!shortDescription.IsNullEmpty())
            {
                viewModel.ShortErrorDescription = shortDescription;
            }

            viewModel.SetException(ex);

            BaseCanCloseContent host = _hostFactory.CreateHost();

            ApplicationWindowDecorator wc = new ApplicationWindowDecorator();

            wc.Decorate(host);

            

            if (!HasBlock) //Что бы одновременно не открывалось несколько представлений с ошибками
            {
                HasBlock = true;

                // The handler is attached only to the host that is actually shown, so only that
                // host can clear the flag.
                host.PropertyChanged += (s, e) =>
                {
                    wc.RemoveDecorator();
                    HasBlock = false;
                };

                _regionManager.AddToRegion(host.RegionName, view);
                _regionManager.RequestNavigate(host.RegionName, ViewNames.ErrorView);
            }
        }
    }
}
