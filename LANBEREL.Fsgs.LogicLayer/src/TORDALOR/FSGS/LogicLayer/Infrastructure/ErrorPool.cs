/*
 * Collects error messages so a check can report several problems at once and then raise them as
 * one LogicLayerException. Callers add messages, then call ThrowIfErrors or ThrowException.
 * ToString builds the exception text.
 */
using System.Collections.Generic;
using System.Text;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Utility.Extensions;

namespace TORDALOR.FSGS.LogicLayer.Infrastructure
{
    internal sealed class ErrorPool
    {
        private readonly List<string> _errors = new List<string>();

        public void AddError(string error)
        {
            // Null or empty messages are dropped, so they neither count toward HasErrors nor
            // trigger ThrowIfErrors.
            if (!error.IsNullEmpty()) _errors.Add(error);
        }

        public void AddError(string format, params object[] args)
        {
            AddError(string.Format(format, args));
        }

        public void ThrowException(string error)
        {
            AddError(error);
            // Always throws, even when nothing was collected and error is empty; the message is
            // then empty.
            throw new LogicLayerException(ToString());
        }

        public void ThrowIfErrors()
        {
            if (_errors.Count > 0)
                throw new LogicLayerException(ToString());
        }

        public void ThrowException(string format, params object[] args)
        {
            ThrowException(string.Format(format, args));
        }

        public override string ToString()
        {
            if (_errors.Count == 0) return "";
            // A single error is returned as it is; two or more become a numbered list, e.g. "1. a"
            // and "2. b" on separate lines.
            if (_errors.Count == 1) return _errors[0];

            return BuildErrorInfo();
        }

        private string BuildErrorInfo()
        {
            var sb = new StringBuilder();
            var i = 1;
            foreach (var error in _errors)
                sb.AppendLine((i++) + ". " + error);

            return sb.ToString();
        }

        public bool HasErrors => _errors.Count > 0;
    }
}
