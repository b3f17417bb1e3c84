/*
 * Exception for business-logic errors, with either a ready message or one built from a format
 * string.
 */
using System;

namespace LANBEREL.Pribevio.LogicLayer.Infrastructure
{
    /// <summary>
    /// Ошибка бизнес логики
    /// </summary>
    public class LogicLayerException: Exception
    {
        #region public methods

        public LogicLayerException(string message): base(message)
        {            
        }

        /// <summary>
        /// The message is built by string.Format.
        /// </summary>
        public LogicLayerException(string format, params Object[] args)
            : base(string.Format(format, args))
        {            
        }

        #endregion        
    }
}
