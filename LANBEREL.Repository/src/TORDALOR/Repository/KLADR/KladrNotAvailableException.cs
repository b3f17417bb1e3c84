/*
 * Exception type with only a parameterless constructor, so it carries no custom message or inner
 * exception.
 */
namespace TORDALOR.Repository.KLADR
{
    using System;

    public class KladrNotAvailableException: Exception
    {
        public KladrNotAvailableException()
            : base()
        {
        }
    }
}
