/*
 * Opens attachment editors for a tax document, one private static handler per document kind, all
 * returning true. Each handler reads the document, continuation action, region manager and host
 * factory from an IAttachmentsEnviron by string key. It then creates a new host, decorates it, and
 * fills the host's region in one of three ways. It may navigate to a named view and hand over the
 * document by publishing SetDocumentForAttachmentsEvent, configure the active Knd042 view model
 * directly with a filter of attachment types, or add a chooser view that later navigates the same
 * region itself.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Attachments;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace LANBEREL.Tax.Module.WorkWithDocuments.Attachments
{
    public class AddAttachmentsFunctions
    {
        /// <summary>
        /// Shared by every handler: wraps the freshly created host in an ApplicationWindowDecorator
        /// and removes that decoration when the host raises PropertyChanged for any property. The
        /// lambda is never detached, so each later property change on the host calls
        /// RemoveDecorator again.
        /// </summary>
        private static Action<BaseCanCloseContent> _decorateHostAction = (host) =>
        {
            var decorator = new ApplicationWindowDecorator();
            decorator.Decorate(host);

            host.PropertyChanged += (s, e) => decorator.RemoveDecorator();
        };

        /// <summary>
        /// Chooses between two flows by whether the document content yields a registry id through
        /// the search parameter engine. With no id, the user first picks an attachment type in a
        /// chooser view. With an id, the inventory attachments view opens directly, fixed to the
        /// VCardOpinionInventory type.
        /// </summary>
        private static bool AddAttachToInventory(IAttachmentsEnviron environment)
        {
            // Every parameter is looked up by a literal key string, so a key that differs from the
            // one the environment was filled with breaks the handler.
            Action continueAction = environment.GetParam<Action>("TaxAttachmentsParamNames:ContinueAction");
            IDocument document = environment.GetParam<IDocument>("TaxAttachmentsParamNames:Document");
            IRegionManager region = environment.GetParam<IRegionManager>("TaxAttachmentsParamNames:RegionManager");
            IEventAggregator eventAggregator = environment.GetParam<IEventAggregator>("TaxAttachmentsParamNames:EventAggregator");
            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>("TaxAttachmentsParamNames:HostFactory");
            // A new host is created on each call, so repeated calls open separate hosts, each with
            // its own region name.
            BaseCanCloseContent host = hostFactory.CreateHost();
            _decorateHostAction(host);

            LANBEREL.FormInfrastructure.SearchParamEngine.ISearchParamEngineService spes =
                    environment.GetParam<LANBEREL.FormInfrastructure.SearchParamEngine.ISearchParamEngineService>("TaxAttachmentsParamNames:SearchParamEngineService");

            // Rewinds the content stream so the engine reads from the beginning; a stream left at
            // its end by an earlier reader would otherwise yield nothing to search.
            document.Content.Position = 0;
            object registryId = spes.GetParamValue(document.Content, LANBEREL.FormInfrastructure.SearchParamEngine.TaxParamNames.ЭлектрРеэстрИдПредИЮЛ_01);
            // Only null counts as "no registry id"; any non-null value, even an empty one, sends
            // control to the inventory branch.
            bool hasRegistryId = (registryId != null);

            if (!hasRegistryId)
            {
                // The chooser receives the document and the continuation. Its modal action
                // navigates the host's own region, so whatever view the user picks next replaces
                // content inside this same host rather than opening a new one.
                var addOrUpdateCSView = new ChooseAttachmentTypeView(new ChooseAttachmentTypeViewModel(eventAggregator));
                addOrUpdateCSView.ViewModel.SetContinuationAndDocument(document, continueAction);
                addOrUpdateCSView.ViewModel.SetShowModalAction(
                    (viewName) => { region.RequestNavigate(host.RegionName, viewName); });

                // Adds the view instance itself instead of navigating by name, because the view
                // was built here with its own view model and setup.
                region.AddToRegion(host.RegionName, addOrUpdateCSView);
            }
            else
            {
                // Navigation comes before the publish below. A Prism event reaches only handlers
                // subscribed at the moment of Publish, so a view that subscribes on creation must
                // already exist to receive the document.
                region.RequestNavigate(host.RegionName, ViewNames.InventoryAttachmentsView);

                // Unlike the other publishing handlers, this payload sets ChoisedAttachType,
                // telling the receiver which attachment type to work with; all of them set
                // ViewMode to View.
                SetDocumentForAttachmentsEvent obj = new SetDocumentForAttachmentsEvent()
                {
                    Document = document,
                    Continuation = continueAction,
                    ChoisedAttachType = AttachmentType.VCardOpinionInventory,
                    ViewMode = LANBEREL.FormInfrastructure.ViewMode.View
                };

                eventAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Publish(obj);
            }

            return true;
        }

        /// <summary>
        /// Opens the Buh attachments view in a new host, then publishes the document and
        /// continuation with no attachment type set, leaving the choice to the receiving view.
        /// </summary>
        private static bool AddAttachmentsBuh(IAttachmentsEnviron environment)
        {
            IDocument document = environment.GetParam<IDocument>("TaxAttachmentsParamNames:Document");
            Action continueAction = environment.GetParam<Action>("TaxAttachmentsParamNames:ContinueAction");
            IRegionManager region = environment.GetParam<IRegionManager>("TaxAttachmentsParamNames:RegionManager");
            IEventAggregator eventAggregator = environment.GetParam<IEventAggregator>("TaxAttachmentsParamNames:EventAggregator");
            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>("TaxAttachmentsParamNames:HostFactory");
            BaseCanCloseContent host = hostFactory.CreateHost();
            _decorateHostAction(host);

            region.RequestNavigate(host.RegionName, ViewNames.BuhAttachmentsView);

            eventAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Publish(
                new SetDocumentForAttachmentsEvent()
                {
                    Document = document,
                    Continuation = continueAction,
                    ViewMode = LANBEREL.FormInfrastructure.ViewMode.View
                });

            return true;
        }

        /// <summary>
        /// Starts the Knd042 pattern used by the next five handlers as well. Build a filter of
        /// attachment types, navigate the host region to Knd042AttachmentsView, then configure that
        /// view's model directly instead of publishing an event. These handlers differ only in the
        /// filter contents; here it holds just NotesToRaws.
        /// </summary>
        private static bool AddAttachmentsKnd042NotesToRaws(IAttachmentsEnviron environment)
        {
            IDocument document = environment.GetParam<IDocument>("TaxAttachmentsParamNames:Document");
            Action continueAction = environment.GetParam<Action>("TaxAttachmentsParamNames:ContinueAction");
            IRegionManager region = environment.GetParam<IRegionManager>("TaxAttachmentsParamNames:RegionManager");

            // The filter is passed to Configure along with the document and continuation; its
            // order follows the Add calls.
            List<AttachmentType> filter = new List<AttachmentType>();
            filter.Add(AttachmentType.NotesToRaws);

            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>("TaxAttachmentsParamNames:HostFactory");
            BaseCanCloseContent host = hostFactory.CreateHost();
            _decorateHostAction(host);
            // The next statement takes the region's single active view, casts it to
            // IView<IKnd042AttachmentsViewModel> and configures its model. Single throws if the
            // region has zero or several active views, and the cast throws if the active view is
            // of another type. It therefore depends on this navigation having activated exactly
            // that view by the time the next line runs.
            region.RequestNavigate(host.RegionName, ViewNames.Knd042AttachmentsView);

            ((IView<IKnd042AttachmentsViewModel>)region.Regions[host.RegionName].ActiveViews.Single()).ViewModel.Configure(document, continueAction, filter);

            return true;
        }

        /// <summary>
        /// Same Knd042 flow, with a filter holding only RecalculationInformation.
        /// </summary>
        private static bool AddAttachmentsKnd042PrimechStr(IAttachmentsEnviron environment)
        {
            IDocument document = environment.GetParam<IDocument>("TaxAttachmentsParamNames:Document");
            Action continueAction = environment.GetParam<Action>("TaxAttachmentsParamNames:ContinueAction");
            IRegionManager region = environment.GetParam<IRegionManager>("TaxAttachmentsParamNames:RegionManager");

            List<AttachmentType> filter = new List<AttachmentType>();
            filter.Add(AttachmentType.RecalculationInformation);

            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>("TaxAttachmentsParamNames:HostFactory");
            BaseCanCloseContent host = hostFactory.CreateHost();
            _decorateHostAction(host);

            region.RequestNavigate(host.RegionName, ViewNames.Knd042AttachmentsView);
            ((IView<IKnd042AttachmentsViewModel>)region.Regions[host.RegionName].ActiveViews.Single()).ViewModel.Configure(document, continueAction, filter);

            return true;
        }
        /// <summary>
        /// Knd042 flow with three types: RecalculationInformation,
        /// AmountOfCreditsInEnterpriseSocialTax and AmountOfCreditsInSocialTax.
        /// </summary>
        private static bool AddAttachmentsKnd042PrimechStr_OtchIsmKap_OtchPotDenSr(IAttachmentsEnviron environment)
        {
            IDocument document = environment.GetParam<IDocument>("TaxAttachmentsParamNames:Document");
            Action continueAction = environment.GetParam<Action>("TaxAttachmentsParamNames:ContinueAction");
            IRegionManager region = environment.GetParam<IRegionManager>("TaxAttachmentsParamNames:RegionManager");

            List<AttachmentType> filter = new List<AttachmentType>();
            filter.Add(AttachmentType.RecalculationInformation);
            filter.Add(AttachmentType.AmountOfCreditsInEnterpriseSocialTax);
            filter.Add(AttachmentType.AmountOfCreditsInSocialTax);

            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>("TaxAttachmentsParamNames:HostFactory");
            BaseCanCloseContent host = hostFactory.CreateHost();
            _decorateHostAction(host);

            region.RequestNavigate(host.RegionName, ViewNames.Knd042AttachmentsView);
            ((IView<IKnd042AttachmentsViewModel>)region.Regions[host.RegionName].ActiveViews.Single()).ViewModel.Configure(document, continueAction, filter);

            return true;
        }
        /// <summary>
        /// Its filter lists the same three types in the same order as the handler above, so both
        /// open the view in the same configuration.
        /// </summary>
        private static bool AddAttachmentsKnd042PrimechStr_OtchIsmKapObshVzStrah_OtchPotDenSrpObshVzStrah(IAttachmentsEnviron environment)
        {
            IDocument document = environment.GetParam<IDocument>("TaxAttachmentsParamNames:Document");
            Action continueAction = environment.GetParam<Action>("TaxAttachmentsParamNames:ContinueAction");
            IRegionManager region = environment.GetParam<IRegionManager>("TaxAttachmentsParamNames:RegionManager");

            List<AttachmentType> filter = new List<AttachmentType>();
            filter.Add(AttachmentType.RecalculationInformation);
            filter.Add(AttachmentType.AmountOfCreditsInEnterpriseSocialTax);
            filter.Add(AttachmentType.AmountOfCreditsInSocialTax);

            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>("TaxAttachmentsParamNames:HostFactory");
            BaseCanCloseContent host = hostFactory.CreateHost();
            _decorateHostAction(host);

            region.RequestNavigate(host.RegionName, ViewNames.Knd042AttachmentsView);
            ((IView<IKnd042AttachmentsViewModel>)region.Regions[host.RegionName].ActiveViews.Single()).ViewModel.Configure(document, continueAction, filter);

            return true;
        }
        /// <summary>
        /// Knd042 flow starting from NotesToRaws instead of RecalculationInformation, followed by
        /// the two social-tax credit types.
        /// </summary>
        private static bool AddAttachmentsKnd042PoyasnStr_OtchIsmKap_OtchPotDenSr(IAttachmentsEnviron environment)
        {
            IDocument document = environment.GetParam<IDocument>("TaxAttachmentsParamNames:Document");
            Action continueAction = environment.GetParam<Action>("TaxAttachmentsParamNames:ContinueAction");
            IRegionManager region = environment.GetParam<IRegionManager>("TaxAttachmentsParamNames:RegionManager");

            List<AttachmentType> filter = new List<AttachmentType>();
            filter.Add(AttachmentType.NotesToRaws);
            filter.Add(AttachmentType.AmountOfCreditsInEnterpriseSocialTax);
            filter.Add(AttachmentType.AmountOfCreditsInSocialTax);

            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>("TaxAttachmentsParamNames:HostFactory");
            BaseCanCloseContent host = hostFactory.CreateHost();
            _decorateHostAction(host);

            region.RequestNavigate(host.RegionName, ViewNames.Knd042AttachmentsView);
            ((IView<IKnd042AttachmentsViewModel>)region.Regions[host.RegionName].ActiveViews.Single()).ViewModel.Configure(document, continueAction, filter);

            return true;
        }
        /// <summary>
        /// Knd042 flow with NotesToRaws, AmountOfIncome and AmountOfCreditsInSocialTax. This filter
        /// alone contains AmountOfIncome, in place of the enterprise social-tax credits.
        /// </summary>
        private static bool AddAttachmentsKnd042PoyasnStr_OtchDvSrObUstDeyat_OtchPotDenSr(IAttachmentsEnviron environment)
        {
            var document = environment.GetParam<IDocument>("TaxAttachmentsParamNames:Document");
            var continueAction = environment.GetParam<Action>("TaxAttachmentsParamNames:ContinueAction");
            var region = environment.GetParam<IRegionManager>("TaxAttachmentsParamNames:RegionManager");

            var filter = new List<AttachmentType>();
            filter.Add(AttachmentType.NotesToRaws);
            filter.Add(AttachmentType.AmountOfIncome);
            filter.Add(AttachmentType.AmountOfCreditsInSocialTax);

            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>("TaxAttachmentsParamNames:HostFactory");
            BaseCanCloseContent host = hostFactory.CreateHost();
            _decorateHostAction(host);

            region.RequestNavigate(host.RegionName, ViewNames.Knd042AttachmentsView);
            ((IView<IKnd042AttachmentsViewModel>)region.Regions[host.RegionName].ActiveViews.Single()).ViewModel.Configure(document, continueAction, filter);

            return true;
        }

        /// <summary>
        /// Follows the navigate-then-publish pattern of the Buh handler, targeting
        /// PricingMessageView. The payload carries no attachment type.
        /// </summary>
        private static bool AddAttachmentSoglObCennoobrazovanii(IAttachmentsEnviron environment)
        {
            IDocument document = environment.GetParam<IDocument>("TaxAttachmentsParamNames:Document");
            Action continueAction = environment.GetParam<Action>("TaxAttachmentsParamNames:ContinueAction");
            IRegionManager region = environment.GetParam<IRegionManager>("TaxAttachmentsParamNames:RegionManager");
            IEventAggregator eventAggregator = environment.GetParam<IEventAggregator>("TaxAttachmentsParamNames:EventAggregator");
            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>("TaxAttachmentsParamNames:HostFactory");
            BaseCanCloseContent host = hostFactory.CreateHost();
            _decorateHostAction(host);

            // Must precede the publish for the same reason as in the inventory branch: the pricing
            // view has to exist before the event fires.
            region.RequestNavigate(host.RegionName, ViewNames.PricingMessageView);

            eventAggregator.GetEvent<SetDocumentForAttachmentsEvent>().Publish(
                new SetDocumentForAttachmentsEvent()
                {
                    Document = document,
                    Continuation = continueAction,
                    ViewMode = LANBEREL.FormInfrastructure.ViewMode.View
                });

            return true;
        }

        /// <summary>
        /// Navigate-then-publish again, targeting TaxMonitoringAttachView with the document, the
        /// continuation and View mode.
        /// </summary>
        private static bool AddAttachmentMonitoring(IAttachmentsEnviron environment)
        {
            IDocument document = environment.GetParam<IDocument>("TaxAttachmentsParamNames:Document");
            Action continueAction = environment.GetParam<Action>("TaxAttachmentsParamNames:ContinueAction");
            IRegionManager region = environment.GetParam<IRegionManager>("TaxAttachmentsParamNames:RegionManager");
            IEventAggregator eventAggregator = environment.GetParam<IEventAggregator>("TaxAttachmentsParamNames:EventAggregator");
            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>("TaxAttachmentsParamNames:HostFactory");
            BaseCanCloseContent host = hostFactory.CreateHost();
            _decorateHostAction(host);

            region.RequestNavigate(host.RegionName, ViewNames.TaxMonitoringAttachView);

            eventAggregator
                .GetEvent<SetDocumentForAttachmentsEvent>()
                .Publish(
                    new SetDocumentForAttachmentsEvent()
                    {
                        Document = document,
                        Continuation = continueAction,
                        ViewMode = LANBEREL.FormInfrastructure.ViewMode.View
                    });

            return true;
        }

        /// <summary>
        /// Mirrors the no-registry-id branch of the inventory handler, but with
        /// PredostMotivMnenChooseView as the chooser. It adds the chooser to the host region, and
        /// the chooser navigates that region to its chosen view name through the modal action.
        /// </summary>
        private static bool AddAttachmentPredostMotivMnen(IAttachmentsEnviron environment)
        {
            Action continueAction = environment.GetParam<Action>("TaxAttachmentsParamNames:ContinueAction");
            IDocument document = environment.GetParam<IDocument>("TaxAttachmentsParamNames:Document");
            IRegionManager region = environment.GetParam<IRegionManager>("TaxAttachmentsParamNames:RegionManager");
            IEventAggregator eventAggregator = environment.GetParam<IEventAggregator>("TaxAttachmentsParamNames:EventAggregator");
            IHostContentFactory hostFactory = environment.GetParam<IHostContentFactory>("TaxAttachmentsParamNames:HostFactory");
            BaseCanCloseContent host = hostFactory.CreateHost();
            _decorateHostAction(host);

            PredostMotivMnenChooseView item = new PredostMotivMnenChooseView(new PredostMotivMnenChooseViewModel(eventAggregator));
            item.ViewModel.SetContinuationAndDocument(document, continueAction);
            // The lambda captures host and region, so navigation requested later by the chooser
            // still targets this host's region after the method has returned.
            item.ViewModel.SetShowModalAction(
                (viewName) => { region.RequestNavigate(host.RegionName, viewName); });

            region.AddToRegion(host.RegionName, item);

            return true;
        }
    }
}
