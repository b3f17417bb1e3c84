/*
 * Backs the wizard's print step. It waits for a StepEvent of type Print and takes its
 * WizardContext. From that context it chooses which HTML documents the user must print and whether
 * any certificate request belongs to a signer. Print commands read those files from Helper's
 * registration folder and hand them to IPdfService, which turns them into PDF and opens them;
 * failures are reported through ErrorEvent. GoPrev and GoNext navigate the wizard region to the
 * send-requests or setup step and publish a StepEvent carrying the same context onward, while
 * Cancel sends the context's host region name in a CloseEvent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Wizard;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    public class PrintStepViewModel : WithCommandsViewModel, IRegionMemberLifetime
    {
        #region DI

        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IInfrastructureActivitiesSet _infrastructureActivities;
        private readonly IHostContentFactory _hostFactory;
        private readonly IUnityContainer _container;
        private readonly IPdfService _pdfService;
        /// <summary>
        /// Null until the first Print StepEvent arrives; the commands and NeedManagerCertificate
        /// read from it.
        /// </summary>
        private WizardContext _context;

        #endregion

        #region Properties

        public bool NeedManagerCertificate
        {
            // False while no context is set; otherwise it is the flag stored in the context under
            // this key.
            get { return _context != null && _context.GetItem<bool>("NeedManagerCertificate"); }
        }

        /// <summary>
        /// KeepAlive false tells Prism to remove this view from its region once it is deactivated,
        /// instead of keeping it for reuse.
        /// </summary>
        public bool KeepAlive { get { return false; } }

        /// <summary>
        /// Each entry pairs a description with a file name; the file names match Helper.Cert,
        /// Helper.ActFileName and Helper.ContractFileName.
        /// </summary>
        private List<Document> _documents;
        public List<Document> Documents
        {
            get { return _documents; }
            private set
            {
                _documents = value;
                RaisePropertyChanged(() => Documents);
            }
        }

        /// <summary>
        /// AgreeToSign and DocumentsPrinted are public flags that feed the GoNext predicate;
        /// setting either only raises PropertyChanged.
        /// </summary>
        private bool _agreeToSign;
        public bool AgreeToSign
        {
            get { return _agreeToSign; }
            set
            {
                _agreeToSign = value;
                RaisePropertyChanged(() => AgreeToSign);
            }
        }

        private bool _documentsPrinted;
        public bool DocumentsPrinted
        {
            get { return _documentsPrinted; }
            set
            {
                _documentsPrinted = value;
                RaisePropertyChanged(() => DocumentsPrinted);
            }
        }

        private string _source;
        public string Source
        {
            get { return _source; }
            set
            {
                _source = value;
                RaisePropertyChanged(() => Source);
            }
        }

        /// <summary>
        /// True when any certificate request's requisite is marked as signer; recomputed on each
        /// Print step event.
        /// </summary>
        public bool IsSelfSigner { get; private set; }

        #endregion

        #region Request

        public CanCloseUserDialogRequestt ProgressReportRequest { get; private set; }
        public CanCloseUserDialogRequestt EditCompanyDialog { get; private set; }

        #endregion

        public PrintStepViewModel(IEventAggregator eventAggregator, IRegionManager regionManager,
            IHostContentFactory hostFactory, IUnityContainer container, IInfrastructureActivitiesSet infrastructureActivities, IPdfService pdfService)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _container = container;
            _infrastructureActivities = infrastructureActivities;
            _pdfService = pdfService;

            ProgressReportRequest = new CanCloseUserDialogRequestt();
            EditCompanyDialog = new CanCloseUserDialogRequestt();

            ConfigureCommands();
            SubscribeEvents();
        }

        #region Configurations

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<StepEvent>().Subscribe(s =>
            {
                // Events for every other step type are ignored.
                if(s.Type != StepType.Print) return;

                _context = s.Context;
                // NeedManagerCertificate reads from the context just assigned, so the value
                // written here is the one that context already held.
                _context.AddItem("NeedManagerCertificate", NeedManagerCertificate);
                RaisePropertyChanged(() => NeedManagerCertificate);

                // With a manager certificate only the certificate copy is listed; otherwise the
                // act, the contract and the certificate copy are listed.
                if (NeedManagerCertificate)
                {
                    Documents = new List<Document>
                    {
                        new Document("Копия сертификата ключа подписи", "cert.html"),
                    };
                }
                else
                {
                    Documents = new List<Document>
                    {
                        new Document("Акт", "formalnote.html"),
                        new Document("Договор", "contract.html"),
                        new Document("Копия сертификата ключа подписи", "cert.html"),
                    };
                }

                // With no requests, Any yields false, so IsSelfSigner is false.
                var certificaesRequests = new CertificatesRequests(true);
                IsSelfSigner = certificaesRequests.Requests.Any(r => r.Requisite.IsSigner);
                RaisePropertyChanged(() => IsSelfSigner);
            });
        }

        private void ConfigureCommands()
        {
            Commands["GoPrev"] = new DelegateCommand(GoPrev);
            // Next is allowed only after printing and, unless a manager certificate is needed,
            // only when the user agrees to sign. For example, NeedManagerCertificate false,
            // AgreeToSign true and DocumentsPrinted false give false.
            Commands["GoNext"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(GoNext, () => (NeedManagerCertificate || AgreeToSign) && DocumentsPrinted));

            Commands["Cancel"] = new DelegateCommand(() =>
            {
                // The host region name comes from the context, so Cancel relies on a Print event
                // having set it.
                _eventAggregator.GetEvent<CloseEvent>().Publish(_context.GetItem<string>("HostRegionName"));
            });

            Commands["PrintCertificate"] = new DelegateCommand(() =>
            {
                try
                {
                    var pinCodesPath = Helper.FullPath(Helper.PinCodes);
                    // XDocument.Load needs cert.html to be well-formed XML; a parse error lands in
                    // the catch below and is published as an ErrorEvent.
                    var certDoc = XDocument.Load(Helper.FullPath(Helper.Cert));
                    // The style attribute of the first element, in document order, whose pki
                    // prefix maps to the expected namespace is overwritten with a fixed width,
                    // font and a page break after it, so anything printed after it starts on a new
                    // page.
                    var certificateElement = certDoc.Descendants().FirstOrDefault(e =>
                        e.GetNamespaceOfPrefix("pki") ==
                        "http://www.cryptopro.ru/2001/Schema/WD1-PKI");
                    if (certificateElement != null)
                    {
                        certificateElement.Attribute("style").Value =
                            "width: 24cm; font-family: Verdana; font-size: 9pt; page-break-after: always";
                    }

                    // The edited document goes to a temporary stream from StreamLocator and is
                    // never written back to cert.html.
                    using (Stream certStream = StreamLocator.GetTempStream())
                    {
                        using (var writer = XmlWriter.Create(certStream))
                        {
                            certDoc.Save(writer);
                            // Flush pushes the writer's buffered output into certStream before it
                            // is rewound, and Position = 0 lets the PDF service read from the
                            // start; without the flush the stream could be incomplete.
                            writer.Flush();
                            certStream.Position = 0;

                            // When device.html exists, both streams go into one combined PDF with
                            // the certificate first; otherwise only the certificate is converted.
                            if (!File.Exists(pinCodesPath))
                            {
                                _pdfService.GetPdfFromHtmlAndOpen(certStream);
                            }
                            else
                            {
                                using (Stream pinCodesStream = new FileStream(pinCodesPath, FileMode.Open))
                                {
                                    _pdfService.GetPdfFromHtmlsAndOpen(new[] {certStream, pinCodesStream});
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _eventAggregator.GetEvent<ErrorEvent>().Publish(ex.FullMessage());
                }
            });
            // FileMode.Open throws if contract.html is missing; the catch turns that into an
            // ErrorEvent carrying FullMessage's text.
            Commands["PrintContract"] = new DelegateCommand(() =>
            {
                try
                {
                    using (Stream stream = new FileStream(Helper.FullPath(Helper.ContractFileName), FileMode.Open))
                    {
                        _pdfService.GetPdfFromHtmlAndOpen(stream);
                    }
                }
                catch (Exception ex)
                {
                    _eventAggregator.GetEvent<ErrorEvent>().Publish(ex.FullMessage());
                }
            });
            // Same pattern as PrintContract, applied to formalnote.html.
            Commands["PrintAct"] = new DelegateCommand(() =>
            {
                try
                {
                    using (Stream stream = new FileStream(Helper.FullPath(Helper.ActFileName), FileMode.Open))
                    {
                        _pdfService.GetPdfFromHtmlAndOpen(stream);
                    }
                }
                catch (Exception ex)
                {
                    _eventAggregator.GetEvent<ErrorEvent>().Publish(ex.FullMessage());
                }
            });
        }

        #endregion

        #region Methods

        private void GoPrev()
        {
            // The region navigates back and the StepEvent carries the unchanged context to the
            // send-requests step; unlike GoNext, exceptions here are not caught.
            _regionManager.RequestNavigate("inf:CrmRegWizardRegion", ViewNames.CrmRegWizardWithContract_SendRequestsStepView);
            _eventAggregator.GetEvent<StepEvent>().Publish(new StepEvent.Payload(StepType.SendRequests, _context));
        }

        private void GoNext()
        {
            try
            {
                // Navigates to the setup step first, then publishes the Setup StepEvent so that
                // step receives this context; any exception from either call is reported as an
                // ErrorEvent.
                _regionManager.RequestNavigate("inf:CrmRegWizardRegion", ViewNames.CrmRegWizardWithContract_SetupStepView);
                _eventAggregator.GetEvent<StepEvent>().Publish(new StepEvent.Payload(StepType.Setup, _context));
            }
            catch (Exception ex)
            {
                _eventAggregator.GetEvent<ErrorEvent>().Publish(ex.FullMessage());
            }
        }

        #endregion

        /// <summary>
        /// Pairs a display description with the name of a file in the registration folder.
        /// </summary>
        public class Document
        {
            public string Description { get; set; }
            public string FileName { get; set; }

            public Document(string description, string fileName)
            {
                Description = description;
                FileName = fileName;
            }
        }
    }
}
