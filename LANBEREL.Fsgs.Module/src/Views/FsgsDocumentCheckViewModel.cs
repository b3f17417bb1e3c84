/*
 * Shows the results of a document check and lets the user filter, hide, print or save them as
 * text. Assigning CheckResult stores the full list, notifies CheckResult and ErrCount, and turns
 * ShowCheckResults on. The getter returns either every entry or only error and parsing-error
 * entries, depending on ShowAllCheckResult, so toggling that flag only re-raises notification.
 * Printing and saving both number the currently visible entries through GetErrorDescription, so
 * their output follows the filter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LANBEREL.Fsgs.LogicLayer.Entities.Document;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.PrintDocuments;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Fsgs.Module.Views
{
    internal class FsgsDocumentCheckViewModel :
       WithCommandsViewModel, IFsgsDocumentCheckViewModel
    {
        private readonly IFsgsPrintFacade _printFacade;
        private readonly ILoggerFacade _logger;
        private IEnumerable<IControlCheckResult> _checkResult;
        private bool _showAllCheckResult;
        private bool _showCheckResults;

        public FsgsDocumentCheckViewModel(IFsgsPrintFacade printFacade, ILoggerFacade logger)
        {
            _printFacade = printFacade;
            _logger = logger;
            ConfigureCommands();
        }

        public bool KeepAlive => false;

        /// <summary>
        /// Counts error and parsing-error entries among the visible results. Because the filter
        /// keeps those kinds either way, the count does not depend on ShowAllCheckResult. It
        /// returns 0 before any result is set.
        /// </summary>
        public int ErrCount => CheckResult == null? 
            0 : CheckResult.Count(r => r.CheckResultType == ControlCheckResultType.ParsingError || r.CheckResultType == ControlCheckResultType.Error);

        public IEnumerable<IControlCheckResult> CheckResult
        { 
            get
            {
                // A new filtered list is built on every read, so each Count or ElementAt call on
                // CheckResult re-filters _checkResult. A null list stays null.
                return _checkResult?.Where(r => ShowAllCheckResult || IsCheckError(r))?.ToList();
            }
            set
            {
                _checkResult = value;
                RaisePropertyChanged(() => CheckResult);
                RaisePropertyChanged(() => ErrCount);
                // Setting results always shows the panel, even for an empty list; HideDetails
                // turns it off again.
                ShowCheckResults = true;
            }
        }

        /// <summary>
        /// Показать все результаты контроля
        /// </summary>
        public bool ShowAllCheckResult
        {
            get { return _showAllCheckResult; }
            set
            {
                _showAllCheckResult = value;
                RaisePropertyChanged(() => ShowAllCheckResult);
                RaisePropertyChanged(() => CheckResult);
            }
        }

        /// <summary>
        /// Показывать результаты контроля
        /// </summary>
        public bool ShowCheckResults
        {
            get { return _showCheckResults; }
            set
            {
                _showCheckResults = value;
                RaisePropertyChanged(() => ShowCheckResults);
            }
        }

        private void ConfigureCommands()
        {
            _commands["HideDetails"] = new DelegateCommand(HandleHide);
            _commands["SaveTalmetraResultsToText"] = new DelegateCommand(SaveTalmetraResultsToText);
            // The wrapper re-evaluates CanPrintTalmetraResult so printing is disabled while there are
            // no visible results.
            _commands["PrintTalmetraResult"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(PrintTalmetraResults, CanPrintTalmetraResult));
        }

        private void HandleHide()
        {
            ShowCheckResults = false;
        }

        private void PrintTalmetraResults()
        {
            var headerString = "Результаты проверки ФЛК";
            // The header comes first, then a line with an empty string, then one line for each
            // visible result.
            var drawings = new List<DrawString> { new DrawString(headerString, true, 16, 300, 75) };
            drawings.Add(new DrawString(string.Empty, false, 12, 10, 0));
            // Numbering starts at 1: the third visible entry prints as "3. [type] -
            // [description]".
            for (int i = 0; i < CheckResult.Count(); i++)
            {
                drawings.Add(new DrawString(GetErrorDescription(CheckResult.ElementAt(i), i+1), false, 12, 40, 0));
            }
            _printFacade.PrintText(drawings, 90);
        }

        private bool CanPrintTalmetraResult()
        {
            // This is false before any results are set. It is also false when the filter leaves
            // nothing visible, for example when only non-error entries exist and
            // ShowAllCheckResult is off.
            return CheckResult != null && CheckResult.Count() > 0;
        }

        private void SaveTalmetraResultsToText()
        {
            // An empty path means the dialog was not confirmed, and nothing is written.
            var path = GetFilePath();
            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    using (var stream = File.Create(path))
                    {
                        WriteTalmetra(CheckResult, stream);
                    }
                }
                catch (Exception e)
                {
                    // Any failure while creating or writing the file is only logged by its
                    // message.
                    _logger.Log(e.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Priority.Medium);
                }
            }
        }

        private bool IsCheckError (IControlCheckResult checkAdapter) =>
            checkAdapter.CheckResultType.IsAnyOf(new[] { ControlCheckResultType.Error, ControlCheckResultType.ParsingError });

        private string GetFilePath()
        {
            var browser = new SaveFileDialog();
            {
                // The dialog offers only .txt files and proposes a fixed file name. Any result
                // other than OK returns an empty string.
                browser.InitialDirectory = @"c:\";
                browser.Filter = "Файлы TXT (*.txt)|*.txt";
                browser.FileName = @"Контроль.txt";

                if (browser.ShowDialog() == DialogResult.OK)
                {
                    return browser.FileName;
                }
            }
            return string.Empty;
        }

        private void WriteTalmetra(IEnumerable<IControlCheckResult> talmetra, Stream stream)
        {
            byte[] writeData = null;
            // Each numbered line is encoded with the Windows1251 encoding and written in order,
            // with no preamble bytes. If nothing is visible, only the "no errors found" message is
            // written.
            for (var i = 0; i < talmetra.Count(); i++)
            {
                writeData = Encodings.Windows1251.GetBytes(GetErrorDescription(talmetra.ElementAt(i), i+1));
                stream.Write(writeData, 0, writeData.Length);
            }
            if (talmetra.Count() == 0)
            {
                writeData = Encodings.Windows1251.GetBytes("Ошибок не обнаружено.");
                stream.Write(writeData, 0, writeData.Length);
            }
        }

        private string GetErrorDescription(IControlCheckResult talmetraError, int number)
        {
            // The entry type is turned into its StringValueAttribute text, and every line ends
            // with Environment.NewLine. For example, number 2 yields "2. [type] - [description]"
            // followed by a newline.
            var errorTypeString = talmetraError.Type.ToAttributeValue<StringValueAttribute, string>(e => e.StringValue);
            return $"{number}. [{errorTypeString}] - [{talmetraError.Description}]{Environment.NewLine}";
        }
    }
}
