/*
 * Tests the stream extensions against a fixed 1000-byte array: whole reads, chunked copies with
 * progress and halting, portioned reads, encoding detection and sniffing of the content's kind.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using Xunit;

namespace LANBEREL.Utility.Tests
{
    /// <summary>
    /// Stream helpers give back what was put in.
    /// </summary>
    public class StreamHelperTests
    {
        /// <summary>
        /// The byte values cycle from 0 to 255, so the content includes zero and control bytes.
        /// </summary>
        private static readonly byte[] Content = Enumerable.Range(0, 1000).Select(x => (byte)x).ToArray();

        [Fact]
        public void BytesReadBackWholeWhereverTheStreamStands()
        {
            var stream = Content.AsStream();
            // The stream is positioned at its end, yet ReadAllBytes must still return all 1000
            // bytes.
            stream.Position = stream.Length;

            Assert.Equal(Content, stream.ReadAllBytes());
        }

        [Fact]
        public void ACopyReportsItsProgressAndStopsWhenHalted()
        {
            var whole = new MemoryStream();
            var percents = new List<int>();
            Content.AsStream().StreamCopyTo(whole, 250, percents.Add);
            Assert.Equal(Content, whole.ToArray());
            // 1000 bytes copied in chunks of 250 report after each chunk: 25, 50, 75 and 100
            // percent.
            Assert.Equal(new[] { 25, 50, 75, 100 }, percents);

            var part = new MemoryStream();
            // The halt check sees 500 bytes after two chunks, so the copy stops there.
            Content.AsStream().StreamCopyTo(part, 250, null, () => part.Length >= 500);
            Assert.Equal(Content.Take(500), part.ToArray());
        }

        [Fact]
        public void PortionsReassembleTheContent()
        {
            var result = new byte[Content.Length];
            // Portions of 300 arrive at offsets 0, 300, 600 and 900; CopyTo would throw unless the
            // last portion is only 100 bytes long.
            Content.AsStream().ReadToAction((offset, length, portion) => portion.CopyTo(result, offset), 300);

            Assert.Equal(Content, result);
        }

        [Fact]
        public void TheEncodingIsTakenFromTheMarkOrTheDeclaration()
        {
            var unicode = Encoding.Unicode.GetPreamble().Concat(Encoding.Unicode.GetBytes("<a/>")).ToArray().AsStream();
            var declared = Encoding.ASCII.GetBytes("<?xml version=\"1.0\" encoding=\"windows-1251\"?><a/>").AsStream();
            declared.Position = 5;

            Assert.Equal(Encoding.Unicode, unicode.GetEncoding());
            Assert.Equal(1251, declared.GetEncoding().CodePage);
            // Reading the declaration must leave the stream's position where it was.
            Assert.Equal(5, declared.Position);
        }

        [Fact]
        public void TheKindOfContentIsToldFromItsStart()
        {
            var xml = Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes("  <root/>")).ToArray().AsStream();
            var html = Encoding.ASCII.GetBytes("<!DOCTYPE html><html></html>").AsStream();
            // Encoding.ASCII turns each Cyrillic letter into '?', so this stream holds plain
            // ASCII.
            var text = Encoding.ASCII.GetBytes("Строка").AsStream();

            Assert.True(xml.IsXml());
            Assert.False(xml.IsTxt());
            Assert.True(html.IsHtml());
            Assert.True(text.IsTxt());
            // The cycling bytes, zeros included, must not be taken as text.
            Assert.False(Content.AsStream().IsTxt());
        }
    }
}
