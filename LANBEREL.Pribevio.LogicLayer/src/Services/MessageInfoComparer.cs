/*
 * An equality comparer that treats two MessageInfo values as equal when their uuid values match.
 */
using System.Collections.Generic;
using LANBEREL.Pribevio.DocumentObjectModel.Sedo;

namespace LANBEREL.Pribevio.LogicLayer.Services
{
    public class MessageInfoComparer : IEqualityComparer<MessageInfo>
    {
        #region Implementation of IEqualityComparer<MessageInfo>

        public bool Equals(MessageInfo x, MessageInfo y)
        {
            // The same reference, including two nulls, is equal; if only one side is null, the
            // values differ.
            if (ReferenceEquals(x, y)) return true;

            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
                return false;

            return x.uuid == y.uuid && x.uuid == y.uuid;
        }

        public int GetHashCode(MessageInfo product)
        {
            // Every instance gets the same hash, so hashed collections decide equality entirely
            // through Equals.
            return 1;
        }

        #endregion
    }
}
