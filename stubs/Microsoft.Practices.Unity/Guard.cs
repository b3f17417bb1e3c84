// Replacement for Unity 2 (Microsoft.Practices.Unity), which no registry here serves: the
// argument check the product calls from Microsoft.Practices.Unity.Utility.
using System;

namespace Microsoft.Practices.Unity.Utility
{
    public static class Guard
    {
        public static void ArgumentNotNull(object argumentValue, string argumentName)
        {
            if (argumentValue == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }
    }
}
