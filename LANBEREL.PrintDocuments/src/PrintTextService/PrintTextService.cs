/*
 * Prints either one string or a list of DrawString lines on a printer the user picks in a
 * PrintDialog, and prints nothing unless the dialog returns OK. Each public overload stores its
 * input in fields and then calls PrintDocument.Print. The PrintPage event then runs one of the two
 * private handlers, which read those fields back. The list path lays lines out down the page and
 * spreads them over several pages, using _listPrintIndex to resume where the last page stopped.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.PrintDocuments.PrintTextService
{
    public class PrintTextService : IPrintTextService
    {
        private IEnumerable<DrawString> _drawStringArrayToPrint;
        private string _textToPrint;

        /// <summary>
        /// Used by the single-string overloads until the font-and-brush overload replaces them.
        /// </summary>
        private System.Drawing.Font _defaultFont;
        private System.Drawing.Brush _defaultBrush;

        /// <summary>
        /// Index of the next DrawString to print. It lives between PrintPage events so each new
        /// page continues from the item that did not fit on the previous one.
        /// </summary>
        int _listPrintIndex;

        public PrintTextService()
        {
            _defaultFont = new Font(new FontFamily("Times New Roman"), 20);
            _defaultBrush = new SolidBrush(Color.Black);
        }

        public void PrintText(string textToPrint)
        {
            _textToPrint = textToPrint;
            using (var dialogPreview = new PrintDialog())
            {
                if (dialogPreview.ShowDialog() == DialogResult.OK)
                {
                    System.Drawing.Printing.PrintDocument printDocument1 = new System.Drawing.Printing.PrintDocument();
                    printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintPage);
                    printDocument1.DocumentName = "Document1";
                    printDocument1.PrinterSettings = dialogPreview.PrinterSettings;
                    printDocument1.Print();
                }
            }
        }

        public void PrintText(IEnumerable<DrawString> stringArrayToPrint, int? maxLineLength = null)
        {
            // Reset before each job, or a second job would start after the items the previous job
            // had already printed.
            _listPrintIndex = 0;
            _drawStringArrayToPrint = stringArrayToPrint;

            using (var dialogPreview = new PrintDialog())
            {
                if (dialogPreview.ShowDialog() == DialogResult.OK)
                {
                    System.Drawing.Printing.PrintDocument printDocument1 = new System.Drawing.Printing.PrintDocument();
                    // The lambda captures maxLineLength so the handler receives it on every page.
                    printDocument1.PrintPage += (s, e) => PrintDrawStringArray(s, e, maxLineLength);
                    printDocument1.DocumentName = "Document1";
                    printDocument1.PrinterSettings = dialogPreview.PrinterSettings;
                    printDocument1.Print();
                }
            }
        }

        public void PrintText(string textToPrint, System.Drawing.Font font, System.Drawing.Brush brush)
        {
            _textToPrint = textToPrint;
            // These overwrite the defaults for this instance, so later calls of the plain
            // single-string overload keep this font and brush.
            _defaultFont = font;
            _defaultBrush = brush;

            using (var dialogPreview = new PrintDialog())
            {
                if (dialogPreview.ShowDialog() == DialogResult.OK)
                {
                    System.Drawing.Printing.PrintDocument printDocument1 = new System.Drawing.Printing.PrintDocument();
                    printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintPage);
                    printDocument1.DocumentName = "Document1";
                    printDocument1.PrinterSettings = dialogPreview.PrinterSettings;
                    printDocument1.Print();
                }
            }
        }

        private void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // HasMorePages stays false, so the text goes on a single page starting at the origin.
            e.Graphics.DrawString(_textToPrint, _defaultFont, _defaultBrush, 0, 0);
        }

        private void PrintDrawStringArray(object sender, System.Drawing.Printing.PrintPageEventArgs e, int? maxLineLength)
        {
            //CurrentY
            float curY = 0.0f;

            Graphics g = e.Graphics;

            while (_listPrintIndex < _drawStringArrayToPrint.Count())
            {
                //get print helper object
                DrawString ds = _drawStringArrayToPrint.ElementAt(_listPrintIndex);

                //если если это не первая строк, то отступим на нужную высоту
                if (curY > 0)
                {
                    // Later lines add their own Y as a gap above them, while the first line on
                    // each page starts 50 down. Example: a first item with font height 20 is drawn
                    // at 50, leaving curY at 70; a next item with Y = 5 is then drawn at 75.
                    curY += ds.Y;
                }
                else
                {
                    curY += 50.0f;
                }

                //next page
                if (curY > 1100)
                {
                    // The index is not advanced, so the item that crossed the 1100 limit is drawn
                    // again at the top of the next page.
                    e.HasMorePages = true;
                    return;
                }

                //if text length great then limit
                if (maxLineLength.HasValue && ds.Text.Length > maxLineLength.Value)
                {
                    // Each piece from Split is drawn as its own line, and each moves curY down by
                    // the font height.
                    foreach (var piece in ds.Text.Split(maxLineLength.Value))
                    {
                        g.DrawString(piece, ds.Font, ds.Brush, ds.X, curY);
                        curY += ds.Font.Height;//Next "Y" position
                    }
                }
                else
                {
                    g.DrawString(ds.Text, ds.Font, ds.Brush, ds.X, curY);
                    curY += ds.Font.Height;//Next "Y" position
                }


                _listPrintIndex++;
            }

            // All items have been drawn, so the print job ends on this page.
            e.HasMorePages = false;
        }
    }
}
