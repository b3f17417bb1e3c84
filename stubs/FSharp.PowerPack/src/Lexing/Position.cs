// Replacement for the F# PowerPack's Microsoft.FSharp.Text.Lexing.Position (the PowerPack is not
// served by any package registry): the members the control-ratio lexer and parser call.
namespace Microsoft.FSharp.Text.Lexing
{
    /// <summary>
    /// A place in the lexed text: line and column count from 0.
    /// </summary>
    public struct Position
    {
        public Position(int line, int column, int absoluteOffset)
        {
            Line = line;
            Column = column;
            AbsoluteOffset = absoluteOffset;
        }

        public int Line { get; private set; }

        public int Column { get; private set; }

        public int AbsoluteOffset { get; private set; }

        /// <summary>
        /// The start of the next line.
        /// </summary>
        public Position NextLine
        {
            get { return new Position(Line + 1, 0, AbsoluteOffset + 1); }
        }

        public Position ShiftColumnBy(int by)
        {
            return new Position(Line, Column + by, AbsoluteOffset + by);
        }
    }
}
