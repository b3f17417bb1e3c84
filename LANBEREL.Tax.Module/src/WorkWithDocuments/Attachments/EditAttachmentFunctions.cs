/*
 * Opens the editors for a tax document's attachments. Each private function reads its inputs from
 * an IAttachmentsEnviron by TaxAttachmentsParamNames keys and creates a host window through the
 * supplied IHostContentFactory. It decorates that window with the shared _decorateHostAction, asks
 * the region manager to navigate the host's region to a view chosen by name, and then publishes a
 * SetDocumentForAttachmentsEvent carrying the document, the attachments to edit, the continuation
 * action and the view mode. The navigation call passes only a view name, so the data for the view
 * travels solely in that event. The inventory function builds its attachment list from the
 * document itself, while the other three forward the list found in the environment unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Attachments;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.CustomFunctions.WorkWithDocuments.Attachments;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Tax.Module.WorkWithDocuments.Attachments
{
    /// <summary>
    /// Функции редактирования вложений.
    /// </summary>
    public class EditAttachmentFunctions
    {
        // Действие декорирования окна приложения.
        private static Action<BaseCanCloseContent> _decorateHostAction = host =>
            {
                // Each call makes a new decorator for the given host, so every window gets its own
                // decorator and the closure below removes exactly that one.
                var windowDecorator = new ApplicationWindowDecorator();
                windowDecorator.Decorate(host);

                // The handler reacts to a change of any property, whatever its name, and is never
                // unsubscribed, so RemoveDecorator is called again on every later property change
                // as well.
                host.PropertyChanged += delegate(object s, PropertyChangedEventArgs e)
                    {
                        windowDecorator.RemoveDecorator();
                    };
            };

        /// <summary>
        /// Collects the attachment named by the Attachment parameter plus its inventory attachments
        /// and sends them to the inventory attachments view. Document and Attachment are required,
        /// and a missing one raises an exception naming the parameter key and the expected type;
        /// the continuation, host factory, view mode and region manager are not checked here.
        /// </summary>
        private static bool EditAttachmentInventory(IAttachmentsEnviron environment)
        {
            Action continuation = environment.GetParam<Action>(TaxAttachmentsParamNames.ContinueAction);
            IDocument document = environment.GetParam<IDocument>(TaxAttachmentsParamNames.Document);
            if (document == null)
                throw new Exception(Text.Error_AttachDispatcher_NotFoundParamInEnviroment.SetParams(TaxAttachmentsParamNames.Document, typeof(IDocument).FullName));

            IAttachment attachment = environment.GetParam<IAttachment>(TaxAttachmentsParamNames.Attachment);

            if (attachment == null)
                throw new Exception(Text.Error_AttachDispatcher_NotFoundParamInEnviroment.SetParams(TaxAttachmentsParamNames.Attachment, typeof(IAttachment).FullName));


            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>(TaxAttachmentsParamNames.HostFactory);
            var viewMode = environment.GetParam<LANBEREL.FormInfrastructure.ViewMode>(TaxAttachmentsParamNames.ViewMode);
            var regionManager = environment.GetParam<IRegionManager>(TaxAttachmentsParamNames.RegionManager);

            // CreateHost supplies the window whose RegionName is the target of the navigation
            // request; the decoration is applied before navigating.
            BaseCanCloseContent host = hostFactory.CreateHost();
            _decorateHostAction(host);
            regionManager.RequestNavigate(host.RegionName, ViewNames.InventoryAttachmentsView);




            // ToList makes a separate list, so the lookup and the filter below both work on the
            // same snapshot instead of enumerating document.Attachments twice.
            List<IAttachment> docAttachments = document.Attachments.ToList();

            // A document without attachments cannot contain the requested one, so it is rejected
            // with its own message before the lookup.
            if(docAttachments.IsNull() || !docAttachments.Any())
            {
                throw new Exception("Документ не содержит вложений!");
            }

            List<IAttachment> attachmentsForEdit = new List<IAttachment>();
            // Matching is by Identifier only; if several attachments share it, FirstOrDefault
            // takes the first in the document's order.
            IAttachment attachForEdit = docAttachments.FirstOrDefault(e => e.Identifier == attachment.Identifier);
            if (attachForEdit == null)
            {
                throw new Exception("Вложение не найдено в списке вложений документа!");   
            }

            // The edited attachment is added first, so it leads the list sent to the view, ahead
            // of its inventory attachments.
            attachmentsForEdit.Add(attachForEdit);
            // Inventory attachments are tied to the edited one by a name prefix: for an attachment
            // named inv01.xml the prefix is inv01, so an InvAttach named inv01_scan.pdf is
            // included, while inv02.pdf, or a file named inv01.pdf with another content type, is
            // not. StartsWith with a single string argument compares case-sensitively.
            IEnumerable<IAttachment> attachsInvAttach = docAttachments.Where(e => e.OriginalName.StartsWith(Path.GetFileNameWithoutExtension(attachForEdit.OriginalName)) && e.ContentType == ContentType.InvAttach);
            attachmentsForEdit.AddRange(attachsInvAttach);
            var eAggregator = environment.GetParam<IEventAggregator>(TaxAttachmentsParamNames.EventAggregator);
            // The document, the edit list, the continuation and the view mode reach the view only
            // through this publication, since the navigation above carries no data.
            eAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Publish(new SetDocumentForAttachmentsEvent { Document = document, AttachmentsForEdit = attachmentsForEdit, Continuation = continuation, ViewMode = viewMode });
            return true;
        }


        /// <summary>
        /// Функция открытия одного вложения Соглашения о ценообразовании.
        /// </summary>
        /// <param name="environment">Окружение.</param>
        /// <returns>Успешный результат вызова функции.</returns>
        private static bool EditAttachmentSoglObCennoobrazovanii(IAttachmentsEnviron environment)
        {
            // Unlike the inventory function, the attachment list comes ready-made from the
            // Attachments parameter and is forwarded without filtering or checks; only the
            // document is tested for null.
            var document = environment.GetParam<LANBEREL.Tax.DAL.Entities.IDocument>(TaxAttachmentsParamNames.Document);
            var attachmentsList = environment.GetParam<List<LANBEREL.Tax.DAL.Entities.IAttachment>>(TaxAttachmentsParamNames.Attachments);
            var viewMode = environment.GetParam<LANBEREL.FormInfrastructure.ViewMode>(TaxAttachmentsParamNames.ViewMode);
            Action continuation = environment.GetParam<Action>(TaxAttachmentsParamNames.ContinueAction);
            var regionManager = environment.GetParam<IRegionManager>(TaxAttachmentsParamNames.RegionManager);
            var eAggregator = environment.GetParam<IEventAggregator>(TaxAttachmentsParamNames.EventAggregator);

            if (document == null)
                throw new Exception(Text.Error_AttachDispatcher_NotFoundParamInEnviroment.SetParams(
                    TaxAttachmentsParamNames.Document, typeof(LANBEREL.Tax.DAL.Entities.IDocument).FullName));

            BaseCanCloseContent host = environment.GetParam<IHostContentFactory>(TaxAttachmentsParamNames.HostFactory).CreateHost();
            _decorateHostAction(host);
            // The three pass-through functions differ only in the view name given here.
            regionManager.RequestNavigate(host.RegionName, ViewNames.PricingMessageView);

            eAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Publish(new SetDocumentForAttachmentsEvent { Document = document, AttachmentsForEdit = attachmentsList, Continuation = continuation, ViewMode = viewMode });
            return true;
        }


        /// <summary>
        /// Функция открытия одного вложений Предоставление мотивировочных мнений.
        /// </summary>
        /// <param name="environment">Окружение.</param>
        /// <returns>Успешный результат вызова функции.</returns>
        private static bool EditAttachmentPredostMotivMnen(IAttachmentsEnviron environment)
        {
            // Same flow as EditAttachmentSoglObCennoobrazovanii, with the list taken from the
            // Attachments parameter as given.
            var document = environment.GetParam<LANBEREL.Tax.DAL.Entities.IDocument>(TaxAttachmentsParamNames.Document);
            var attachmentsList = environment.GetParam<List<LANBEREL.Tax.DAL.Entities.IAttachment>>(TaxAttachmentsParamNames.Attachments);
            var viewMode = environment.GetParam<LANBEREL.FormInfrastructure.ViewMode>(TaxAttachmentsParamNames.ViewMode);
            Action continuation = environment.GetParam<Action>(TaxAttachmentsParamNames.ContinueAction);
            var regionManager = environment.GetParam<IRegionManager>(TaxAttachmentsParamNames.RegionManager);
            var eAggregator = environment.GetParam<IEventAggregator>(TaxAttachmentsParamNames.EventAggregator);

            if (document == null)
                throw new Exception(Text.Error_AttachDispatcher_NotFoundParamInEnviroment.SetParams(
                    TaxAttachmentsParamNames.Document, typeof(LANBEREL.Tax.DAL.Entities.IDocument).FullName));


            BaseCanCloseContent host = environment.GetParam<IHostContentFactory>(TaxAttachmentsParamNames.HostFactory).CreateHost();
            _decorateHostAction(host);
            // Here the host region is navigated to PredostMotivMnenView; the published event has
            // the same shape as in the function above.
            regionManager.RequestNavigate(host.RegionName, ViewNames.PredostMotivMnenView);

            eAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Publish(new SetDocumentForAttachmentsEvent { Document = document, AttachmentsForEdit = attachmentsList, Continuation = continuation, ViewMode = viewMode });
            return true;
        }


        /// <summary>
        /// Функция открытия вложений Заявления о ведении камерального мониторинга.
        /// </summary>
        /// <param name="environment">Окружение.</param>
        /// <returns>Успешный результат вызова функции.</returns>
        private static bool EditAttachmentMonitoring(IAttachmentsEnviron environment)
        {
            // Same flow again: only the document is validated, and the list and continuation are
            // forwarded untouched.
            var document = environment.GetParam<LANBEREL.Tax.DAL.Entities.IDocument>(TaxAttachmentsParamNames.Document);
            var attachmentsList = environment.GetParam<List<LANBEREL.Tax.DAL.Entities.IAttachment>>(TaxAttachmentsParamNames.Attachments);
            var viewMode = environment.GetParam<LANBEREL.FormInfrastructure.ViewMode>(TaxAttachmentsParamNames.ViewMode);
            Action continuation = environment.GetParam<Action>(TaxAttachmentsParamNames.ContinueAction);
            var regionManager = environment.GetParam<IRegionManager>(TaxAttachmentsParamNames.RegionManager);
            var eAggregator = environment.GetParam<IEventAggregator>(TaxAttachmentsParamNames.EventAggregator);

            if (document == null)
                throw new Exception(Text.Error_AttachDispatcher_NotFoundParamInEnviroment.SetParams(
                    TaxAttachmentsParamNames.Document, typeof(LANBEREL.Tax.DAL.Entities.IDocument).FullName));

            BaseCanCloseContent host = environment.GetParam<IHostContentFactory>(TaxAttachmentsParamNames.HostFactory).CreateHost();
            _decorateHostAction(host);
            // TaxMonitoringAttachView is the target; everything after navigation matches the other
            // pass-through functions.
            regionManager.RequestNavigate(host.RegionName, ViewNames.TaxMonitoringAttachView);

            eAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Publish(new SetDocumentForAttachmentsEvent { Document = document, AttachmentsForEdit = attachmentsList, Continuation = continuation, ViewMode = viewMode });
            return true;
        }
    }
}
