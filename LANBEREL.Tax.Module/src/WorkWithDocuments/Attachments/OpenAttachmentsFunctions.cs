/*
 * Opens attachment lists for a tax document in a separate host window. Each private function
 * requires the Document parameter from the IAttachmentsEnviron and reads the host factory, view
 * mode and region manager. It then creates and decorates a host window, asks the static
 * DialogFactory for a ready view instance and adds that instance to the host's region. The data
 * goes straight into the factory call, so no event is published. DialogFactory starts as null, and
 * every function calls a method on it, so it must be assigned before any of them runs; whichever
 * value it holds at call time serves every function.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Attachments;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.CustomFunctions.WorkWithDocuments.Attachments;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Tax.Module.WorkWithDocuments.Attachments
{
    /// <summary>
    /// Провайдер функций открытия вложений.
    /// </summary>
    public class OpenAttachmentsFunctions
    {
        /// <summary>
        /// Фабрика диалогов работы с вложениями.
        /// </summary>
        public static IAttachmentsDialogFactory DialogFactory = null;

        /// <summary>
        /// Открытие вложений по умолчанию.
        /// </summary>
        /// <param name="environment">Окружение.</param>
        /// <returns>Успешный результат вызова функции.</returns>
        private static bool OpenAttachmentsDefault(IAttachmentsEnviron environment)
        {
            // A missing document throws an exception naming the Document key and the expected
            // IDocument type; the remaining parameters are read without checks.
            var document = environment.GetParam<LANBEREL.Tax.DAL.Entities.IDocument>(TaxAttachmentsParamNames.Document);
            if (document == null)
                throw new Exception(Text.Error_AttachDispatcher_NotFoundParamInEnviroment.SetParams(TaxAttachmentsParamNames.Document, typeof(LANBEREL.Tax.DAL.Entities.IDocument).FullName));
            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>(TaxAttachmentsParamNames.HostFactory);
            var viewMode = environment.GetParam<LANBEREL.FormInfrastructure.ViewMode>(TaxAttachmentsParamNames.ViewMode);
            environment.GetParam<IEventAggregator>(TaxAttachmentsParamNames.EventAggregator);
            var regionManager = environment.GetParam<IRegionManager>(TaxAttachmentsParamNames.RegionManager);

            // The host is decorated the same way as by _decorateHostAction in
            // EditAttachmentFunctions, but inline: one decorator per host, removed by a handler
            // that fires on any property change and stays subscribed.
            BaseCanCloseContent host = hostFactory.CreateHost();
            var windowDecorator = new ApplicationWindowDecorator();
            windowDecorator.Decorate(host);

            host.PropertyChanged += delegate(object s, PropertyChangedEventArgs e)
                                    {
                                        windowDecorator.RemoveDecorator();
                                    };

            // The factory builds the view from the document and view mode; AddToRegion then places
            // this very instance in the host's region, whereas the edit functions navigate by view
            // name.
            AttachmentsListView attachmentsEditView = DialogFactory.Create(document, viewMode);
            regionManager.AddToRegion(host.RegionName, attachmentsEditView);
            // The result is true whenever no exception was thrown, so failures surface only as
            // exceptions.
            return true;
        }


        /// <summary>
        /// Функция открытия списка вложений для формы Опись вложений
        /// </summary>
        /// <param name="environment">Окружение.</param>
        /// <returns>Успешный результат вызова функции.</returns>
        private static bool OpenAttachmentsInventory(IAttachmentsEnviron environment)
        {
            var document = environment.GetParam<LANBEREL.Tax.DAL.Entities.IDocument>(TaxAttachmentsParamNames.Document);
            if (document == null)
                throw new Exception(Text.Error_AttachDispatcher_NotFoundParamInEnviroment.SetParams(TaxAttachmentsParamNames.Document, typeof(LANBEREL.Tax.DAL.Entities.IDocument).FullName));
            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>(TaxAttachmentsParamNames.HostFactory);
            var viewMode = environment.GetParam<LANBEREL.FormInfrastructure.ViewMode>(TaxAttachmentsParamNames.ViewMode);
            var regionManager = environment.GetParam<IRegionManager>(TaxAttachmentsParamNames.RegionManager);
            // saveAction is a function returning an IDocument; it is read without a null check and
            // passed to the view factory unchanged.
            var saveAction = environment.GetParam<Func<LANBEREL.Tax.DAL.Entities.IDocument>>(TaxAttachmentsParamNames.SaveDocumentAction);

            var host = hostFactory.CreateHost();
            var windowDecorator = new ApplicationWindowDecorator();
            windowDecorator.Decorate(host);

            host.PropertyChanged += delegate(object s, PropertyChangedEventArgs e)
                                    {
                                        windowDecorator.RemoveDecorator();
                                    };

            // Only the factory call differs from OpenAttachmentsDefault:
            // CreateInventoryAttachmentsListView also receives saveAction.
            var attachmentsEditView = DialogFactory.CreateInventoryAttachmentsListView(document, viewMode, saveAction );
            regionManager.AddToRegion(host.RegionName, attachmentsEditView);
            return true;
        }


        /// <summary>
        /// Same flow as OpenAttachmentsInventory, including the save function, but the view object
        /// comes from CreateImpossPresentAttachmentsViewModel and is added to the region like the
        /// other views.
        /// </summary>
        private static bool OpenAttachmentsImpossPresent(IAttachmentsEnviron environment)
        {
            var document = environment.GetParam<LANBEREL.Tax.DAL.Entities.IDocument>(TaxAttachmentsParamNames.Document);
            if (document == null)
                throw new Exception(Text.Error_AttachDispatcher_NotFoundParamInEnviroment.SetParams(TaxAttachmentsParamNames.Document, typeof(LANBEREL.Tax.DAL.Entities.IDocument).FullName));
            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>(TaxAttachmentsParamNames.HostFactory);
            var viewMode = environment.GetParam<LANBEREL.FormInfrastructure.ViewMode>(TaxAttachmentsParamNames.ViewMode);
            var regionManager = environment.GetParam<IRegionManager>(TaxAttachmentsParamNames.RegionManager);
            var saveAction = environment.GetParam<Func<LANBEREL.Tax.DAL.Entities.IDocument>>(TaxAttachmentsParamNames.SaveDocumentAction);

            var host = hostFactory.CreateHost();
            var windowDecorator = new ApplicationWindowDecorator();
            windowDecorator.Decorate(host);

            host.PropertyChanged += delegate(object s, PropertyChangedEventArgs e)
            {
                windowDecorator.RemoveDecorator();
            };

            var attachmentsEditView = DialogFactory.CreateImpossPresentAttachmentsViewModel(document, viewMode, saveAction);
            regionManager.AddToRegion(host.RegionName, attachmentsEditView);
            return true;
        }

        /// <summary>
        /// Same flow without a save function: the factory receives only the document and the view
        /// mode.
        /// </summary>
        private static bool OpenAttachmentsSimpleBuhReorg(IAttachmentsEnviron environment)
        {
            var document = environment.GetParam<LANBEREL.Tax.DAL.Entities.IDocument>(TaxAttachmentsParamNames.Document);
            if (document == null)
                throw new Exception(Text.Error_AttachDispatcher_NotFoundParamInEnviroment.SetParams(TaxAttachmentsParamNames.Document, typeof(LANBEREL.Tax.DAL.Entities.IDocument).FullName));
            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>(TaxAttachmentsParamNames.HostFactory);
            var viewMode = environment.GetParam<LANBEREL.FormInfrastructure.ViewMode>(TaxAttachmentsParamNames.ViewMode);
            var regionManager = environment.GetParam<IRegionManager>(TaxAttachmentsParamNames.RegionManager);

            var host = hostFactory.CreateHost();
            var windowDecorator = new ApplicationWindowDecorator();
            windowDecorator.Decorate(host);

            host.PropertyChanged += delegate(object s, PropertyChangedEventArgs e)
            {
                windowDecorator.RemoveDecorator();
            };

            // The returned object is added to the host's region directly, as in the other
            // functions.
            var attachmentsEditView = DialogFactory.CreateSimpleBuhReorgAttachmentsViewModel(document, viewMode);
            regionManager.AddToRegion(host.RegionName, attachmentsEditView);
            return true;
        }

        /// <summary>
        /// Функция открытия списка групп вложений
        /// </summary>
        /// <param name="environment">Окружение.</param>
        /// <returns>Успешный результат вызова функции.</returns>
        private static bool OpenAttachmentGroups(IAttachmentsEnviron environment)
        {
            // Like OpenAttachmentsSimpleBuhReorg, it passes no save function and requires only the
            // document.
            var document = environment.GetParam<LANBEREL.Tax.DAL.Entities.IDocument>(TaxAttachmentsParamNames.Document);
            if (document == null)
                throw new Exception(Text.Error_AttachDispatcher_NotFoundParamInEnviroment.SetParams(TaxAttachmentsParamNames.Document, typeof(LANBEREL.Tax.DAL.Entities.IDocument).FullName));
            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>(TaxAttachmentsParamNames.HostFactory);
            var viewMode = environment.GetParam<LANBEREL.FormInfrastructure.ViewMode>(TaxAttachmentsParamNames.ViewMode);
            var regionManager = environment.GetParam<IRegionManager>(TaxAttachmentsParamNames.RegionManager);
            

            var host = hostFactory.CreateHost();
            var windowDecorator = new ApplicationWindowDecorator();
            windowDecorator.Decorate(host);

            host.PropertyChanged += delegate(object s, PropertyChangedEventArgs e)
            {
                windowDecorator.RemoveDecorator();
            };

            // The group list view comes from CreateAttachmentGroupsListView and, as everywhere in
            // this class, is added by instance rather than navigated to by name.
            var attachmentsEditView = DialogFactory.CreateAttachmentGroupsListView(document, viewMode);
            regionManager.AddToRegion(host.RegionName, attachmentsEditView);
            return true;
        }
    }
}
