/*
 * Shows Windows Forms file and folder dialogs modally and returns the dialog result paired with
 * the chosen path; each dialog is disposed after use.
 */
using System.IO;
using System.Windows.Forms;

namespace LANBEREL.Utility.Services
{
    public class DialogService : IDialogService
    {
        public Pair<DialogResult, string> ExecuteSelectFileDialog(string filter)
        {
            using (var dialog = new OpenFileDialog { Filter = filter, CheckFileExists = true })
            {
                var result = dialog.ShowDialog();
                // The path is returned whatever the result, so callers must check the DialogResult
                // before using it.
                return new Pair<DialogResult, string>(result, dialog.FileName);
            }
        }

        public Pair<DialogResult, string> ExecuteSaveFileDialog(string fileName)
        {
            using (var dialog = new SaveFileDialog { FileName = fileName, OverwritePrompt = true })
            {
                var extension = Path.GetExtension(fileName);
                if (!string.IsNullOrEmpty(extension))
                {
                    dialog.DefaultExt = extension.TrimStart('.');
                    // The filter shows only files with the suggested name's extension: report.xml
                    // gives "*.xml|*.xml" and the default extension xml.
                    dialog.Filter = string.Format("*{0}|*{0}", extension);
                }
                var result = dialog.ShowDialog();
                return new Pair<DialogResult, string>(result, dialog.FileName);
            }
        }

        public Pair<DialogResult, string> ExecuteSelectFolderDialog()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                var result = dialog.ShowDialog();
                return new Pair<DialogResult, string>(result, dialog.SelectedPath);
            }
        }
    }
}
