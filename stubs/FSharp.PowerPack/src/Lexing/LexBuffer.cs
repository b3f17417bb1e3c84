// Replacement for the F# PowerPack's Microsoft.FSharp.Text.Lexing.LexBuffer (the PowerPack is not
// served by any package registry): a buffer over the whole input with the members the
// control-ratio lexer calls.
using System;

namespace Microsoft.FSharp.Text.Lexing
{
    /// <summary>
    /// Input of a lexer. The current lexeme runs from BufferScanStart for BufferScanLength
    /// characters; StartPos and EndPos are its bounds in lines and columns.
    /// </summary>
    public class LexBuffer<TChar>
    {
        private readonly TChar[] _buffer;

        private LexBuffer(TChar[] buffer)
        {
            _buffer = buffer;
        }

        public static LexBuffer<char> FromString(string s)
        {
            return new LexBuffer<char>(s.ToCharArray());
        }

        public TChar[] Buffer
        {
            get { return _buffer; }
        }

        public int BufferScanStart { get; set; }

        public int BufferScanLength { get; set; }

        public Position StartPos { get; set; }

        public Position EndPos { get; set; }

        /// <summary>
        /// True when the scan has reached the end of the input.
        /// </summary>
        public bool IsPastEndOfStream
        {
            get { return BufferScanStart + BufferScanLength >= _buffer.Length; }
        }

        public TChar[] Lexeme
        {
            get
            {
                var lexeme = new TChar[BufferScanLength];
                Array.Copy(_buffer, BufferScanStart, lexeme, 0, BufferScanLength);
                return lexeme;
            }
        }

        public static string LexemeString(LexBuffer<char> lexbuf)
        {
            return new string(lexbuf.Buffer, lexbuf.BufferScanStart, lexbuf.BufferScanLength);
        }
    }
}
