/*
 * Turns HTML, or plain text, into A4 PDF pages. Walk goes recursively through the parsed tree and
 * collects styled text runs in _runs. At each block boundary Flush splits those runs into words
 * and breaks, then draws them with word wrap and moves _y down. Tables skip the run list:
 * CellText, Wrap and WriteTable lay them out directly. Every drawing step shares _page, _graphics,
 * _y and _pageBreakPending, and EnsureSpace opens a new page when needed, so AddHtml or
 * AddPlainText may be called any number of times and Save comes last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.UniversalAccessibility;

namespace LANBEREL.PrintDocuments.PDFService
{
    /// <summary>
    /// Lays out HTML on A4 pages of one PDF: text with word wrap, headings, bold and italic,
    /// line breaks, list items, preformatted text, tables as bordered grids of equal columns, and
    /// page breaks asked for by page-break-before/after styles. Each HTML starts on a new page.
    /// </summary>
    internal class HtmlPdfWriter
    {
        /// <summary>
        /// Margin in points on every side. It is also the _y of an empty page, so in EnsureSpace
        /// the test _y &gt; Margin means something is already drawn on the page.
        /// </summary>
        private const double Margin = 40;
        private const double BaseSize = 10;
        private const double CellPadding = 2;

        /// <summary>
        /// Content under these elements is never drawn, neither in Walk nor in table cells.
        /// </summary>
        private static readonly HashSet<string> SkippedTags = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "head", "title", "script", "style" };

        /// <summary>
        /// Walk flushes text before and after these so each starts on its own line, and CellText
        /// ends each with a line break.
        /// </summary>
        private static readonly HashSet<string> BlockTags = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "html", "body", "p", "div", "center", "blockquote", "ul", "ol", "li", "dl", "dt", "dd", "pre",
              "h1", "h2", "h3", "h4", "h5", "h6", "form", "address", "header", "footer", "section", "article" };

        private readonly PdfDocument _document = new PdfDocument();
        /// <summary>
        /// Text gathered by Walk and not drawn yet; Flush consumes and clears it.
        /// </summary>
        private readonly List<Run> _runs = new List<Run>();
        private PdfPage _page;
        private XGraphics _graphics;
        /// <summary>
        /// Top of the next line in points from the page top; NewPage resets it to Margin.
        /// </summary>
        private double _y;
        /// <summary>
        /// Set by page-break styles; the next EnsureSpace opens a page whatever room is left, and
        /// NewPage clears it.
        /// </summary>
        private bool _pageBreakPending;
        /// <summary>
        /// Null unless the document is PDF/A.
        /// </summary>
        private StructureBuilder _structure;

        static HtmlPdfWriter()
        {
            // GlobalFontSettings is process-wide, so a resolver set earlier elsewhere is kept and
            // this one is not installed.
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new FileFontResolver();
        }

        public HtmlPdfWriter(bool isPdfA)
        {
            // A PDF/A document is tagged: what each page shows is kept in one paragraph of it.
            if (isPdfA)
            {
                _document.SetPdfA();
                _structure = UAManager.ForDocument(_document).StructureBuilder;
            }
        }

        private double Left { get { return Margin; } }
        /// <summary>
        /// Right and Bottom read _page, so they are valid only after NewPage; on A4 (about 595 by
        /// 842 points) they come to about 555 and 802.
        /// </summary>
        private double Right { get { return _page.Width.Point - Margin; } }
        private double Bottom { get { return _page.Height.Point - Margin; } }

        /// <summary>
        /// Reads the HTML in the encoding its byte order mark or its declared charset names
        /// (UTF-8 when it names none).
        /// </summary>
        public static HtmlDocument Load(Stream htmlStream)
        {
            // Remembered so the stream can be read again from the same place.
            var start = htmlStream.CanSeek ? htmlStream.Position : 0;
            var html = new HtmlDocument();
            // The true argument lets a byte order mark override the UTF-8 default.
            html.Load(htmlStream, Encoding.UTF8, true);
            var declared = html.DeclaredEncoding;
            // Reads again only when the stream can seek and the declared charset differs from the
            // one used; a stream that cannot seek keeps its first reading.
            if (htmlStream.CanSeek && declared != null && declared.CodePage != html.StreamEncoding.CodePage)
            {
                htmlStream.Position = start;
                html = new HtmlDocument();
                // Byte order mark detection is off here, so the declared charset is used as is.
                html.Load(htmlStream, declared, false);
            }
            return html;
        }

        public void AddHtml(HtmlDocument html)
        {
            // Each HTML starts a page, and this also ends the previous page.
            NewPage();
            // The root style is regular sans at 10 points.
            Walk(html.DocumentNode, new Style { Size = BaseSize });
            // Draws inline text left over after the last block.
            Flush();
        }

        /// <summary>
        /// Writes the text as it stands, line by line, in a fixed-width font.
        /// </summary>
        public void AddPlainText(string text)
        {
            NewPage();
            // One preformatted run in 9-point mono; Flush splits it at line ends and does not wrap
            // it at spaces.
            _runs.Add(new Run { Text = text, Style = new Style { Size = BaseSize - 1, Mono = true, Pre = true } });
            Flush();
        }

        public byte[] Save()
        {
            // Closes the graphics and the structure element of the last page before the document
            // is written.
            EndPage();
            using (var output = new MemoryStream())
            {
                // The false argument leaves the memory stream open so its bytes can be taken.
                _document.Save(output, false);
                return output.ToArray();
            }
        }

        private void Walk(HtmlNode node, Style style)
        {
            if (node.NodeType == HtmlNodeType.Text)
            {
                // Whitespace is kept here; Flush later collapses it between words.
                _runs.Add(new Run { Text = HtmlEntity.DeEntitize(node.InnerText), Style = style });
                return;
            }
            // Comments and other node kinds draw nothing.
            if (node.NodeType != HtmlNodeType.Element && node.NodeType != HtmlNodeType.Document)
                return;

            var name = node.Name.ToLowerInvariant();
            if (SkippedTags.Contains(name))
                return;
            // Spaces are removed and case is lowered so that "page-break-before: Always" also
            // matches.
            var css = node.GetAttributeValue("style", string.Empty).Replace(" ", string.Empty).ToLowerInvariant();
            if (css.Contains("page-break-before:always"))
            {
                // Flushes first so earlier text stays on the current page, then the flag sends the
                // next drawing to a new page.
                Flush();
                _pageBreakPending = true;
            }

            switch (name)
            {
                case "br":
                    // Flush turns a run whose text is exactly a newline into a line break.
                    _runs.Add(new Run { Text = "\n", Style = style });
                    return;
                case "hr":
                    Flush();
                    EnsureSpace(BaseSize);
                    // The rule spans the full width through the middle of a 10-point band.
                    _graphics.DrawLine(XPens.Black, Left, _y + BaseSize / 2, Right, _y + BaseSize / 2);
                    _y += BaseSize;
                    return;
                case "table":
                    Flush();
                    WriteTable(node, style);
                    // Break rather than return, so page-break-after still applies; the table's
                    // children are not walked again.
                    break;
                default:
                    var inner = InnerStyle(name, style);
                    var block = BlockTags.Contains(name);
                    if (block)
                        Flush();
                    // Inside ol the number is the 1-based position among sibling li elements, so
                    // the third gets "3. "; otherwise a bullet.
                    if (name == "li")
                        _runs.Add(new Run { Text = node.ParentNode != null && node.ParentNode.Name == "ol"
                            ? (node.ParentNode.Elements("li").ToList().IndexOf(node) + 1) + ". " : "• ", Style = inner });
                    foreach (var child in node.ChildNodes)
                        Walk(child, inner);
                    if (block)
                    {
                        Flush();
                        // After p and h1 to h6, adds half the font size: 8 points after an h1 (16
                        // points).
                        if (name == "p" || name.Length == 2 && name[0] == 'h' && char.IsDigit(name[1]))
                            _y += inner.Size / 2;
                    }
                    break;
            }

            if (css.Contains("page-break-after:always"))
            {
                Flush();
                _pageBreakPending = true;
            }
        }

        private static Style InnerStyle(string name, Style style)
        {
            // Style is a struct, so this is a copy and the parent's style stays unchanged.
            var inner = style;
            switch (name)
            {
                case "b": case "strong": case "th": inner.Bold = true; break;
                case "i": case "em": inner.Italic = true; break;
                case "pre": case "code": case "tt": inner.Mono = true; inner.Pre = name == "pre"; break;
                case "h1": inner.Size = BaseSize + 6; inner.Bold = true; break;
                case "h2": inner.Size = BaseSize + 4; inner.Bold = true; break;
                case "h3": inner.Size = BaseSize + 2; inner.Bold = true; break;
                case "h4": case "h5": case "h6": inner.Bold = true; break;
            }
            return inner;
        }

        /// <summary>
        /// Lays out the text gathered since the last block as one paragraph.
        /// </summary>
        private void Flush()
        {
            var tokens = new List<Token>();
            // Whitespace can sit in one run and the next word in another: in "a <b>b</b>" the gap
            // is kept, in "a<b>b</b>" there is none.
            var space = false;
            foreach (var run in _runs)
            {
                var font = run.Style.Font;
                if (run.Style.Pre)
                {
                    // Each line becomes one token with its spaces, empty lines included, with a
                    // break token between lines.
                    var lines = run.Text.Replace("\r\n", "\n").Split('\n');
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (i > 0)
                            tokens.Add(new Token { Break = true, Font = font });
                        tokens.Add(new Token { Text = lines[i], Font = font });
                    }
                    space = false;
                    continue;
                }
                if (run.Text == "\n")
                {
                    tokens.Add(new Token { Break = true, Font = font });
                    space = false;
                    continue;
                }
                var pos = 0;
                foreach (Match word in Regex.Matches(run.Text, @"\S+"))
                {
                    // A word starting past the end of the last one had whitespace before it.
                    space |= word.Index > pos;
                    tokens.Add(new Token { Text = word.Value, Font = font, Space = space });
                    space = false;
                    pos = word.Index + word.Length;
                }
                // Trailing whitespace is carried over to the first word of the next run.
                space |= pos < run.Text.Length;
            }
            _runs.Clear();
            // With no words (no runs, or only breaks) nothing is drawn and _y stays, so empty
            // blocks and lone br elements add no blank lines.
            if (tokens.All(t => t.Break))
                return;

            // One height for the whole paragraph: a single large word makes every line of it that
            // tall.
            var lineHeight = tokens.Max(t => t.Font.GetHeight());
            var x = Left;
            foreach (var token in tokens)
            {
                if (token.Break)
                {
                    EnsureSpace(lineHeight);
                    _y += lineHeight;
                    x = Left;
                    continue;
                }
                var text = token.Text;
                // No space is drawn at the start of a line.
                var gap = token.Space && x > Left ? Measure(" ", token.Font) : 0;
                var width = Measure(text, token.Font);
                // Moves to a new line only when the line already has words; a word at the start of
                // a line goes to the piece loop below.
                if (x > Left && x + gap + width > Right)
                {
                    _y += lineHeight;
                    x = Left;
                    gap = 0;
                }
                // A word wider than the page is cut into pieces that fit.
                while (width > Right - x && text.Length > 1)
                {
                    var length = text.Length - 1;
                    while (length > 1 && Measure(text.Substring(0, length), token.Font) > Right - x)
                        length--;
                    EnsureSpace(lineHeight);
                    _graphics.DrawString(text.Substring(0, length), token.Font, XBrushes.Black, x, _y, XStringFormats.TopLeft);
                    text = text.Substring(length);
                    width = Measure(text, token.Font);
                    _y += lineHeight;
                    x = Left;
                }
                // If this opens a page, _y goes back to Margin while x stays where it was on the
                // line.
                EnsureSpace(lineHeight);
                _graphics.DrawString(text, token.Font, XBrushes.Black, x + gap, _y, XStringFormats.TopLeft);
                x += gap + width;
            }
            // Moves past the last line of the paragraph.
            _y += lineHeight;
        }

        private void WriteTable(HtmlNode table, Style style)
        {
            // Only rows directly under the table or its thead, tbody and tfoot are taken, so rows
            // of nested tables are not; the result is null when there are none.
            var rows = table.SelectNodes("./tr|./thead/tr|./tbody/tr|./tfoot/tr");
            if (rows == null)
                return;
            // Columns are the largest sum of colspans in any row, each counting at least 1: a row
            // with a colspan=2 cell and one plain cell gives 3 columns of about 515 / 3 ≈ 172
            // points.
            var columns = rows.Max(r => r.Elements("td").Concat(r.Elements("th")).Sum(c => Math.Max(1, c.GetAttributeValue("colspan", 1))));
            if (columns == 0)
                return;
            var columnWidth = (Right - Left) / columns;
            foreach (var row in rows)
            {
                var cells = row.ChildNodes.Where(c => c.Name == "td" || c.Name == "th").Select(c => new
                {
                    Span = Math.Max(1, c.GetAttributeValue("colspan", 1)),
                    Font = InnerStyle(c.Name, style).Font,
                    Text = CellText(c)
                }).ToList();
                var laidOut = cells.Select(c => new
                {
                    c.Font,
                    Width = c.Span * columnWidth,
                    Lines = Wrap(c.Text, c.Font, c.Span * columnWidth - 2 * CellPadding)
                }).ToList();
                // The tallest cell sets the row height; a row with no cells is just the 4 points
                // of padding.
                var height = laidOut.Select(c => c.Lines.Count * c.Font.GetHeight()).DefaultIfEmpty(0).Max() + 2 * CellPadding;
                // A row is never split: it moves whole to the next page.
                EnsureSpace(height);
                var x = Left;
                foreach (var cell in laidOut)
                {
                    // Every cell's border uses the row height, so the borders of a row line up.
                    _graphics.DrawRectangle(XPens.Black, x, _y, cell.Width, height);
                    var y = _y + CellPadding;
                    foreach (var line in cell.Lines)
                    {
                        _graphics.DrawString(line, cell.Font, XBrushes.Black, x + CellPadding, y, XStringFormats.TopLeft);
                        y += cell.Font.GetHeight();
                    }
                    x += cell.Width;
                }
                _y += height;
            }
            _y += BaseSize / 2;
        }

        /// <summary>
        /// The text of a cell, with a line break for each br and block inside it.
        /// </summary>
        private static string CellText(HtmlNode node)
        {
            if (node.NodeType == HtmlNodeType.Text)
                return Regex.Replace(HtmlEntity.DeEntitize(node.InnerText), @"\s+", " ");
            if (node.Name == "br")
                return "\n";
            if (SkippedTags.Contains(node.Name))
                return string.Empty;
            var text = string.Concat(node.ChildNodes.Select(CellText));
            // Also ends each tr, which only occurs in tables nested in a cell.
            return BlockTags.Contains(node.Name) || node.Name == "tr" ? text + "\n" : text;
        }

        private List<string> Wrap(string text, XFont font, double width)
        {
            var lines = new List<string>();
            // Trim drops the breaks added by leading and trailing blocks, while empty lines inside
            // remain as empty lines.
            foreach (var paragraph in text.Trim().Split('\n'))
            {
                var line = string.Empty;
                foreach (var word in paragraph.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var candidate = line.Length == 0 ? word : line + " " + word;
                    // Starts a new line only when the current one has words, so a word wider than
                    // the cell sits whole on its own line.
                    if (line.Length > 0 && Measure(candidate, font) > width)
                    {
                        lines.Add(line);
                        candidate = word;
                    }
                    line = candidate;
                }
                lines.Add(line);
            }
            return lines;
        }

        private double Measure(string text, XFont font)
        {
            // Uses the current page's graphics, so a page must already exist.
            return _graphics.MeasureString(text, font).Width;
        }

        private void EnsureSpace(double height)
        {
            // The _y > Margin test stops a block taller than a page from opening empty pages again
            // and again: on a fresh page it is drawn anyway.
            if (_pageBreakPending || _y + height > Bottom && _y > Margin)
                NewPage();
        }

        private void NewPage()
        {
            EndPage();
            _page = _document.AddPage();
            _page.Size = PageSize.A4;
            _graphics = XGraphics.FromPdfPage(_page);
            // Each page's content is wrapped in one paragraph element, closed by EndPage.
            if (_structure != null)
                _structure.BeginElement(PdfBlockLevelElementTag.Paragraph);
            _y = Margin;
            _pageBreakPending = false;
        }

        private void EndPage()
        {
            // Before the first page there is nothing to end.
            if (_graphics == null)
                return;
            if (_structure != null)
                _structure.End();
            _graphics.Dispose();
            _graphics = null;
        }

        private struct Style
        {
            public double Size;
            public bool Bold;
            public bool Italic;
            public bool Mono;
            public bool Pre;

            public XFont Font
            {
                get
                {
                    // Regular is the empty flag, so OR-ing gives Bold, Italic, both, or Regular.
                    var fontStyle = (Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular) | (Italic ? XFontStyleEx.Italic : XFontStyleEx.Regular);
                    return new XFont(Mono ? FileFontResolver.Mono : FileFontResolver.Sans, Size, fontStyle);
                }
            }
        }

        private class Run
        {
            public string Text;
            public Style Style;
        }

        private class Token
        {
            public string Text;
            public XFont Font;
            public bool Space;
            public bool Break;
        }

        /// <summary>
        /// Finds the TrueType files of the two families the writer uses: Arial and Courier New in
        /// the system font folder, else DejaVu Sans and DejaVu Sans Mono.
        /// </summary>
        private class FileFontResolver : IFontResolver
        {
            /// <summary>
            /// Family names given to XFont and matched by ResolveTypeface.
            /// </summary>
            public const string Sans = "Arial";
            public const string Mono = "Courier New";

            /// <summary>
            /// Searched in this order; an empty WINDIR gives a relative folder, which
            /// ResolveTypeface does not filter out.
            /// </summary>
            private static readonly string[] Folders =
            {
                Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
                Path.Combine(Environment.GetEnvironmentVariable("WINDIR") ?? string.Empty, "Fonts"),
                "/usr/share/fonts/truetype/dejavu"
            };

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                // Any family other than the mono name resolves to the sans files.
                var mono = familyName == Mono;
                // Mono files are picked by weight only; there is no italic file name for them.
                var names = mono
                    ? new[] { isBold ? "courbd.ttf" : "cour.ttf", isBold ? "DejaVuSansMono-Bold.ttf" : "DejaVuSansMono.ttf" }
                    : new[]
                    {
                        "arial" + (isBold ? "bd" : string.Empty) + (isItalic ? "i" : string.Empty) + ".ttf",
                        "DejaVuSans" + (isBold || isItalic ? "-" : string.Empty) + (isBold ? "Bold" : string.Empty) + (isItalic ? "Oblique" : string.Empty) + ".ttf"
                    };
                // File names are tried in order and, for each name, every folder, so Arial in any
                // folder comes before DejaVu.
                var path = names.SelectMany(n => Folders.Where(f => !string.IsNullOrEmpty(f)).Select(f => Path.Combine(f, n))).FirstOrDefault(File.Exists);
                // The face name is the font file's path, which GetFont reads; the result is null
                // when no file is found.
                return path == null ? null : new FontResolverInfo(path, mono && isItalic, false);
            }

            public byte[] GetFont(string faceName)
            {
                // faceName is the path returned by ResolveTypeface.
                return File.ReadAllBytes(faceName);
            }
        }
    }
}
