/*
 * Carries an AbonentIdentifire Guid and an Email string.
 */
using System;

namespace LANBEREL.Infrastructure.Interface.Utility
{
   public class ConnectionInfoDT1
    {

        public Guid AbonentIdentifire;
        public string Email;
    }
}
