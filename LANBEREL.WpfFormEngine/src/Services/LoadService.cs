/*
 * Lets the user pick an .xml file with an open dialog. The file is then either parsed into an
 * XDocument or opened as a read-only FileStream, and the step is timed through DiagnosticStack.
 * Both methods return null when the dialog is cancelled or closed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Markup;
using Microsoft.Win32;
using System.IO;

namespace LANBEREL.WpfFormEngine.Services
{
    static class LoadService
    {
        public static XDocument LoadDocument()
        {
            XDocument doc = null;

            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.DefaultExt = ".xml";
            openDlg.Filter = "Документ (.xml)|*.xml";
            bool? savesResult = openDlg.ShowDialog();
            if (savesResult == true)
            {
                var path = openDlg.FileName;
                DiagnosticStack.Start("Загрузка файла");

                // IgnoreWhitespace drops whitespace-only text between elements. A null XmlResolver
                // stops the parser from fetching external resources while DTDs are processed.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null, IgnoreWhitespace = true };
                using (var reader = XmlReader.Create(path, settings))
                {
                    doc = XDocument.Load(reader);
                }
                DiagnosticStack.End();
            }

            return doc;
        }

        public static Stream LoadStream()
        {
            Stream stream = null;

            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.DefaultExt = ".xml";
            openDlg.Filter = "Документ (.xml)|*.xml";
            bool? savesResult = openDlg.ShowDialog();

            if (savesResult == true)
            {
                var path = openDlg.FileName;

                DiagnosticStack.Start("Загрузка файла");

                // The stream stays open on return; the caller owns it and must dispose it. The
                // timing covers only opening the file.
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                stream = fs;

                DiagnosticStack.End();
            }

            return stream;
        }
    }
}
