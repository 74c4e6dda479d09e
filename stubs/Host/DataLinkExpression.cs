// Stand-in for the host's data-link expression lexer, parser and helpers, which can't be had here.
// An expression is made of data items (FIC100.PV, %AN0001.PV, $TAG.PV, @GN($TAG).PV), numbers,
// "strings", functions (@Name(...)) and the operators || && == != <> = < <= > >= + - * / % !,
// with parentheses. The parser builds a tree whose operators are inner nodes with their operands
// as children and whose leaves are tokens.
using System;
using System.Collections.Generic;
using System.Text;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    public static class DataLinkConstants
    {
        public const char FunctionParameterSeparator = ',';
    }

    public static class DataLinkStaticHelper
    {
        public static string RemoveStartEndQuotes(string text)
        {
            text = text.Trim();
            if (text.Length > 1 && text[0] == '"' && text[text.Length - 1] == '"')
            {
                return text.Substring(1, text.Length - 2);
            }
            return text;
        }

        /// <summary>The text between a function's first '(' and its last ')'.</summary>
        public static string GetFunctionContent(string function)
        {
            int open = function.IndexOf('(');
            int close = function.LastIndexOf(')');
            return open < 0 || close <= open ? string.Empty : function.Substring(open + 1, close - open - 1);
        }

        /// <summary>Splits function content at the separators outside quotes and parentheses.</summary>
        public static string[] ExtractFunctionParameter(string content, char separator)
        {
            var parameters = new List<string>();
            var current = new StringBuilder();
            int depth = 0;
            bool quoted = false;
            foreach (char c in content)
            {
                if (c == '"') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')') depth--;
                if (c == separator && !quoted && depth == 0)
                {
                    parameters.Add(current.ToString().Trim());
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            parameters.Add(current.ToString().Trim());
            return parameters.ToArray();
        }
    }

    public class DataLinkExpressionLexer : Lexer
    {
        public const int OPERATOR = 4;
        public const int LPAREN = 5;
        public const int RPAREN = 6;
        public const int NUMBER = 7;
        public const int STRING = 8;
        public const int NAME = 28;
        public const int DATA_FUNCTION = 35;
        public const int INITIALDATA_FUNCTION = 36;
        public const int FUNCTION = 37;
        public const int CURRENTDATA_FUNCTION = 38;
        public const int PARAMETER_FUNCTION = 39;

        private static readonly string[] operators = { "||", "&&", "==", "!=", "<>", "<=", ">=", "=", "<", ">", "+", "-", "*", "/", "%", "!" };

        public DataLinkExpressionLexer(ICharStream input) : base(input) { }

        public override string SourceName { get { return "DataLinkExpression"; } }

        public override void mTokens()
        {
            int c = input.LA(1);
            if (char.IsWhiteSpace((char)c))
            {
                while (input.LA(1) != CharStreamConstants.EndOfFile && char.IsWhiteSpace((char)input.LA(1))) input.Consume();
                Skip();
            }
            else if (c == '(' || c == ')')
            {
                input.Consume();
                state.type = c == '(' ? LPAREN : RPAREN;
            }
            else if (c == '"')
            {
                MatchString();
                state.type = STRING;
            }
            else if (c == '@' && !LookingAt("@GN("))
            {
                state.type = MatchFunction();
            }
            else if (IsNameStart(c))
            {
                state.type = MatchName() ? NUMBER : NAME;
            }
            else
            {
                foreach (string op in operators)
                {
                    if (LookingAt(op))
                    {
                        for (int i = 0; i < op.Length; i++) input.Consume();
                        state.type = OPERATOR;
                        return;
                    }
                }
                throw new FormatException(string.Format("Unexpected character '{0}' at {1}.", (char)c, input.Index));
            }
        }

        private static bool IsNameStart(int c)
        {
            return c == '@' || c == '%' || c == '$' || c == '#' || c == '_' || c == '.' || c == '{' || char.IsLetterOrDigit((char)c);
        }

        private bool LookingAt(string text)
        {
            for (int i = 0; i < text.Length; i++)
            {
                if (input.LA(i + 1) != text[i]) return false;
            }
            return true;
        }

        /// <summary>Matches a data item; true when it is a number.</summary>
        private bool MatchName()
        {
            bool number = true;
            while (true)
            {
                int c = input.LA(1);
                if (LookingAt("@GN("))
                {
                    MatchBalanced();
                    number = false;
                }
                else if (IsNameStart(c) || c == '}' || (c == '-' && input.Index > state.tokenStartCharIndex))
                {
                    number &= char.IsDigit((char)c) || c == '.';
                    input.Consume();
                }
                else
                {
                    return number;
                }
            }
        }

        private int MatchFunction()
        {
            var name = new StringBuilder();
            input.Consume();
            while (char.IsLetterOrDigit((char)input.LA(1)) || input.LA(1) == '_')
            {
                name.Append((char)input.LA(1));
                input.Consume();
            }
            MatchBalanced();
            switch (name.ToString())
            {
                case "Data": return DATA_FUNCTION;
                case "InitialData": return INITIALDATA_FUNCTION;
                case "CurrentData": return CURRENTDATA_FUNCTION;
                case "Property":
                case "Dialog": return PARAMETER_FUNCTION;
                default: return FUNCTION;
            }
        }

        /// <summary>Matches up to the ')' that closes the next '(' (quoted text aside).</summary>
        private void MatchBalanced()
        {
            while (input.LA(1) != '(')
            {
                if (input.LA(1) == CharStreamConstants.EndOfFile) throw new FormatException("'(' expected.");
                input.Consume();
            }
            int depth = 0;
            do
            {
                int c = input.LA(1);
                if (c == CharStreamConstants.EndOfFile) throw new FormatException("')' expected.");
                if (c == '"') { MatchString(); continue; }
                if (c == '(') depth++;
                if (c == ')') depth--;
                input.Consume();
            } while (depth > 0);
        }

        private void MatchString()
        {
            input.Consume();
            while (input.LA(1) != '"')
            {
                if (input.LA(1) == CharStreamConstants.EndOfFile) throw new FormatException("'\"' expected.");
                input.Consume();
            }
            input.Consume();
        }
    }

    public class DataLinkExpressionParser : Parser
    {
        private static readonly string[][] binaryLevels =
        {
            new[] { "||" },
            new[] { "&&" },
            new[] { "==", "!=", "<>", "=", "<", "<=", ">", ">=" },
            new[] { "+", "-" },
            new[] { "*", "/", "%" },
        };

        public DataLinkExpressionParser(ITokenStream input) : base(input) { }

        public override string SourceName { get { return "DataLinkExpression"; } }

        public class expression_return : AstParserRuleReturnScope<object, IToken> { }

        /// <summary>Parses the whole input; throws on a syntax error.</summary>
        public expression_return expression()
        {
            var result = new expression_return { Start = input.LT(1) };
            result.Tree = Binary(0);
            if (input.LA(1) != TokenTypes.EndOfFile) throw Error("end of expression");
            result.Stop = input.LT(-1);
            return result;
        }

        private CommonTree Binary(int level)
        {
            if (level == binaryLevels.Length) return Unary();
            CommonTree left = Binary(level + 1);
            while (input.LA(1) == DataLinkExpressionLexer.OPERATOR && Array.IndexOf(binaryLevels[level], input.LT(1).Text) >= 0)
            {
                var node = new CommonTree(input.LT(1));
                input.Consume();
                node.AddChild(left);
                node.AddChild(Binary(level + 1));
                left = node;
            }
            return left;
        }

        private CommonTree Unary()
        {
            IToken token = input.LT(1);
            if (token.Type == DataLinkExpressionLexer.OPERATOR && (token.Text == "!" || token.Text == "-" || token.Text == "+"))
            {
                input.Consume();
                var node = new CommonTree(token);
                node.AddChild(Unary());
                return node;
            }
            if (token.Type == DataLinkExpressionLexer.LPAREN)
            {
                input.Consume();
                CommonTree inner = Binary(0);
                if (input.LA(1) != DataLinkExpressionLexer.RPAREN) throw Error("')'");
                input.Consume();
                return inner;
            }
            if (token.Type == TokenTypes.EndOfFile || token.Type == DataLinkExpressionLexer.OPERATOR || token.Type == DataLinkExpressionLexer.RPAREN)
            {
                throw Error("operand");
            }
            input.Consume();
            return new CommonTree(token);
        }

        private Exception Error(string expected)
        {
            return new FormatException(string.Format("{0} expected at '{1}'.", expected, input.LT(1).Text));
        }
    }
}

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    public static class DataItemServiceHelper
    {
        /// <summary>
        /// Adds the data items of an expression: its names and, when includeFunctions, the whole
        /// text of each function that carries a data item (@Data, @InitialData, @CurrentData,
        /// @Property, @Dialog).
        /// </summary>
        public static void RetrieveDataItems(string expression, List<string> dataItems, bool includeFunctions)
        {
            foreach (IToken token in Tokens(expression))
            {
                if (token.Type == DataLinkExpressionLexer.NAME ||
                    (includeFunctions && token.Type >= DataLinkExpressionLexer.DATA_FUNCTION && token.Type != DataLinkExpressionLexer.FUNCTION))
                {
                    dataItems.Add(token.Text);
                }
            }
        }

        /// <summary>
        /// Adds the names of an expression, the items that may carry a tag; when not
        /// isTagNameCheck, the functions that carry a data item as well.
        /// </summary>
        public static void RetrieveTagNames(string expression, List<string> tagNames, bool isTagNameCheck)
        {
            RetrieveDataItems(expression, tagNames, !isTagNameCheck);
        }

        private static IEnumerable<IToken> Tokens(string expression)
        {
            var tokens = new List<IToken>();
            if (string.IsNullOrEmpty(expression))
            {
                return tokens;
            }
            try
            {
                var lexer = new DataLinkExpressionLexer(new ANTLRStringStream(expression));
                for (IToken token = lexer.NextToken(); token.Type != TokenTypes.EndOfFile; token = lexer.NextToken())
                {
                    tokens.Add(token);
                }
            }
            catch (FormatException)
            {
                // The items read before the character that can't be read are kept.
            }
            return tokens;
        }
    }

    public class OverviewTagHelper
    {
        /// <summary>
        /// Replaces every generic name, inline and in its single form @GN($NAME), by its value.
        /// </summary>
        public string ReplaceGNView(string expression, Dictionary<string, string> values)
        {
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }
            var byName = new Dictionary<string, string>(values, StringComparer.InvariantCultureIgnoreCase);
            return GenericNameSyntax.Replace(expression, name =>
            {
                string value;
                return byName.TryGetValue(name, out value) ? value : null;
            }, true);
        }
    }
}
