/*
 * Supplies an IFormatProvider whose ICustomFormatter renders log arguments. Strings pass through
 * unchanged, exceptions become FormatForLog text, and other values use IFormattable.ToString or
 * plain ToString. After Init has stored a repository-backed Log4NetFormatter, and while Logger
 * reports itself configured, GetFormat hands out that formatter instead. It first asks the
 * repository's RendererMap to render reference types and falls back to the default formatter. The
 * static ToString methods run whatever custom formatter a provider offers, then the IFormattable
 * and ToString fallbacks.
 */
using System;
using log4net.Repository;
using log4net.Util;
using LANBEREL.Utility.Log.Log4Net.Extensions;

namespace LANBEREL.Utility.Log.Log4Net.FormatProviders
{
    public sealed class LogFormatter : IFormatProvider
    {
        internal static readonly ICustomFormatter DefaultFormatter = new DefaultLogFormatter();
        /// <summary>
        /// Stays null until Init runs. While it is null, GetFormat returns DefaultFormatter.
        /// </summary>
        internal static Log4NetFormatter log4netFormatter = null;

        #region Private classes

        private class DefaultLogFormatter : ICustomFormatter
        {
            public string Format(string format, object arg, IFormatProvider formatProvider)
            {
                if (arg is string)
                    return (string) arg;

                if (arg is Exception)
                {
                    var ex = (Exception) arg;
                    return ex.FormatForLog();
                }

                string result = null;
                if (arg is IFormattable)
                    result = ((IFormattable) arg).ToString(format, formatProvider);
                // A null arg gives null. A non-null value whose IFormattable result is null falls
                // back to ToString.
                return result ?? (arg == null ? null : arg.ToString());
            }
        }

        internal sealed class Log4NetFormatter : ICustomFormatter
        {
            private readonly ILoggerRepository repository;

            internal Log4NetFormatter(ILoggerRepository repository)
            {
                this.repository = repository;
            }

            #region ICustomFormatter implementation

            public string Format(string format, object arg, IFormatProvider formatProvider)
            {
                if (arg is string)
                    return (string)arg;

                // Null is rendered as log4net's SystemInfo.NullText here, whereas
                // DefaultLogFormatter returns null for it.
                if (arg == null)
                    return SystemInfo.NullText;

                string result = null;
                // Value types skip the RendererMap and go straight to the default formatter. A
                // null result from FindAndRender also falls through to it.
                if (!arg.GetType().IsValueType && repository.RendererMap != null)
                {
                    result = repository.RendererMap.FindAndRender(arg);
                    if (result != null)
                        return result;
                }
                return DefaultFormatter.Format(format, arg, formatProvider);
            }

            #endregion
        }

        #endregion

        #region IFormatProvider implementation

        public object GetFormat(Type formatType)
        {
            // Only ICustomFormatter requests are served by this class. Any other format type, such
            // as NumberFormatInfo, comes from the current UI culture.
            if (formatType == typeof(ICustomFormatter))
                if (Logger.Configured && log4netFormatter != null)
                    return log4netFormatter;
                else
                    return DefaultFormatter;
            else
                return System.Globalization.CultureInfo.CurrentUICulture.GetFormat(formatType);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces any earlier formatter, so the most recent repository wins. GetFormat still
        /// needs Logger.Configured to be true before it uses it.
        /// </summary>
        public static void Init(ILoggerRepository repository)
        {
            log4netFormatter = new Log4NetFormatter(repository);
        }

        public static string ToString(object arg, IFormatProvider provider, string format)
        {
            if (arg is string)
                return (string) arg;

            ICustomFormatter fmt = provider == null ? null : provider.GetFormat(typeof (ICustomFormatter)) as ICustomFormatter;
            string result = fmt == null ? null : fmt.Format(format, arg, provider);
            // The IFormattable fallback runs when there is no provider, when the provider has no
            // custom formatter, or when the formatter returned null.
            if (result == null && arg is IFormattable)
                result = ((IFormattable) arg).ToString(format, provider);
            return result ?? (arg == null ? null : arg.ToString());
        }

        public static string ToString(object arg, IFormatProvider provider)
        {
            return ToString(arg, provider, null);
        }

        #endregion
    }
}
