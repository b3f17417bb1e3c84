/*
 * Defines one exception type that passes each constructor to Exception, adding an overload that
 * builds the message from a format string.
 */
using System;
using System.Runtime.Serialization;


namespace LANBEREL.Fsgs.Repository.Infrastructure{
    public class FsgsException:Exception
    {
        public FsgsException()
        { }

        public FsgsException(String msg):base(msg)
        { }

        /// <summary>
        /// String.Format runs before the base constructor, so a placeholder with no matching
        /// argument, such as {1} with one arg, throws FormatException.
        /// </summary>
        public FsgsException(String format, params object[] args): base(String.Format(format, args))
        {}

        public FsgsException(String msg, Exception inner):base(msg, inner)
        {}

        public FsgsException(SerializationInfo sinfo, StreamingContext context) : base(sinfo, context) { }
    }
}
