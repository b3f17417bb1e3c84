/*
 * Prints an FSGS form through the nalog print service and opens the result. The stored proxy-usage
 * setting is first turned into a ProxySettings value. The stream's bytes are then sent to the
 * service, and the returned bytes are written to a temporary .pdf file that is opened with the
 * shell. The content stream is left at position 0 afterwards. Other printing comes from the
 * PrintFacade base, built from the PDF, text and visual services.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using NalogProxy.Entities;
using NalogProxy.NalogPrint;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.PrintDocuments.PrintTextService;
using LANBEREL.PrintDocuments.PrintVisualService;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    public class FsgsPrintFacade : PrintFacade, IFsgsPrintFacade
    {
        private readonly INalogPrintService _nalogPrintService;
        private readonly IFsgsSettingsService _settings;

        public FsgsPrintFacade(IPdfService pdfService, IPrintTextService printTextService, IPrintVisualService printVisualService, 
            INalogPrintService nalogPrintService, IFsgsSettingsService settings)
            : base(pdfService, printTextService, printVisualService)
        {
            _nalogPrintService = nalogPrintService;
            _settings = settings;
        }

        public void PrintForm(Stream content)
        {
            // Starts as None; every case of the switch below assigns it or throws.
            var proxySetting = ProxySettings.None;

            // The setting holds the int value of a ProxyUsageType, so each case casts the enum
            // member to compare.
            switch (_settings.GetSetting<int>("inf:ProxyUsage"))
            {
                case (int)ProxyUsageType.NoProxy:
                    proxySetting = ProxySettings.None;
                    break;

                case (int)ProxyUsageType.UseDefault:
                    proxySetting = ProxySettings.Default;
                    break;

                case (int)ProxyUsageType.UseCustom:
                    proxySetting = ProxySettings.Custom(
                        new Uri(string.Format("http://{0}:{1}", 
                            _settings.GetSetting<string>("inf:ProxyServerHost"),
                            _settings.GetSetting<int>("inf:ProxyServerPort"))), 
                            _settings.GetSetting<string>("inf:ProxyServerLogin"),
                            _settings.GetSetting<string>("inf:ProxyServerPass"));
                    break;

                default:
                    // Any int with no matching ProxyUsageType case stops printing before anything
                    // is sent.
                    throw new Exception("Неизвестный тип настройки прокси");
            }

            // Rewinds so that ReadAllBytes reads from the start of the stream.
            content.Position = 0;
            try
            {
                var res = _nalogPrintService.PrintFsgsForm(content.ReadAllBytes(), proxySetting);
                
                // GetTempFileName creates an empty .tmp file. ChangeExtension only yields a path
                // with the .pdf extension, and WriteAllBytes then creates that file.
                String fileName = Path.ChangeExtension(Path.GetTempFileName(), ".pdf");
                File.WriteAllBytes(fileName, res);
                // Opens the PDF in the application associated with .pdf. ErrorDialog makes Windows
                // show a dialog if the file cannot be opened.
                Process.Start(new ProcessStartInfo { FileName = fileName, ErrorDialog = true });
            }
            finally
            {
                // Runs whether or not printing threw.
                content.Position = 0;
            }
        }

        /// <summary>
        /// Loads the LANBEREL.Resources assembly by name and opens the XSLT resource from it.
        /// GetManifestResourceStream gives null if the resource name is not found.
        /// </summary>
        protected Stream ReportXslStream
        {
            get { return Assembly.Load("LANBEREL.Resources").GetManifestResourceStream("LANBEREL.Resources.Fsgs.FormXsl.Report.xslt"); }
        }
    }
}
