/*
 * Holds either an error or an element. IsSuccess is true whenever Error is null, including when
 * the element itself is null.
 */
using System;
using System.Windows;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.WpfFormEngine
{
    internal class AsyncFormResult : IFormAsyncResult
    {
        public AsyncFormResult(Exception error)
        {
            Error = error;
        }

        public AsyncFormResult(UIElement result)
        {
            Result = result;
        }

        public bool IsSuccess { get { return Error.IsNull(); } }

        public Exception Error { get; private set; }

        public UIElement Result { get; private set; }
    }
}
