/*
 * Concrete connection with no behaviour of its own that passes the procuration fill action to its
 * base.
 */
using System;
using System.IO;

namespace LANBEREL.Tax.DAL.Entities
{
    public class ProxyConnectionEntity : AbstractConnection
    {
        public ProxyConnectionEntity(Action<Stream> fillprocuration)
            : base(fillprocuration)
        {
        }
    }
}
