/*
 * Asks for a target .xml path with a save dialog and writes the document there, replacing any
 * existing file; cancelling writes nothing.
 */
using System.Xml.Linq;
using Microsoft.Win32;

namespace LANBEREL.WpfFormEngine.Services
{
    static class SaveService
    {
        public static void SaveDocument(XDocument doc)
        {
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.DefaultExt = ".xml";
            saveDlg.Filter = "Документ (.xml)|*.xml";
            bool? savesResult = saveDlg.ShowDialog();
            if (savesResult == true)
            {
                string path = saveDlg.FileName;

                doc.Save(path);
            }
        }
    }
}
