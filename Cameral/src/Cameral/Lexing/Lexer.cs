/*
 * Turns raw script text into tokens one call at a time for the parser. Each call to Lexer.token
 * resumes where the previous lexeme ended. It skips blanks, line breaks and "//" comments while
 * moving the position forward, then reads one identifier, number, string or operator. Identifiers
 * are then looked up in the LexingData keyword map, so keywords come out with their own tag and
 * value. Positions are kept on the LexBuffer itself, so calls must go in order on one buffer.
 * Errors come out as LexingException carrying the position where the bad token starts.
 */
using System;
using System.Globalization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Text.Lexing;
using static Cameral.Lexing.Parser;

namespace Cameral.Lexing
{
    internal static partial class LexingData
    {
        /// <summary>
        /// Maps each keyword's exact text to a prototype token. The lookup is by the whole lexeme,
        /// so a keyword is matched only with the same case and no extra letters: "ДокументЗаПериод"
        /// and "Документ" are separate entries rather than prefixes of one another.
        /// </summary>
        static LexingData()
        {
            KeywordTokens = MapModule.OfSeq(new[]
            {
                Keyword("Целое", TokenTag.TYPE, LANBEREL.CameralLangEngine.Cameral.SingleCameralType.IntKind),
                Keyword("Дробь", TokenTag.TYPE, LANBEREL.CameralLangEngine.Cameral.SingleCameralType.DOUBL),
                Keyword("Строка", TokenTag.TYPE, LANBEREL.CameralLangEngine.Cameral.SingleCameralType.STR),
                Keyword("Логическое", TokenTag.TYPE, LANBEREL.CameralLangEngine.Cameral.SingleCameralType.BoolKind),
                Keyword("Объект", TokenTag.TYPE, LANBEREL.CameralLangEngine.Cameral.SingleCameralType.OBJECT),
                Keyword("Если", TokenTag.IF, null),
                Keyword("Иначе", TokenTag.ELSE, null),
                Keyword("Для", TokenTag.FOR, null),
                Keyword("Каждого", TokenTag.EACH, null),
                Keyword("Из", TokenTag.IN, null),
                Keyword("Возврат", TokenTag.RETURN, null),
                Keyword("Результат", TokenTag.RESULT, null),
                Keyword("И", TokenTag.AND, null),
                Keyword("Или", TokenTag.OR, null),
                Keyword("Истина", TokenTag.TRUE, true),
                Keyword("Ложь", TokenTag.FALSE, false),
                Keyword("Существует", TokenTag.EXISTS, null),
                Keyword("Документ", TokenTag.DOC, null),
                Keyword("Документы", TokenTag.DOCS, null),
                Keyword("ДокументЗаПериод", TokenTag.DOCBYPERIOD, null),
                Keyword("Параметр", TokenTag.PARAM, null)
            });
        }

        /// <summary>
        /// The prototype's positions are never used, because the lexer copies only Tag and Value
        /// from it into the token it builds at the real position.
        /// </summary>
        private static Tuple<string, token> Keyword(string text, TokenTag tag, object value)
        {
            return new Tuple<string, token>(text, new token(tag, text, value, new Position(), new Position()));
        }
    }

