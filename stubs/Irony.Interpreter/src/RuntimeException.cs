// Replacement for part of the Irony interpreter (Irony.Interpreter): the error raised while evaluating.
using System;

namespace Irony.Interpreter
{
    /// <summary>Error raised while an expression is evaluated.</summary>
    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }
    }
}
