/*
 * Shows the signatures of one document in a dialog and lets the user check, save or print them.
 * The data arrives through a ShowSignInfoEvent that the constructor subscribes to. Its handler
 * stores the document, signatures, save callback and exchange in fields that every command then
 * reads, so commands run before that event find those fields null. Each signature's certificate is
 * pulled from its detached CMS data against the document content, and the certificate's subject
 * fields are parsed into a dictionary. Closing unsubscribes from the event and raises
 * CanCloseDialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Crypto;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.FormInfrastructure.Formservice.Facade;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Factories;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

using System.Security.Cryptography.X509Certificates;
using LANBEREL.InfoServiceProxy.FEOnlineEdoService;

namespace LANBEREL.Edo.Module.Views
{
	internal class EdoSignInfoViewModel : WithCommandsViewModel, IEdoSignInfoViewModel
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly ILoggerFacade _logger;
		private readonly ISignatureCheckService _signatureCheckService;
		private readonly IEdoUoWService _uowService;
		private readonly IEdoDalFacade _dalFacade;
		private readonly IPrintDocumentService _printDocumentService;
		private readonly IFormSchemasFacade _formSchemasFacade;
		private readonly IDocumentParamsCatalogFactory _paramsFactory;

		/// <summary>
		/// Backs CanCloseDialog; only CloseHandler sets it, and always to true.
		/// </summary>
		private bool _canClose;
		/// <summary>
		/// Set only by ShowAttachmentSignInfoEventHandler from the event argument, together with
		/// the three fields below.
		/// </summary>
		private IEdoExchangeMember _document;
		private IEnumerable<ISignature> _signs;
		/// <summary>
		/// May be null when the event supplies no callback, so callers test it before invoking.
		/// </summary>
		private Action _saveDocAction;
		private IDocumentExchange _exchange;

		public EdoSignInfoViewModel(IEventAggregator eventAggregator, ILoggerFacade logger, ISignatureCheckService signatureCheckService
			, IEdoUoWService uowService, IEdoDalFacade dalFacade, IPrintDocumentService printDocumentService, IFormSchemasFacade formSchemasFacade, IDocumentParamsCatalogFactory paramsFactory)
		{
			_eventAggregator = eventAggregator;
			_logger = logger;
			_signatureCheckService = signatureCheckService;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_printDocumentService = printDocumentService;
			_formSchemasFacade = formSchemasFacade;
			_paramsFactory = paramsFactory;
			ErrorDialog = new UserDialogRequest();
			ConfigureCommands();
			SubscribeEvents();
		}

		public bool KeepAlive
		{
			get { return false; }
		}

		public bool CanCloseDialog
		{
			get { return _canClose; }
			private set
			{
				_canClose = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		public IEnumerable<ISignInfoAdapter> Signatures { get; private set; }

		public UserDialogRequest ErrorDialog { get; private set; }

		private void ConfigureCommands()
		{
			_commands["Close"] = new DelegateCommand(CloseHandler);
			_commands["Print"] = new DelegateCommand(PrintHandler);
			_commands["DownloadSign"] = new DelegateCommand<ISignInfoAdapter>(DownloadSignHandler);
			_commands["CheckSign"] = new DelegateCommand<ISignInfoAdapter>(CheckSignHandler);
		}

		/// <summary>
		/// Compares IsCorrect before and after Check, which relies on Check updating the signature
		/// object in place. The save callback and adapter refresh run only when the result changed,
		/// so rechecking an already known result does not save again.
		/// </summary>
		private void CheckSignHandler(ISignInfoAdapter signAdapter)
		{
			var sign = signAdapter.AdaptedItem;
			var oldIsCorrect = sign.IsCorrect;
			_signatureCheckService.Check(sign, _document);
			if (oldIsCorrect != sign.IsCorrect)
			{
				if (_saveDocAction != null)
					_saveDocAction();
				signAdapter.Refresh();
			}
			// A failed check shows the signature's ReasonIncorrect in the error dialog, whether or
			// not the result changed.
			if (!sign.IsCorrect.Value)
			{
				ErrorDialog.Raise(string.Format("Ошибка проверки подписи: {0}", sign.ReasonIncorrect));
			}
		}

		/// <summary>
		/// The if without braces governs the whole try/catch, so nothing is written or reported
		/// when the dialog is cancelled.
		/// </summary>
		private void DownloadSignHandler(ISignInfoAdapter signAdapter)
		{
			var sign = signAdapter.AdaptedItem;
			var saveDialog = new SaveFileDialog { FileName = sign.Name, Title = "Сохранить подпись" };
			if(saveDialog.ShowDialog() == DialogResult.OK)
			try
			{
				using (var f = System.IO.File.Create(saveDialog.FileName))
				{
				   // The position is reset before the copy so the whole stream is written, and
				   // after it so later verification or printing reads from the start.
				   sign.Content.Position = 0;
				   sign.Content.StreamCopyTo(f);
				   sign.Content.Position = 0;
				}
			}
			catch(Exception e)
			{
				ErrorDialog.Raise(e.Message);
			}
		}

		private void CloseHandler()
		{
			// Unsubscribing first stops this instance from taking later ShowSignInfoEvent
			// publications once the dialog is closing.
			UnsubscribeEvents();
			CanCloseDialog = true;
		}

		/// <summary>
		/// Uses the form print service when the content matches a known form schema, and otherwise
		/// asks the web service for a PDF with signature stamps. Any exception on either path is
		/// shown in the error dialog.
		/// </summary>
		private void PrintHandler()
		{
		    try
		    {
                var formInfo = _formSchemasFacade.DetectForm(_document.Content);

                if (formInfo != null)
                {
                    _printDocumentService.Print(_document, _exchange, _document.Content.ReadAllBytes(), formInfo.Key, _paramsFactory.CreateCatalog(_exchange.AssociatedConnection, _exchange.TargetContractingParty, _document, _signs));
                }
                else
                {
                    using (var client = new EdoControllerPortTypeClient())
                    {
                        ICollection<wsSignatureStampData> sign = new List<wsSignatureStampData>();
                        // A signature whose certificate cannot be extracted gets no stamp. For the
                        // others, missing issuer CN or subject O, G or SN fields become empty
                        // strings.
                        foreach (var signer in _signs)
                        {
                            var cert = GetCertFromSign(signer, _document);
                            if (cert != null)
                            {
                                var props = GetCertFiledProperties(cert.Subject);
                                sign.Add(new wsSignatureStampData()
                                {
                                    issuerCN = GetCertFiledProperties(cert.Issuer).GetValueAs("CN") ?? String.Empty,
                                    serialNumber = cert.SerialNumber,
                                    validFrom = cert.GetEffectiveDateString(),
                                    validTo = cert.GetExpirationDateString(),
                                    ownerO = props.GetValueAs("O") ?? String.Empty,
                                    ownerG = props.GetValueAs("G") ?? String.Empty,
                                    ownerSN = props.GetValueAs("SN") ?? String.Empty
                                });

                            }
                        }

                        // The content goes as Base64 and the reply is decoded from Base64 into the
                        // PDF bytes.
                        var data =
                            client.PrintPdfWithSignatures(
                                Convert.ToBase64String(_document.Content.ReadAllBytes()),
                                _document.OriginalName, false, false, sign.ToArray());
        
                        // Names the file after the original with a .pdf extension in the temp
                        // folder, so "act.xml" becomes "act.pdf". WriteAllBytes overwrites any
                        // earlier file of that name.
                        var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(),
                            System.IO.Path.GetFileNameWithoutExtension(_document.OriginalName) + ".pdf");
                        System.IO.File.WriteAllBytes(path, Convert.FromBase64String(data));

                        // Opens the PDF with the application the shell associates with the file.
                        System.Diagnostics.Process.Start(path);
                    }
                }
            }
            catch (Exception e)
		    {
		        ErrorDialog.Raise(e.Message);
		    }
		}

		private void SubscribeEvents()
		{
			_eventAggregator.GetEvent<ShowSignInfoEvent>().Subscribe(ShowAttachmentSignInfoEventHandler);
		}

		private void UnsubscribeEvents()
		{
			_eventAggregator.GetEvent<ShowSignInfoEvent>().Unsubscribe(ShowAttachmentSignInfoEventHandler);
		}

		private void ShowAttachmentSignInfoEventHandler(ShowSignInfoEventArg arg)
		{
			_document = arg.Document;
			_signs = arg.Signatures;
			_saveDocAction = arg.SaveDocAction;
			_exchange = arg.Exchange;
            // ToList forces the lazy Select to run inside the read-only scope. Without it,
            // certificate extraction would run later, when the view enumerates Signatures after
            // the scope is disposed.
            using (_uowService.GetReadonlyScope())
            {
                Signatures =
                    _signs.Select(s =>
                    {
                        var cert = GetCertFromSign(s, _document);
                        // A signature whose certificate cannot be extracted gets a null property
                        // dictionary, because GetCertFiledProperties returns null for a null
                        // subject.
                        return new SignInfoAdapter(s, GetCertFiledProperties(cert == null ? null : cert.Subject));
                    }).Cast<ISignInfoAdapter>().ToList();
            }
		    RaisePropertyChanged(() => Signatures);
		}

		/// <summary>
		/// Verifies the signature stream as detached CMS over the document stream and returns the
		/// certificate written through the ref argument. Failures are logged rather than thrown, so
		/// the caller gets null unless Verify has already set the certificate.
		/// </summary>
		private X509Certificate2 GetCertFromSign(ISignature sign, IEdoExchangeMember document)
		{
			X509Certificate2 cert = null;
			sign.Content.Position = 0;
			document.Content.Position = 0;
			try
			{
				CMS.Verify(ref cert, sign.Content, document.Content, true, null);
			}
			catch (Exception e)
			{
				_logger.Log(e.Message, Category.Exception, Priority.Medium);
			}
			finally
			{
				// Both streams are rewound even after a failure, because the same streams are read
				// again by later checks, downloads and prints.
				sign.Content.Position = 0;
				document.Content.Position = 0;
			}

			return cert;
		}

		private IDictionary<string, string> GetCertFiledProperties(string certField)
		{
            // A null or empty field text returns null rather than an empty dictionary.
            if (string.IsNullOrEmpty(certField))
			    return null;
			// Splits the subject or issuer text on ", " outside quotes and keeps only pieces with '=', keyed by
			// the text before the first '='. Example: "CN=A, O=\"B, C\"" gives CN→A, O→B, C.
			// For a repeated key such as two OU entries, the first value is kept.
			return Regex.Split(certField, ", (?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)")
												 .Where(s => s.Contains('='))
												 .GroupBy(s => s.Substring(0, s.IndexOf('=')))
												 .ToDictionary(g => g.Key, g => FixQuotes(g.First().Substring(g.Key.Length + 1)));
		}

		/// <summary>
		/// Removes one pair of surrounding quotes, then turns each doubled quote into a single one.
		/// Example: "A ""B""" becomes A "B". A lone quote character has length 1 and is left as it
		/// is.
		/// </summary>
		private string FixQuotes(string source)
		{
			var result = source;
			if (result.Length > 1 && result.FirstOrDefault() == '"' && result.LastOrDefault() == '"')
			{
				result = result.Substring(1, result.Length - 2);
			}
			return result.Replace("\"\"", "\"");
		}
	}
}