    /// <summary>
    /// Scanner of control-ratio scripts: each call reads the next token from the buffer. Blanks and
    /// comments from "//" to the end of the line are skipped.
    /// </summary>
    public static class Lexer
    {
        /// <summary>
        /// Returns EOF again on every call after the text ends, because the scan start then stays
        /// at or past the buffer length.
        /// </summary>
        public static token token(LexBuffer<char> lexbuf)
        {
            var text = lexbuf.Buffer;
            // Resumes right after the last lexeme. For example, if the previous token started at
            // 10 and was 3 characters long, scanning starts at 13.
            var pos = lexbuf.BufferScanStart + lexbuf.BufferScanLength;
            var endPos = lexbuf.EndPos;

            // blanks, line ends and comments
            while (pos < text.Length)
            {
                // A line break moves the position to the next line, while any other blank moves it
                // one column. This keeps the line and column of every later token right for error
                // messages.
                if (text[pos] == '\n')
                {
                    endPos = endPos.NextLine;
                    pos++;
                }
                else if (char.IsWhiteSpace(text[pos]))
                {
                    endPos = endPos.ShiftColumnBy(1);
                    pos++;
                }
                else if (text[pos] == '/' && pos + 1 < text.Length && text[pos + 1] == '/')
                {
                    // Stops before the '\n' without consuming it, so the next pass of the outer
                    // loop moves the line forward.
                    while (pos < text.Length && text[pos] != '\n')
                    {
                        endPos = endPos.ShiftColumnBy(1);
                        pos++;
                    }
                }
                else
                    break;
            }

            // Setting the start and both positions here, before the token is read, makes every
            // LexingException below report the column where the bad token begins.
            lexbuf.BufferScanStart = pos;
            lexbuf.BufferScanLength = 0;
            lexbuf.StartPos = endPos;
            lexbuf.EndPos = endPos;

            if (pos >= text.Length)
                return new token(TokenTag.EOF, string.Empty, null, endPos, endPos);

            var c = text[pos];
            var length = 1;
            TokenTag tag;
            object value = null;

            // Because char.IsLetter covers any alphabet, Cyrillic names such as "с010" or
            // "Раздел1" are identifiers; a keyword is only recognised after the whole word is
            // read.
            if (char.IsLetter(c) || c == '_')
            {
                while (pos + length < text.Length && (char.IsLetterOrDigit(text[pos + length]) || text[pos + length] == '_'))
                    length++;
                tag = TokenTag.IDENT;
            }
            else if (char.IsDigit(c))
            {
                while (pos + length < text.Length && char.IsDigit(text[pos + length]))
                    length++;
                tag = TokenTag.INT;
                // A dot followed by a digit makes a fraction; "1.Раздел" stays an integer and a dot.
                if (pos + length + 1 < text.Length && text[pos + length] == '.' && char.IsDigit(text[pos + length + 1]))
                {
                    // Takes the dot into the lexeme; the loop below then takes the digits after
                    // it, so "12.50" becomes one FLOAT lexeme.
                    length++;
                    while (pos + length < text.Length && char.IsDigit(text[pos + length]))
                        length++;
                    tag = TokenTag.FLOAT;
                }
            }
            else if (c == '"')
            {
                // The builder holds the string's value without escapes, while length counts the
                // raw characters including both quotes. For example, "a\"b" written with its
                // quotes is 6 characters long but has the value a"b.
                var sb = new System.Text.StringBuilder();
                while (true)
                {
                    // A string must close on its own line. Reaching a line break or the end of the
                    // text first throws, so strings never contain newlines, and the column
                    // arithmetic at the end stays valid.
                    if (pos + length >= text.Length || text[pos + length] == '\n')
                        throw new LexingException("Незакрытая строка", lexbuf.StartPos);
                    var ch = text[pos + length];
                    if (ch == '"')
                    {
                        length++;
                        break;
                    }
                    // Only \" and \\ are escapes. Any other backslash is kept as an ordinary
                    // character.
                    if (ch == '\\' && pos + length + 1 < text.Length && (text[pos + length + 1] == '"' || text[pos + length + 1] == '\\'))
                    {
                        ch = text[pos + length + 1];
                        length++;
                    }
                    sb.Append(ch);
                    length++;
                }
                tag = TokenTag.STRING;
                value = sb.ToString();
            }
            else
            {
                // Only ':', '<' and '>' look one character ahead. '/' is always a single SLASH
                // here, since "//" was already consumed as a comment.
                var next = pos + 1 < text.Length ? text[pos + 1] : '\0';
                switch (c)
                {
                    case '(': tag = TokenTag.LPAREN; break;
                    case ')': tag = TokenTag.RPAREN; break;
                    case '{': tag = TokenTag.LBRACE; break;
                    case '}': tag = TokenTag.RBRACE; break;
                    case '[': tag = TokenTag.LBRACKET; break;
                    case ']': tag = TokenTag.RBRACKET; break;
                    case ',': tag = TokenTag.COMMA; break;
                    case ';': tag = TokenTag.SEMI; break;
                    case '.': tag = TokenTag.DOT; break;
                    case '+': tag = TokenTag.PLUS; break;
                    case '-': tag = TokenTag.MINUS; break;
                    case '*': tag = TokenTag.STAR; break;
                    case '/': tag = TokenTag.SLASH; break;
                    case '=': tag = TokenTag.EQ; break;
                    case ':':
                        // ':' alone is rejected; only "::" is valid and it becomes CONS.
                        if (next != ':')
                            throw new LexingException("Неизвестный символ ':'", lexbuf.StartPos);
                        tag = TokenTag.CONS;
                        length = 2;
                        break;
                    case '<':
                        // "<>" is not-equal and "<=" is less-or-equal; a lone '<' is less-than.
                        if (next == '>') { tag = TokenTag.NEQ; length = 2; }
                        else if (next == '=') { tag = TokenTag.LE; length = 2; }
                        else tag = TokenTag.LT;
                        break;
                    case '>':
                        if (next == '=') { tag = TokenTag.GE; length = 2; }
                        else tag = TokenTag.GT;
                        break;
                    default:
                        throw new LexingException(string.Format("Неизвестный символ '{0}'", c), lexbuf.StartPos);
                }
            }

            // The lexeme is exactly the scanned range, so the end position is the start shifted by
            // that many columns on the same line.
            lexbuf.BufferScanLength = length;
            lexbuf.EndPos = lexbuf.StartPos.ShiftColumnBy(length);
            var lexeme = LexBuffer<char>.LexemeString(lexbuf);

            if (tag == TokenTag.IDENT)
            {
                // An identifier that matches a keyword takes the keyword's tag and value; for type
                // keywords the value is the type kind, and for Истина and Ложь it is the boolean.
                var keyword = MapModule.TryFind(lexeme, LexingData.KeywordTokens);
                if (keyword != null)
                {
                    tag = keyword.Value.Tag;
                    value = keyword.Value.Value;
                }
            }
            else if (tag == TokenTag.INT)
            {
                int intValue;
                // NumberStyles.None accepts digits only, which is all an INT lexeme holds. A
                // literal beyond int range, such as 3000000000, fails to parse here and becomes
                // the FLOAT 3000000000.0 instead.
                if (int.TryParse(lexeme, NumberStyles.None, CultureInfo.InvariantCulture, out intValue))
                    value = intValue;
                else
                {
                    // Too long for an integer: read as a fraction.
                    tag = TokenTag.FLOAT;
                    value = double.Parse(lexeme, CultureInfo.InvariantCulture);
                }
            }
            else if (tag == TokenTag.FLOAT)
                value = double.Parse(lexeme, CultureInfo.InvariantCulture);

            return new token(tag, lexeme, value, lexbuf.StartPos, lexbuf.EndPos);
        }
    }

    /// <summary>
    /// Carries the position of the failing token so Parser.start can turn it into a message with
    /// line and column.
    /// </summary>
    internal class LexingException : Exception
    {
        public LexingException(string message, Position position) : base(message)
        {
            Position = position;
        }

        public Position Position { get; private set; }
    }
}
