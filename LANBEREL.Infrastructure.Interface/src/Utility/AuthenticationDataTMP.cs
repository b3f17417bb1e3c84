/*
 * Carries a byte array in the public field Random.
 */
using System;

namespace LANBEREL.Infrastructure.Interface.Utility
{
    public class AuthenticationDataTMP
    {
        public Byte[] Random;
    }
}
