/*
 * Turns a script into a list of functions, or into one error message. Parser.start first runs the
 * lexer over the whole text into a token list, then hands that list to a ParserState for recursive
 * descent. ParserState moves one index through the tokens. Rules that may not match are run
 * through Try, which winds the index back on failure. Each Fail records the furthest token reached
 * and what was expected there, and that record becomes the error text, so the message points at
 * the deepest place any attempt got to. Expressions are ambiguous between logical and value forms,
 * so the parser tries the logical reading first and falls back to the value reading.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Text.Lexing;
using static LANBEREL.CameralLangEngine.Cameral;

namespace Cameral.Lexing
{
    /// <summary>
    /// Parser of control-ratio scripts. A script is a list of functions:
    /// <code>
    /// Логическое Главная()
    /// {
    ///     Объект д = Документ("NO_NDS_1_003_00_05_04_01");       // declaration by format name
    ///     Дробь с010 = д.Раздел1.Строка010;                      // element by InCameralCheckName path
    ///     Дробь[] суммы = [];                                    // collection, empty literal
    ///     Если (Существует(д.Раздел2) И с010 &gt;= 0) { ... } Иначе { ... }
    ///     Для Каждого (Объект стр Из д.Раздел2) { суммы = стр.Сумма :: суммы; }
    ///     Результат(с010 = с020 + с030, "1.1", "Р1 строка 010 = строка 020 + строка 030");
    /// }
    /// </code>
    /// Types: Целое, Дробь, Строка, Логическое, Объект, and T[] for a collection. Other
    /// declarations: Документы("имя"), ДокументЗаПериод("имя", [корр,] период, год) and
    /// Документ("имя").Путь. Параметр("имя") reads a parameter of the environment, Т(выражение)
    /// casts. Logic: И, Или, Истина, Ложь, Существует(выражение), relations = &lt;&gt; &lt; &lt;=
    /// &gt; &gt;=. Arithmetic: + - * / and "::" that puts an element at the head of a collection.
    /// Возврат returns from a function; Результат records the ratio's result and returns too.
    /// </summary>
    public static partial class Parser
    {
        public enum TokenTag
        {
            EOF, IDENT, INT, FLOAT, STRING, TYPE,
            IF, ELSE, FOR, EACH, IN, RETURN, RESULT, AND, OR, TRUE, FALSE, EXISTS,
            DOC, DOCS, DOCBYPERIOD, PARAM,
            LPAREN, RPAREN, LBRACE, RBRACE, LBRACKET, RBRACKET, COMMA, SEMI, DOT, CONS,
            PLUS, MINUS, STAR, SLASH, EQ, NEQ, LT, LE, GT, GE
        }

        /// <summary>
        /// Value holds only what the parser needs from a token, while Text is always the raw
        /// lexeme. That is why the parser reads string contents from Value but names and element
        /// paths from Text.
        /// </summary>
        public class token
        {
            public token(TokenTag tag, string text, object value, Position startPos, Position endPos)
            {
                Tag = tag;
                Text = text;
                Value = value;
                StartPos = startPos;
                EndPos = endPos;
            }

            public TokenTag Tag { get; private set; }

            public string Text { get; private set; }

            /// <summary>
            /// The number, the string's text, the type of a type keyword, the value of Истина and
            /// Ложь.
            /// </summary>
            public object Value { get; private set; }

            public Position StartPos { get; private set; }

            public Position EndPos { get; private set; }
        }

        /// <summary>
        /// Reads the whole script through the lexer and parses it. Errors come back as
        /// ErrorMessage with the line and column of the place that could not be read.
        /// </summary>
        public static ParsingResult start(Func<LexBuffer<char>, token> lexer, LexBuffer<char> lexbuf)
        {
            // Lexes to the end before any parsing begins, so a lexing error is reported even when
            // an earlier syntax error exists. The list always ends with the EOF token.
            var tokens = new List<token>();
            try
            {
                token t;
                do
                {
                    t = lexer(lexbuf);
                    tokens.Add(t);
                } while (t.Tag != TokenTag.EOF);
            }
            catch (LexingException e)
            {
                return ParsingResult.NewErrorMessage(ErrorText(e.Position, e.Message));
            }

            // Any ParseException ends the whole parse. Its message comes from FurthestError, not
            // from the exception, because many failures inside Try are expected and get discarded.
            var state = new ParserState(tokens);
            try
            {
                return ParsingResult.NewAst(state.Program());
            }
            catch (ParseException)
            {
                // Item1 indexes into the same token list. Its StartPos gives the place shown to
                // the user, even if the exception came from a rule that failed earlier in the
                // text.
                var furthest = state.FurthestError;
                return ParsingResult.NewErrorMessage(ErrorText(tokens[furthest.Item1].StartPos, furthest.Item2));
            }
        }

        private static string ErrorText(Position position, string message)
        {
            // Adds one to the line and the column read from Position for display.
            return string.Format("Синтаксическая ошибка в строке {0}, столбце {1}: {2}.", position.Line + 1, position.Column + 1, message);
        }

        private class ParseException : Exception
        {
        }

        /// <summary>
        /// The tokens are never changed. Only _pos moves, and Next never moves it past the final
        /// EOF, so Current always points at a real token.
        /// </summary>
        private class ParserState
        {
            private readonly List<token> _tokens;
            private int _pos;

            public ParserState(List<token> tokens)
            {
                _tokens = tokens;
                FurthestError = new Tuple<int, string>(0, "нет текста");
            }

            /// <summary>
            /// Index of the token at which parsing went furthest before failing, and what was
            /// expected there.
            /// </summary>
            public Tuple<int, string> FurthestError { get; private set; }

            private token Current
            {
                get { return _tokens[_pos]; }
            }

            /// <summary>
            /// Clamps to the last token, which is EOF, so looking ahead near the end never goes out
            /// of range.
            /// </summary>
            private token Peek(int offset)
            {
                return _tokens[Math.Min(_pos + offset, _tokens.Count - 1)];
            }

            private bool At(TokenTag tag)
            {
                return Current.Tag == tag;
            }

            private token Next()
            {
                var t = _tokens[_pos];
                if (t.Tag != TokenTag.EOF)
                    _pos++;
                return t;
            }

            /// <summary>
            /// Returns the exception instead of throwing it, so callers write "throw Fail(...)".
            /// Its side effect on FurthestError is the real product.
            /// </summary>
            private ParseException Fail(string expected)
            {
                // Keeps the message for the rightmost failure. A tie replaces the old one, so at a
                // given token the last expectation tried is the one reported.
                if (_pos >= FurthestError.Item1)
                {
                    var found = At(TokenTag.EOF) ? "конец текста" : "'" + Current.Text + "'";
                    FurthestError = new Tuple<int, string>(_pos, string.Format("ожидалось {0}, найдено {1}", expected, found));
                }
                return new ParseException();
            }

            /// <summary>
            /// Consumes and returns the token when it has the tag. Otherwise it records what was
            /// expected and throws.
            /// </summary>
            private token Expect(TokenTag tag, string expected)
            {
                if (!At(tag))
                    throw Fail(expected);
                return Next();
            }

            /// <summary>
            /// Runs a rule and returns its result, or puts the position back and returns null when
            /// the rule does not match.
            /// </summary>
            private T Try<T>(Func<T> rule) where T : class
            {
                // FurthestError is deliberately not restored, so a failed attempt deep inside Try
                // can still become the reported error if nothing gets further.
                var saved = _pos;
                try
                {
                    return rule();
                }
                catch (ParseException)
                {
                    _pos = saved;
                    return null;
                }
            }

            /// <summary>
            /// Reads functions until EOF. A function name may appear only once; the second
            /// declaration of the same name stops the parse.
            /// </summary>
            public FSharpList<Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>>> Program()
            {
                var functions = new List<Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>>>();
                var names = new HashSet<string>();
                while (!At(TokenTag.EOF))
                {
                    var start = _pos;
                    var function = Function();
                    // For a duplicate, the error is set directly rather than through Fail. It is
                    // placed at the first token from this function's start whose text equals the
                    // name, which is the name after the return type.
                    if (!names.Add(function.Item1.Item2))
                    {
                        FurthestError = new Tuple<int, string>(_tokens.FindIndex(start, t => t.Text == function.Item1.Item2), string.Format("функция '{0}' объявлена дважды", function.Item1.Item2));
                        throw new ParseException();
                    }
                    functions.Add(function);
                }
                return ListModule.OfSeq(functions);
            }

            /// <summary>
            /// Return type, name, parameter list in parentheses, then a block. For example,
            /// "Логическое Главная()" has no parameters because ')' follows at once.
            /// </summary>
            private Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>> Function()
            {
                var returnType = Type();
                var name = Expect(TokenTag.IDENT, "имя функции").Text;
                Expect(TokenTag.LPAREN, "'('");
                var parameters = new List<Tuple<CameralType, string>>();
                if (!At(TokenTag.RPAREN))
                {
                    // "Next() != null" only consumes the comma, since Next always returns a token.
                    // The loop therefore reads "Тип имя" pairs separated by commas.
                    do
                    {
                        var type = Type();
                        parameters.Add(new Tuple<CameralType, string>(type, Expect(TokenTag.IDENT, "имя параметра").Text));
                    } while (At(TokenTag.COMMA) && Next() != null);
                }
                Expect(TokenTag.RPAREN, "')'");
                var body = Block();
                return new Tuple<Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>, FSharpList<Operator>>(
                    new Tuple<CameralType, string, FSharpList<Tuple<CameralType, string>>>(returnType, name, ListModule.OfSeq(parameters)),
                    body);
            }

            /// <summary>
            /// "[" directly followed by "]" after a type makes a collection type, as in "Дробь[]".
            /// A '[' not followed by ']' is left in place for the caller.
            /// </summary>
            private CameralType Type()
            {
                var single = (SingleCameralType)Expect(TokenTag.TYPE, "тип").Value;
                // Both brackets are checked before either is consumed, so nothing needs winding
                // back.
                if (At(TokenTag.LBRACKET) && Peek(1).Tag == TokenTag.RBRACKET)
                {
                    Next();
                    Next();
                    return CameralType.NewCollection(single);
                }
                return CameralType.NewSingle(single);
            }

            /// <summary>
            /// Reaching EOF before '}' makes Statement fail with "оператор", which reports the
            /// unclosed block.
            /// </summary>
            private FSharpList<Operator> Block()
            {
                Expect(TokenTag.LBRACE, "'{'");
                var operators = new List<Operator>();
                while (!At(TokenTag.RBRACE))
                    operators.AddRange(Statement());
                Next();
                return ListModule.OfSeq(operators);
            }

            /// <summary>
            /// Returns a sequence because one declaration may expand to two operators. The first
            /// token alone chooses the kind of statement.
            /// </summary>
            private IEnumerable<Operator> Statement()
            {
                switch (Current.Tag)
                {
                    case TokenTag.TYPE:
                        return Declaration();
                    case TokenTag.IF:
                        return new[] { Conditional() };
                    case TokenTag.FOR:
                        {
                            Next();
                            Expect(TokenTag.EACH, "'Каждого'");
                            Expect(TokenTag.LPAREN, "'('");
                            var type = Type();
                            var name = Expect(TokenTag.IDENT, "имя переменной").Text;
                            Expect(TokenTag.IN, "'Из'");
                            var collection = Expr();
                            Expect(TokenTag.RPAREN, "')'");
                            return new[] { Operator.NewForeachLoopOperator(new Tuple<CameralType, string>(type, name), collection, Block()) };
                        }
                    case TokenTag.RETURN:
                        {
                            Next();
                            var value = Expr();
                            Expect(TokenTag.SEMI, "';'");
                            return new[] { Operator.NewReturnOperator(value) };
                        }
                    case TokenTag.RESULT:
                        {
                            Next();
                            Expect(TokenTag.LPAREN, "'('");
                            var condition = Expr();
                            Expect(TokenTag.COMMA, "','");
                            var number = (string)Expect(TokenTag.STRING, "номер контроля в кавычках").Value;
                            Expect(TokenTag.COMMA, "','");
                            var message = Expr();
                            Expect(TokenTag.RPAREN, "')'");
                            Expect(TokenTag.SEMI, "';'");
                            return new[] { Operator.NewCheckResultReturnOperator(condition, number, message) };
                        }
                    // A statement that starts with a name is either an assignment "x = ...;" or a
                    // call "f(...);". Anything else after the name fails at the token following
                    // it.
                    case TokenTag.IDENT:
                        {
                            var name = Next().Text;
                            if (At(TokenTag.EQ))
                            {
                                Next();
                                var value = Expr();
                                Expect(TokenTag.SEMI, "';'");
                                return new[] { Operator.NewAssignOperator(name, value) };
                            }
                            if (At(TokenTag.LPAREN))
                            {
                                var arguments = Arguments();
                                Expect(TokenTag.SEMI, "';'");
                                return new[] { Operator.NewFunctionCallOperator(new Tuple<string, FSharpList<Expression>>(name, arguments)) };
                            }
                            throw Fail("'=' или '('");
                        }
                    default:
                        throw Fail("оператор");
                }
            }

            /// <summary>
            /// A declaration with a literal keeps the literal as the initial value, one with a
            /// document expression takes its value from the documents, and any other initial
            /// expression is an assignment after a declaration with the type's default value.
            /// </summary>
            private IEnumerable<Operator> Declaration()
            {
                // Without an initialiser, the variable gets its type's default value.
                var type = Type();
                var name = Expect(TokenTag.IDENT, "имя переменной").Text;
                if (At(TokenTag.SEMI))
                {
                    Next();
                    return new[] { Operator.NewVarOperator(name, type, LANBEREL.CameralLangEngine.InterpretatorUtility.GetDefaultValue(type)) };
                }
                Expect(TokenTag.EQ, "'=' или ';'");

                // Tries the literal reading first and requires ';' right after it. In "Целое x = 5
                // + 1;" the literal 5 is followed by '+', so this fails, the position goes back,
                // and the later readings are tried.
                var literal = Try(() =>
                {
                    var v = Literal();
                    Expect(TokenTag.SEMI, "';'");
                    return v;
                });
                if (literal != null)
                    return new[] { Operator.NewVarOperator(name, type, literal) };

                // A document expression followed by ';' becomes a DeclVarOperator, so the value
                // comes from the documents rather than from evaluation.
                var declaration = Try(() =>
                {
                    var d = DocumentExpression();
                    Expect(TokenTag.SEMI, "';'");
                    return d;
                });
                if (declaration != null)
                    return new[] { Operator.NewDeclVarOperator(name, type, declaration) };

                // Any other expression splits into a declaration with the default value followed
                // by an assignment of the expression.
                var value = Expr();
                Expect(TokenTag.SEMI, "';'");
                return new[]
                {
                    Operator.NewVarOperator(name, type, LANBEREL.CameralLangEngine.InterpretatorUtility.GetDefaultValue(type)),
                    Operator.NewAssignOperator(name, value)
                };
            }

            /// <summary>
            /// The condition is parsed as a logical expression only: a relation, Истина, Ложь,
            /// Существует or a parenthesised logical expression.
            /// </summary>
            private Operator Conditional()
            {
                Expect(TokenTag.IF, "'Если'");
                Expect(TokenTag.LPAREN, "'('");
                var condition = BooleanExpr();
                Expect(TokenTag.RPAREN, "')'");
                var then = Block();
                FSharpOption<FSharpList<Operator>> otherwise = null;
                if (At(TokenTag.ELSE))
                {
                    Next();
                    // "Иначе Если" needs no braces of its own. The nested conditional becomes a
                    // one-operator else block, so chains nest to the right.
                    otherwise = FSharpOption<FSharpList<Operator>>.Some(
                        At(TokenTag.IF) ? FSharpList<Operator>.Cons(Conditional(), FSharpList<Operator>.Empty) : Block());
                }
                return Operator.NewConditionalOperator(condition, then, otherwise);
            }

            /// <summary>
            /// Takes zero or more comma-separated expressions between parentheses. "()" gives an
            /// empty list.
            /// </summary>
            private FSharpList<Expression> Arguments()
            {
                Expect(TokenTag.LPAREN, "'('");
                var arguments = new List<Expression>();
                if (!At(TokenTag.RPAREN))
                {
                    do
                    {
                        arguments.Add(Expr());
                    } while (At(TokenTag.COMMA) && Next() != null);
                }
                Expect(TokenTag.RPAREN, "')'");
                return ListModule.OfSeq(arguments);
            }

            /// <summary>
            /// Remembers the start so both failure paths can put the position back. The error is
            /// then recorded at the literal's first token, not after it.
            /// </summary>
            private Value Literal()
            {
                var start = _pos;
                var t = Next();
                switch (t.Tag)
                {
                    case TokenTag.INT:
                        return Value.NewSingleValue(SingleCameralType.IntKind, t.Value);
                    case TokenTag.FLOAT:
                        return Value.NewSingleValue(SingleCameralType.DOUBL, t.Value);
                    case TokenTag.STRING:
                        return Value.NewSingleValue(SingleCameralType.STR, t.Value);
                    case TokenTag.TRUE:
                    case TokenTag.FALSE:
                        return Value.NewSingleValue(SingleCameralType.BoolKind, t.Value);
                    // The only collection literal is the empty "[]". Elements are added with "::".
                    case TokenTag.LBRACKET:
                        Expect(TokenTag.RBRACKET, "']'");
                        return Value.NewCollectionValue(FSharpList<Tuple<SingleCameralType, object>>.Empty);
                    // A minus directly before a number folds into a negative literal: "-5" gives
                    // the integer -5 and "-2.5" gives -2.5.
                    case TokenTag.MINUS:
                        var number = Next();
                        if (number.Tag == TokenTag.INT)
                            return Value.NewSingleValue(SingleCameralType.IntKind, -(int)number.Value);
                        if (number.Tag == TokenTag.FLOAT)
                            return Value.NewSingleValue(SingleCameralType.DOUBL, -(double)number.Value);
                        _pos = start;
                        throw Fail("число");
                    default:
                        _pos = start;
                        throw Fail("значение");
                }
            }

            /// <summary>
            /// An expression is logical when it reads as one (a relation, Истина, Существует ...);
            /// otherwise it is a value.
            /// </summary>
            private Expression Expr()
            {
                // The logical reading wins whenever it matches. "a = b" is therefore a relation,
                // while "a + b" fails as logical and is read as a value.
                var logical = Try(BooleanExpr);
                if (logical != null)
                    return Expression.NewBoolExpression(logical);
                return ValueExpression();
            }

            /// <summary>
            /// Document keywords, Параметр, casts and "name." paths are recognised by their first
            /// token or two. Everything else is parsed as arithmetic.
            /// </summary>
            private Expression ValueExpression()
            {
                switch (Current.Tag)
                {
                    case TokenTag.DOC:
                    case TokenTag.DOCS:
                    case TokenTag.DOCBYPERIOD:
                        return Expression.NewDeclExpression(DocumentExpression());
                    case TokenTag.PARAM:
                        {
                            Next();
                            Expect(TokenTag.LPAREN, "'('");
                            var name = (string)Expect(TokenTag.STRING, "имя параметра в кавычках").Value;
                            Expect(TokenTag.RPAREN, "')'");
                            return Expression.NewParamExpression(ParameterExpression.NewParameterExpression(name));
                        }
                    case TokenTag.TYPE:
                        {
                            var type = Type();
                            Expect(TokenTag.LPAREN, "'('");
                            var value = Expr();
                            Expect(TokenTag.RPAREN, "')'");
                            return Expression.NewCastExpression(value, type);
                        }
                    // A name followed by a dot is a path into a document held in that variable.
                    // For example, "д.Раздел1.Строка010" reads as document д with the path
                    // Раздел1, Строка010.
                    case TokenTag.IDENT:
                        if (Peek(1).Tag == TokenTag.DOT)
                            return Expression.NewDeclExpression(DocumentExpression());
                        break;
                }

                // The unwrapping below matches only a single bare operand. "x" and "f(1)" become
                // call expressions, while "x + 1", "(x)" or "-x" stay arithmetic.
                var arithmetic = Arithmetic();
                // A lone variable or call is a call expression, anything else stays arithmetic.
                var high = arithmetic as ArithmeticExpression.HighExpression;
                if (high != null)
                {
                    var operand = high.item as HighExpression.OPERANDOP;
                    if (operand != null && operand.item is Operand.CALLOP)
                        return Expression.NewCallExpression(((Operand.CALLOP)operand.item).item);
                }
                return Expression.NewArithmExpression(arithmetic);
            }

            /// <summary>
            /// Next has already consumed the first token, so each case continues right after it.
            /// </summary>
            private DeclarationExpression DocumentExpression()
            {
                var t = Next();
                switch (t.Tag)
                {
                    case TokenTag.DOCS:
                        return DeclarationExpression.NewGetDocsExpression(DocumentName());
                    case TokenTag.DOC:
                        {
                            var name = DocumentName();
                            if (At(TokenTag.DOT))
                                return DeclarationExpression.NewGetDocElementExpression(GetDocumentExpression.NewGetDocumentById(name), Path());
                            return DeclarationExpression.NewGetDocExpression(name);
                        }
                    // After the quoted name, the arguments are gathered as ", expression" repeats,
                    // and their count picks the form.
                    case TokenTag.DOCBYPERIOD:
                        {
                            Expect(TokenTag.LPAREN, "'('");
                            var name = (string)Expect(TokenTag.STRING, "имя документа в кавычках").Value;
                            var arguments = new List<Expression>();
                            while (At(TokenTag.COMMA))
                            {
                                Next();
                                arguments.Add(Expr());
                            }
                            // Two arguments are the period and the year; three put the correction
                            // number first. The count is checked before ')' is expected.
                            if (arguments.Count < 2 || arguments.Count > 3)
                                throw Fail("период и год, а перед ними, если нужно, номер корректировки");
                            Expect(TokenTag.RPAREN, "')'");
                            // In ДокументЗаПериод("имя", к, п, г), the correction is к, the period
                            // п and the year г. With two arguments the correction is absent and
                            // the last two still give period and year.
                            var correction = arguments.Count == 3 ? FSharpOption<Expression>.Some(arguments[0]) : null;
                            return DeclarationExpression.NewGetDocByPeriodExpression(name, correction, arguments[arguments.Count - 2], arguments[arguments.Count - 1]);
                        }
                    // The variable form is reached from ValueExpression only when a dot follows
                    // the name, so Path always reads at least one element here.
                    case TokenTag.IDENT:
                        return DeclarationExpression.NewGetDocElementExpression(GetDocumentExpression.NewGetDocumentByName(t.Text), Path());
                    default:
                        _pos--;
                        throw Fail("документ");
                }
            }

            private string DocumentName()
            {
                Expect(TokenTag.LPAREN, "'('");
                var name = (string)Expect(TokenTag.STRING, "имя документа в кавычках").Value;
                Expect(TokenTag.RPAREN, "')'");
                return name;
            }

            /// <summary>
            /// ".Раздел1.Строка010": names of elements, keywords included (an element may be
            /// called Строка).
            /// </summary>
            private FSharpList<string> Path()
            {
                // Each element is taken by its text whatever its tag, so keywords such as Строка
                // or Документ work as element names. Only a text starting with a letter is
                // accepted, which rules out numbers, symbols and the empty EOF text.
                var path = new List<string>();
                while (At(TokenTag.DOT))
                {
                    Next();
                    if (Current.Text.Length == 0 || !char.IsLetter(Current.Text[0]))
                        throw Fail("имя элемента");
                    path.Add(Next().Text);
                }
                return ListModule.OfSeq(path);
            }

            /// <summary>
            /// OR is parsed right-recursively, so "a Или b Или c" becomes Or(a, (b Или c)). A right
            /// side that is itself an OR is wrapped as a parenthesised subexpression, because the
            /// tree's right side must be an AND-level node.
            /// </summary>
            private BooleanExpression BooleanExpr()
            {
                var left = HighBoolean();
                if (!At(TokenTag.OR))
                    return BooleanExpression.NewHighBoolExpression(left);
                Next();
                var right = BooleanExpr();
                // A right side without OR is unwrapped to its AND-level node, so "a Или b" needs
                // no extra subexpression.
                var rightHigh = right is BooleanExpression.HighBoolExpression
                    ? ((BooleanExpression.HighBoolExpression)right).item
                    : HighBooleanExpression.NewBOOLOPERANDOP(BoolOperand.NewBoolSUBEXPROP(right));
                return BooleanExpression.NewOrExpression(left, rightHigh);
            }

            /// <summary>
            /// AND binds tighter than OR because each OR side is a full AND chain: "a И b Или c" is
            /// (a И b) Или c. Chains nest to the right in the same way as OR.
            /// </summary>
            private HighBooleanExpression HighBoolean()
            {
                var left = BoolOperandRule();
                if (!At(TokenTag.AND))
                    return HighBooleanExpression.NewBOOLOPERANDOP(left);
                Next();
                var right = HighBoolean();
                var rightOperand = right is HighBooleanExpression.BOOLOPERANDOP
                    ? ((HighBooleanExpression.BOOLOPERANDOP)right).item
                    : BoolOperand.NewBoolSUBEXPROP(BooleanExpression.NewHighBoolExpression(right));
                return HighBooleanExpression.NewAndExpression(left, rightOperand);
            }

            private BoolOperand BoolOperandRule()
            {
                // The relation is tried first so that "(x + 1) > 2" works: its left side is a
                // value starting with '('. Only when no relation matches is '(' read as a nested
                // logical expression below.
                var relation = Try(() =>
                {
                    var left = ValueExpression();
                    var op = RelationOperator();
                    return BoolOperand.NewBoolRelation(left, op, ValueExpression());
                });
                if (relation != null)
                    return relation;

                // Bare Истина and Ложь become boolean values, and Существует takes any expression.
                switch (Current.Tag)
                {
                    case TokenTag.TRUE:
                    case TokenTag.FALSE:
                        return BoolOperand.NewBoolVALUEOP(Value.NewSingleValue(SingleCameralType.BoolKind, Next().Value));
                    case TokenTag.EXISTS:
                        {
                            Next();
                            Expect(TokenTag.LPAREN, "'('");
                            var value = Expr();
                            Expect(TokenTag.RPAREN, "')'");
                            return BoolOperand.NewBoolExistOp(value);
                        }
                    // This is reached only after the relation reading failed, for example "(a И
                    // b)".
                    case TokenTag.LPAREN:
                        {
                            Next();
                            var inner = BooleanExpr();
                            Expect(TokenTag.RPAREN, "')'");
                            return BoolOperand.NewBoolSUBEXPROP(inner);
                        }
                    default:
                        throw Fail("логическое выражение");
                }
            }

            /// <summary>
            /// Each relation sign is a single token, since the lexer already joined "&lt;&gt;",
            /// "&lt;=" and "&gt;=".
            /// </summary>
            private RelationOp RelationOperator()
            {
                switch (Current.Tag)
                {
                    case TokenTag.EQ: Next(); return RelationOp.Eq;
                    case TokenTag.NEQ: Next(); return RelationOp.Neq;
                    case TokenTag.LT: Next(); return RelationOp.Lt;
                    case TokenTag.LE: Next(); return RelationOp.Le;
                    case TokenTag.GT: Next(); return RelationOp.Gt;
                    case TokenTag.GE: Next(); return RelationOp.Ge;
                    default: throw Fail("знак сравнения");
                }
            }

            /// <summary>
            /// + and - are left-associative: "a - b - c" is read as (a - b) - c. The loop folds
            /// each new term into the result built so far.
            /// </summary>
            private ArithmeticExpression Arithmetic()
            {
                var result = ArithmeticExpression.NewHighExpression(High());
                while (At(TokenTag.PLUS) || At(TokenTag.MINUS))
                {
                    var plus = Next().Tag == TokenTag.PLUS;
                    var right = High();
                    // Only the new right term is a HighExpression, so the left side keeps growing
                    // as the sum or difference so far.
                    result = plus ? ArithmeticExpression.NewSUMM(result, right) : ArithmeticExpression.NewSUB(result, right);
                }
                return result;
            }

            /// <summary>
            /// * and / bind tighter than + and - and also fold to the left: "a / b * c" is (a / b)
            /// * c.
            /// </summary>
            private HighExpression High()
            {
                var result = HighExpression.NewOPERANDOP(OperandRule());
                while (At(TokenTag.STAR) || At(TokenTag.SLASH))
                {
                    var multiply = Next().Tag == TokenTag.STAR;
                    var right = OperandRule();
                    result = multiply ? HighExpression.NewMULTIPLY(result, right) : HighExpression.NewDIVIDEOP(result, right);
                }
                return result;
            }

            /// <summary>
            /// "::" binds tighter than * and / and nests to the right. "a :: b :: l" puts b at the
            /// head of l, then a at the head of that list, and "x * a :: l" is x * (a :: l).
            /// </summary>
            private Operand OperandRule()
            {
                var head = Primary();
                if (!At(TokenTag.CONS))
                    return head;
                Next();
                return Operand.NewLISTOP(ListOp.NewAddElementInHead(head, OperandRule()));
            }

            /// <summary>
            /// Literals go through Literal, which also reads a minus that is directly followed by a
            /// number.
            /// </summary>
            private Operand Primary()
            {
                switch (Current.Tag)
                {
                    case TokenTag.INT:
                    case TokenTag.FLOAT:
                    case TokenTag.STRING:
                    case TokenTag.TRUE:
                    case TokenTag.FALSE:
                    case TokenTag.LBRACKET:
                        return Operand.NewVALUEOP(Literal());
                    // Any other minus negates only the next primary. "-x * y" is (0 - x) * y, and
                    // "-(a + b)" is 0 - (a + b).
                    case TokenTag.MINUS:
                        {
                            if (Peek(1).Tag == TokenTag.INT || Peek(1).Tag == TokenTag.FLOAT)
                                return Operand.NewVALUEOP(Literal());
                            Next();
                            // -x is read as (0 - x)
                            var zero = ArithmeticExpression.NewHighExpression(HighExpression.NewOPERANDOP(Operand.NewVALUEOP(Value.NewSingleValue(SingleCameralType.IntKind, 0))));
                            return Operand.NewSUBEXPROP(ArithmeticExpression.NewSUB(zero, HighExpression.NewOPERANDOP(Primary())));
                        }
                    case TokenTag.LPAREN:
                        {
                            Next();
                            var inner = Arithmetic();
                            Expect(TokenTag.RPAREN, "')'");
                            return Operand.NewSUBEXPROP(inner);
                        }
                    // A name followed by '(' is a function call with arguments; otherwise it is a
                    // variable reference.
                    case TokenTag.IDENT:
                        {
                            var name = Next().Text;
                            if (At(TokenTag.LPAREN))
                                return Operand.NewCALLOP(CallingExpression.NewFuncCallExpression(new Tuple<string, FSharpList<Expression>>(name, Arguments())));
                            return Operand.NewCALLOP(CallingExpression.NewVarNameExpression(name));
                        }
                    default:
                        throw Fail("выражение");
                }
            }
        }
    }
}
