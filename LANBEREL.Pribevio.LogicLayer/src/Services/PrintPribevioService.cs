/*
 * Sends a print request for a document to the matching printer, chosen from the document's type,
 * version and form type. Pribevio4 documents of version 0.94 are printed locally, and other
 * versions are converted by the remote update service, which returns the file that is opened.
 * Payment registries and most other types go through the PDF service under a key built from form
 * type and version, and payment registries are first checked for a blocked payment type.
 * Statements and notifications use fixed Excel printers for specific versions and form types.
 * Unsupported cases are reported through showMessageAction, not by exceptions.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Xml;
using System.Xml.Linq;
using GostCryptography.Base;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Pribevio4Print;
using LANBEREL.Pribevio.LogicLayer.NotificationPrint;
using LANBEREL.Pribevio.LogicLayer.ProactivePrint;
using LANBEREL.Pribevio.LogicLayer.StatementPrint;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Resources.Pribevio;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using TORDALOR.Utility.Misc;
using PribevioText = LANBEREL.Resources.Pribevio.Text;

namespace LANBEREL.Pribevio.LogicLayer.Services
{
    /// <summary>
    /// Сервис печати
    /// </summary>
    public class PrintPribevioService : IPrintPribevioService
    {
        /// <summary>
        /// The WCF factory is used only by PrintPribevio4, and the country regions repository only
        /// by the 0.94 Pribevio4 printer.
        /// </summary>
        private readonly IWcfFactory _wcfFactory;
        private readonly IApplicationSettingsService _settingsService;
        private readonly IPdfService _pdfService;
        private readonly ICountryRegionsRepository _countryRegionsRepository;

        /// <summary>
        /// Инициализирует экземпляр класса <see cref="PrintPribevioService"/>.
        /// </summary>
        /// <param name="wcfFactory">Серви фабрика</param>
        /// <param name="settingsService">Сервис настроек приложения</param>
        public PrintPribevioService(IWcfFactory wcfFactory, IApplicationSettingsService settingsService, 
            IPdfService pdfService, ICountryRegionsRepository countryRegionsRepository)
        {
            _wcfFactory = wcfFactory;
            _settingsService = settingsService;
            _pdfService = pdfService;
            _countryRegionsRepository = countryRegionsRepository;
        }

        /// <summary>
        /// Печатает документ
        /// </summary>
        /// <param name="actualContent">Фактическое содержимое - bzipped base64 xml</param>
        /// <param name="document">Документ</param>
        /// <param name="paramsCatalog">Данные для печати</param>
        /// <param name="showMessageAction">Действие для сообщения</param>
        public void PrintDocument(IDocument document, byte[] actualContent, IParamsCatalog<object> paramsCatalog, Action<string> showMessageAction)
        {
            // The key pairs "PRIBEVIO" with the form type's enum name and the version. Example:
            // FormType.Initial with version "1.7.7" gives "Initial_1.7.7", and a document without
            // a form type gives "_1.7.7".
            var key = new CompoundKey<string>("PRIBEVIO", string.Format("{0}_{1}", document.FormType.HasValue ? document.FormType.Value.ToString() : string.Empty, document.Version));

            switch (document.Type)
            {
                case DocumentType.Pribevio4:
                    PrintPribevio4(actualContent, document.Version, paramsCatalog);
                    break;
                case DocumentType.PaymentRegistry:
                    // A payment registry with no PDF template under this key ends here with no
                    // message shown.
                    if (_pdfService.Containts(key))
                    {
                        // Registries whose XML contains payment type 3 are refused with a message
                        // telling the user to apply in person.
                        if (!CanPrintRegistry(key, actualContent))
                        {
                            showMessageAction.Invoke("С целью назначения пособия с заявлением и документами необходимо обратиться в Территориальный орган Фонда по месту регистрации");
                            return;
                        }
                        _pdfService.GetPdfAndOpen(actualContent, key, paramsCatalog);
                    }
                    break;
                // This message type is printed by its own Excel printer, without looking up the
                // key.
                case DocumentType.MSG_104:
                    var printer = new Message104_Printer();
                    printer.Print(actualContent, paramsCatalog);
                    break;
                default:
                    if (_pdfService.Containts(key))
                    {
                        _pdfService.GetPdfAndOpen(actualContent, key, paramsCatalog);
                    }
                    else
                    {
                        showMessageAction.Invoke("Документ не может быть преобразован для печати");
                    }
                    break;
            }
        }

        /// <summary>
        /// Печатает заявление по реестру
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="actualContent">Фактическое содержимое - bzipped base64 xml</param>
        /// <param name="paramsCatalog">Данные для печати</param>
        /// <param name="showMessageAction">Действие для сообщения</param>
        public void PrintStatement(IDocument document, byte[] actualContent, IParamsCatalog<object> paramsCatalog, Action<string> showMessageAction)
        {
            IExcelPrinter printer = null;

            // Versions are matched as exact strings; only "1.7.6" and "1.7.7" have statement
            // printers. FormType.Value throws InvalidOperationException when the document has no
            // form type.
            switch (document.Version)
            {
                case "1.7.6":
                    switch (document.FormType.Value)
                    {
                        case FormType.Initializing:
                            printer = new Registry_4_176_StatementPrinter();
                            break;
                        case FormType.Initial:
                            printer = new Registry_1_176_StatementPrinter();
                            break;
                        case FormType.AmendInitializing:
                            printer = new Registry_2_176_StatementPrinter();
                            break;
                        case FormType.Amend:
                            printer = new Registry_5_176_StatementPrinter();
                            break;
                        case FormType.Individual:
                            printer = new Registry_3_176_StatementPrinter();
                            break;
                        case FormType.Payment:
                            printer = new Registry_6_176_StatementPrinter();
                            break;
                    }
                    break;
                case "1.7.7":
                    switch (document.FormType.Value)
                    {
                        case FormType.Initializing:
                            printer = new Registry_4_177_StatementPrinter();
                            break;
                        case FormType.Initial:
                            printer = new Registry_1_177_StatementPrinter();
                            break;
                        case FormType.AmendInitializing:
                            printer = new Registry_2_177_StatementPrinter();
                            break;
                        case FormType.Amend:
                            printer = new Registry_5_177_StatementPrinter();
                            break;
                        case FormType.Individual:
                            printer = new Registry_3_177_StatementPrinter();
                            break;
                        case FormType.Payment:
                            printer = new Registry_6_177_StatementPrinter();
                            break;
                    }
                    break;
            }

            // Any other version, or a form type missing from the inner switch, leaves printer null
            // and ends with this message.
            if (printer == null)
            {
                showMessageAction("Печать Заявления для данной формы не поддерживается");
                return;
            }

            printer.Print(actualContent, paramsCatalog);
        }

        /// <summary>
        /// Печатает уведомление по реестру
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="actualContent">Фактическое содержимое - bzipped base64 xml</param>
        /// <param name="paramsCatalog">Данные для печати</param>
        /// <param name="showMessageAction">Действие для сообщения</param>
        public void PrintNotification(IDocument document, byte[] actualContent, IParamsCatalog<object> paramsCatalog, Action<string> showMessageAction)
        {
            IExcelPrinter printer = null;

            // Notification printing exists only for form type Amend of version "1.7.7".
            switch (document.Version)
            {
                case "1.7.7":
                    switch (document.FormType.Value)
                    {
                        case FormType.Amend:
                            printer = new Registry_5_177_NotificationPrinter();
                            break;
                    }
                    break;
            }

            if (printer == null)
            {
                showMessageAction("Печать Уведомления для данной формы не поддерживается");
                return;
            }

            printer.Print(actualContent, paramsCatalog);
        }

        /// <summary>
        /// Parses the content as XML and searches the re-serialized text for an opening
        /// PAYMENT_TYPE tag whose value starts with 3. Being a plain substring match, it also
        /// refuses values such as "30".
        /// </summary>
        private bool CanPrintRegistry(ICompoundKey<string> key, byte[] content)
        {
            using (var stream = StreamLocator.GetTempStream(content))
            using (var reader = XmlReader.Create(stream))
            {
                var doc = XDocument.Load(reader).ToString();
                if (doc.Contains("<PAYMENT_TYPE>3"))
                {
                    return false;
                }
                return true;
            }
        }

        private void PrintPribevio4(byte[] data, string version, IParamsCatalog<object> paramsCatalog)
        {
            // Version "0.94" is rendered locally through the Excel printer; every other version
            // goes to the update service.
            if (version == "0.94")
            {
                new Pribevio4_094_Printer(_countryRegionsRepository).Print(data, paramsCatalog);
                return;
            }

            using (var proxy = _wcfFactory.CreateUpdateServiceProxy())
            using (var ms = new MemoryStream(data))
            {
                // The channel is opened explicitly before the conversion call.
                proxy.Proxy.Open();

                // The service's result stream is copied into memory and then written to a
                // temporary .pdf file, which the shell opens with its default handler.
                using (var resultContentMemoryStream = new MemoryStream())
                using (var resultContentStream = proxy.Proxy.ConvertForm4PribevioFromXmlToXls(ms))
                {
                    // A null result from the service is reported as an exception with the resource
                    // text for bad data.
                    if (resultContentStream.IsNull())
                    {
                        throw new Exception(PribevioText.OpenPribevioReportInPdfActivity_BadData);
                    }

                    resultContentStream.StreamCopyTo(resultContentMemoryStream);
                    var resultContent = resultContentMemoryStream.ToArray();

                    var path = Path.ChangeExtension(Path.GetTempFileName(), ".pdf");
                    using (var f = File.Open(path, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                    {
                        f.WriteData(resultContent);
                    }

                    System.Diagnostics.Process.Start(path);
                }
            }
        }
    }
}
