// Replacement for Prism 4 (Microsoft.Practices.Prism.Logging), which no registry here serves:
// the logger the framework and the product write to.
using System;
using System.Globalization;
using System.IO;

namespace Microsoft.Practices.Prism.Logging
{
    public enum Category
    {
        Debug,
        Exception,
        Info,
        Warn
    }

    public enum Priority
    {
        None,
        High,
        Medium,
        Low
    }

    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }

    /// <summary>
    /// Writes one line an entry, to the console unless given another writer; the bootstrapper's
    /// logger when it is given no other.
    /// </summary>
    public class TextLogger : ILoggerFacade
    {
        private readonly TextWriter _writer;

        public TextLogger()
            : this(Console.Out)
        {
        }

        public TextLogger(TextWriter writer)
        {
            _writer = writer;
        }

        public void Log(string message, Category category, Priority priority)
        {
            _writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:u} {1} ({2}): {3}", DateTime.Now, category, priority, message));
        }
    }
}
