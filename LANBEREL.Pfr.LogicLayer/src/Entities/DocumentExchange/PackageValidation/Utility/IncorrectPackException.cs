/*
 * Exception for a rejected package. Its IsShow flag tells BySpecificationValidator whether to pass
 * the message to its error handler, and the one-argument constructor sets the flag to true.
 */
using System;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Utility
{
    public class IncorrectPackException : Exception
    {
        public IncorrectPackException(string message) : base(message)
        {
            IsShow = true;
        }
        public IncorrectPackException(string message, bool isShow) : base(message)
        {
            IsShow = isShow;
        }
        public bool IsShow { get; set; }
    }
}
