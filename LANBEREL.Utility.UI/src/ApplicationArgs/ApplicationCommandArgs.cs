using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Utility.ApplicationArgs
{
    /// <summary>
    /// Builds the command line of a new copy of the program and reads it back at startup. Each
    /// argument is "-Name" or, with a value, "-Name=value"; a value with spaces or quotes is
    /// quoted.
    /// </summary>
    public class ApplicationCommandArgs
    {
        private const char Prefix = '-';
        private const char ValueSeparator = '=';

        private readonly List<KeyValuePair<CommandArgs, string>> _args = new List<KeyValuePair<CommandArgs, string>>();

        private ApplicationCommandArgs()
        {
        }

        /// <summary>
        /// A new, empty command line.
        /// </summary>
        public static ApplicationCommandArgs InitBuilder
        {
            get { return new ApplicationCommandArgs(); }
        }

        public ApplicationCommandArgs AddArg(CommandArgs arg, string value = null)
        {
            _args.Add(new KeyValuePair<CommandArgs, string>(arg, value));
            return this;
        }

        public string ToCommandLine()
        {
            return string.Join(" ", _args.Select(a => Quote(Prefix + a.Key.ToString() + (a.Value == null ? string.Empty : ValueSeparator + a.Value))));
        }

        /// <summary>
        /// Reads the arguments the program was started with; words that are not such an argument
        /// are skipped. An argument without a value maps to null.
        /// </summary>
        public static IDictionary<CommandArgs, string> Parse(IEnumerable<string> args)
        {
            var result = new Dictionary<CommandArgs, string>();
            foreach (var word in args)
            {
                if (word.Length < 2 || word[0] != Prefix)
                {
                    continue;
                }

                var separator = word.IndexOf(ValueSeparator);
                var name = separator < 0 ? word.Substring(1) : word.Substring(1, separator - 1);
                CommandArgs arg;
                if (Enum.TryParse(name, false, out arg) && Enum.IsDefined(typeof(CommandArgs), arg))
                {
                    result[arg] = separator < 0 ? null : word.Substring(separator + 1);
                }
            }

            return result;
        }

        /// <summary>
        /// Quotes a word as the Windows command line reads it back: quotes inside are
        /// backslash-escaped, and the backslashes before them and before the closing quote doubled.
        /// </summary>
        private static string Quote(string word)
        {
            if (word.IndexOfAny(new[] { ' ', '\t', '"' }) < 0)
            {
                return word;
            }

            var result = new System.Text.StringBuilder("\"");
            var backslashes = 0;
            foreach (var c in word)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                result.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                result.Append(c);
            }

            result.Append('\\', backslashes * 2);
            return result.Append('"').ToString();
        }
    }
}
