/*
 * Declares text printing for plain text, for text with a chosen font and brush, or for DrawString
 * items with an optional maximum line length.
 */
using System.Collections.Generic;
using System.Drawing;

namespace LANBEREL.PrintDocuments.PrintTextService {
    public interface IPrintTextService {
        void PrintText(string textToPrint);
        void PrintText(string textToPrint, Font font, Brush brush);
        void PrintText(IEnumerable<DrawString> stringArrayToPrint, int? maxLineLength = null);
    }
}
